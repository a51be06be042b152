/*
 * Lets the user pick one calendar day and an hour of it, and reports the choice through Range as
 * the one-hour span starting there. The OK and Cancel buttons are wired to their click handlers,
 * and the hour label is re-translated by LocalizeComponent.
 */
using System;
using System.Windows.Forms;

namespace com.selraren
{
    public partial class HourSelectorForm : DateRangeSelectorFormBase, ILocalizableComponent
    {
        private L.AutoUpdater localizationUpdater;

        public HourSelectorForm()
        {
            InitializeComponent();

            buttonOk.Click += this.okButton_Click;
            buttonCancel.Click += this.cancelButton_Click;

            localizationUpdater = new L.AutoUpdater(this);
        }

        /// <summary>
        /// Runs the normal construction first, then places the form at desktop coordinates X, Y.
        /// </summary>
        public HourSelectorForm(int X, int Y)
            : this()
        {
            SetDesktopLocation(X, Y);
        }


        public void LocalizeComponent()
        {
            labelHour.Text = L.SOf("Hour");
        }



        public override Range<DateTime> Range
        {
            get
            {
                var result = new Range<DateTime>();
                result.Minimum = new DateTime(monthCalendar.SelectionStart.Year,
                                                monthCalendar.SelectionStart.Month,
                                                monthCalendar.SelectionStart.Day,
                                                (int)numericUpDownHour.Value,
                                                0,
                                                0);

                // Covers the whole hour to the second: hour 14 on a chosen day gives Minimum
                // 14:00:00 and Maximum 14:59:59.
                result.Maximum = result.Minimum.AddHours(1).AddSeconds(-1);

                return result;
            }
            set
            {

                // Only value.Minimum is read and its Maximum is ignored, because the getter
                // rebuilds the span from the day and hour alone.
                monthCalendar.SetDate(value.Minimum);

                numericUpDownHour.Value = value.Minimum.Hour;
            }
        }
    }
}
