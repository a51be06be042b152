using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;

namespace com.selraren {
	 class NavigationListView : FlickerFreeListView {
		private int verticalGap = 0;

		public NavigationListView()
		: base() {
			this.AutoSize = true;
			this.OwnerDraw = true;
		}

		public override bool AutoSize {
			get {
				return base.AutoSize;
			}
			set {
				base.AutoSize = value;
			}
		}

		public override Size GetPreferredSize(Size proposedSize) {
			if (this.Items.Count > 0) {
				Rectangle r = this.Items[0].Bounds;
				// Ceiling division, e.g. 17 items in 5 columns gives 4 rows.
				int rows = (this.Items.Count + NumColumns - 1) / NumColumns;
				return new Size(NumColumns * r.Width, rows * (r.Height + verticalGap));
			} // if
			return this.Size;
		} // GetPreferredSize

		protected override void OnDrawItem(DrawListViewItemEventArgs e) {
			e.DrawDefault = true;
			// The first item of the second row shows the gap between rows; its top minus one row
			// height is stored as verticalGap. While a wide list puts that item into the first row the
			// gap comes out negative and is not taken.
			if (e.ItemIndex == NumColumns) {
				int gap = e.Bounds.Top - e.Bounds.Height;
				if (gap >= 0 && gap != this.verticalGap) {
					this.verticalGap = gap;
					// Resizes again only when the measured gap changes, so the preferred size
					// picks up the new spacing.
					this.OnResize(e);
				}
			}
		}

		private int NumColumns {
			get {
				// More than 16 items switch the layout from 4 to 5 columns.
				if (this.Items.Count > 16) {
					return 5;
				} // if
				return 4;
			}
		}
	}
}
