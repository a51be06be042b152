/*
 * Toolbar button that shows the current call direction as an image and steps to the next direction
 * on each click; setting Origination directly also updates the image.
 */
using System;
using System.Windows.Forms;
using com.selraren.ServiceAPI;

namespace com.selraren.LiveMonitor
{
	public class ToolStripButtonOrigination : ToolStripButton
	{
		#region Variables

		CallOrigination.Direction origination;

		#endregion

		#region Construction

		public ToolStripButtonOrigination()
		{
			// Init me
			this.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.ImageScaling = ToolStripItemImageScaling.SizeToFit;
			this.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.Text = string.Empty;
			this.UpdateImage();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Call direction
		/// </summary>
		public CallOrigination.Direction Origination
		{
			get
			{
				return this.origination;
			}

			set
			{
				this.origination = value;

				this.UpdateImage();
			}
		}

		#endregion

		#region Global functions

		void UpdateImage()
		{
			// In design mode no image is assigned.
			if (!this.DesignMode)
			{
				switch (this.origination)
				{
					case CallOrigination.Direction.All:
						this.Image = DefaultResources.origination_any;
						break;
					case CallOrigination.Direction.In:
						this.Image = DefaultResources.origination_nt;
						break;
					case CallOrigination.Direction.Out:
						this.Image = DefaultResources.origination_te;
						break;
					// Any other value keeps whatever image was shown before.
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Steps All to Out, Out to In, and In back to All; a value outside these three stays
		/// unchanged.
		/// </summary>
		void ToggleOrigination()
		{
			switch (this.origination)
			{
				case CallOrigination.Direction.All:
					this.Origination = CallOrigination.Direction.Out;
					break;
				case CallOrigination.Direction.Out:
					this.Origination = CallOrigination.Direction.In;
					break;
				case CallOrigination.Direction.In:
					this.Origination = CallOrigination.Direction.All;
					break;
				default:
					break;
			}
		}

		#endregion

		#region Overrides

		protected override void OnClick(EventArgs e)
		{
			// Toggling first means Click handlers already see the new Origination.
			this.ToggleOrigination();
			base.OnClick(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}

		#endregion
	}
}
