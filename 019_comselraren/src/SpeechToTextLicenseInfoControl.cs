/*
 * Displays a speech-to-text license as a two-column property/value list and sizes the control to
 * fit the rows. Update rebuilds the list, derives a state label from the enable flag, expiry and
 * thread count, and adds each row through AddListViewItem with styling chosen by state. It then
 * sets Size from PreferredSize, whose height comes from the summed row heights. The maxHeight
 * field carries over between updates, so the preferred height never falls below the tallest one
 * computed so far.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.selraren.Licensing;
using com.selraren.ServiceAPI;

namespace com.selraren {
    public partial class SpeechToTextLicenseInfoControl : UserControl {
        /// <summary>
        /// Only ever raised, in GetPreferredSize.
        /// </summary>
        private int maxHeight;         // stores the maximum height the control has been at

        /// <summary>
        /// Shared by every row; AddListViewItem assigns these instances rather than creating new
        /// fonts.
        /// </summary>
        private Font
        stateFontRegular = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))),
        stateFontBold = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

        public SpeechToTextLicenseInfoControl() {
            InitializeComponent();
            // Passing null leaves the list empty, so the first preferred height is the 50-pixel
            // floor.
            Update(null);
        }

        /// <summary>
        /// Rows with a null or empty value are skipped. strong draws both cells bold with a red
        /// value, normal draws both bold, and weak draws both regular.
        /// </summary>
        private void AddListViewItem(string name, string val, LicenseProperty.StateEnum state) {
            if(!string.IsNullOrEmpty(val)) {
                ListViewItem item = new ListViewItem(new string[] { name, val });
                // Without this, the per-cell colors and fonts below would be ignored in favor of
                // the row style.
                item.UseItemStyleForSubItems = false;
                switch(state) {
                    case LicenseProperty.StateEnum.strong:
                        item.SubItems[0].ForeColor = SystemColors.WindowText;
                        item.SubItems[0].Font = stateFontBold;
                        item.SubItems[1].ForeColor = Color.Red;
                        item.SubItems[1].Font = stateFontBold;
                        break;
                    case LicenseProperty.StateEnum.weak:
                        item.SubItems[0].ForeColor = SystemColors.WindowText;
                        item.SubItems[0].Font = stateFontRegular;
                        item.SubItems[1].ForeColor = SystemColors.WindowText;
                        item.SubItems[1].Font = stateFontRegular;
                        break;
                    case LicenseProperty.StateEnum.normal:
                        item.SubItems[0].ForeColor = SystemColors.WindowText;
                        item.SubItems[0].Font = stateFontBold;
                        item.SubItems[1].ForeColor = SystemColors.WindowText;
                        item.SubItems[1].Font = stateFontBold;
                        break;
                }
                listViewLicenseInfo.Items.Add(item);
            }
        }

        public void Update(SpeechAiLicenseInfo licenseInfo) {
            listViewLicenseInfo.BeginUpdate();
            listViewLicenseInfo.Items.Clear();
            if(licenseInfo != null) {
                // Only the value 2 is checked later; it marks a disabled license.
                int isEnabled = licenseInfo.Enable ? 0 : 2;
                LicenseProperty.StateEnum isThreads = (licenseInfo.MaxThreads == 0) ? LicenseProperty.StateEnum.strong : LicenseProperty.StateEnum.weak;
                LicenseProperty.StateEnum isExpired = (licenseInfo.Expiry.HasValue && licenseInfo.Expiry.Value < DateTime.Now) ? LicenseProperty.StateEnum.strong : LicenseProperty.StateEnum.weak;
                // Precedence is disabled, then expired, then invalid (zero threads), then valid;
                // an enabled license that has expired and has zero threads shows "expired".
                string state = (isEnabled == 2) ? L.SOf("disabled") : (isExpired == LicenseProperty.StateEnum.strong) ? L.SOf("expired") : (isThreads == LicenseProperty.StateEnum.strong) ? L.SOf("invalid") : L.SOf("valid");
                // Every state except valid is highlighted as strong.
                LicenseProperty.StateEnum stateState = (state == L.SOf("valid")) ? LicenseProperty.StateEnum.weak : LicenseProperty.StateEnum.strong;
                AddListViewItem(L.SOf("Serial number"), licenseInfo.Serial, LicenseProperty.StateEnum.weak);
                AddListViewItem(L.SOf("State"), state, stateState);
                AddListViewItem(L.SOf("Max. number of CPU threads"), licenseInfo.MaxThreads.ToString(), isThreads);
                // No row is added when the GPU is not allowed.
                if(licenseInfo.AllowGpu) {
                    AddListViewItem(L.SOf("Allow use of GPU"), L.SOf("yes"), LicenseProperty.StateEnum.weak);
                }
                AddListViewItem(L.SOf("Expiry date"), (licenseInfo.Expiry == null) ? L.SOf("unlimited") : licenseInfo.Expiry.Value.ToShortDateString(), isExpired);
            }
            listViewLicenseInfo.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
            // Adds 20 pixels of padding to the content-fitted name column; the value column then
            // takes the remaining client width.
            listViewLicenseInfo.Columns[0].Width = listViewLicenseInfo.Columns[0].Width + 20;
            listViewLicenseInfo.Columns[1].Width = listViewLicenseInfo.ClientSize.Width - listViewLicenseInfo.Columns[0].Width;
            listViewLicenseInfo.EndUpdate();
            // Reading PreferredSize calls GetPreferredSize below, which fixes the height.
            this.Size = this.PreferredSize;
        }

        /// <summary>
        /// Height is the sum of the row heights plus 10, raised to at least 50 and then to at least
        /// maxHeight; for example, five 17-pixel rows give 95. The width comes from the base class.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize) {
            int temp = 0;
            foreach(ListViewItem item in listViewLicenseInfo.Items) {
                if(item.Index >= 0) {
                    Rectangle rect = listViewLicenseInfo.GetItemRect(item.Index);
                    temp += rect.Height;
                }
            }
            temp += 10;
            if(temp > maxHeight) {
                maxHeight = temp;
            }
            if(temp < 50) {
                temp = 50;
            }
            if(temp < maxHeight) {
                temp = maxHeight;
            }
            return new Size(base.GetPreferredSize(proposedSize).Width, temp);
        }

        /// <summary>
        /// Backed by the list view, so the control's color is the list view's color.
        /// </summary>
        [DefaultValue(typeof(Color), "Control")]
        public override Color BackColor {
            get => listViewLicenseInfo.BackColor;
            set => listViewLicenseInfo.BackColor = value;
        }
    }
}
