/*
 * Lays out a calendar icon, two labels and two date/time pickers in a three-column, two-row table,
 * and presents the pickers as one date/time range. Each picker's ValueChanged is forwarded as the
 * control's own ValueChanged, except while the Range setter writes the pickers; that setter raises
 * a single event of its own when it is done. The Range getter derives each end's validity from its
 * picker's check box. The label texts come from L through an AutoUpdater, which calls
 * LocalizeComponent at once and again whenever the language changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Edits a date/time range: a "from" and a "to" date and time, each switched on by its check
    /// box (ShowCheckBox); the range's Minimum/MaximumValid follow the check boxes.
    /// </summary>
    public class DateTimeRangeControl : UserControl, ILocalizableComponent
    {
        public delegate void ValueChangedEventHandler(object sender, EventArgs e);

        public event ValueChangedEventHandler ValueChanged;

        private readonly TableLayoutPanel table = new TableLayoutPanel();
        private readonly PictureBox icon = new PictureBox();
        private readonly Label labelFrom = new Label();
        private readonly Label labelTo = new Label();
        private readonly DateTimePicker from = new DateTimePicker();
        private readonly DateTimePicker to = new DateTimePicker();
        /// <summary>
        /// True only while the Range setter writes the pickers, so its four writes do not each
        /// raise ValueChanged.
        /// </summary>
        private bool updating;
        private L.AutoUpdater localizationUpdater;

        public DateTimeRangeControl()
        {
            SuspendLayout();
            table.AutoSize = true;
            table.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 3;
            table.RowCount = 2;
            icon.Image = DefaultResources.calendar;
            icon.SizeMode = PictureBoxSizeMode.StretchImage;
            icon.Size = new Size(48, 48);
            table.Controls.Add(icon, 0, 0);
            // The icon sits in column 0 and spans both rows, so the labels and pickers line up
            // beside it.
            table.SetRowSpan(icon, 2);
            foreach (var label in new[] { labelFrom, labelTo })
            {
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
            }
            table.Controls.Add(labelFrom, 1, 0);
            table.Controls.Add(labelTo, 1, 1);
            foreach (var picker in new[] { from, to })
            {
                picker.Format = DateTimePickerFormat.Custom;
                // The format string is read once, here; LocalizeComponent does not reset it, so a
                // later change of the current culture does not reach the pickers.
                picker.CustomFormat = CultureFormat;
                picker.Width = 200;
                picker.ValueChanged += Picker_ValueChanged;
            }
            table.Controls.Add(from, 2, 0);
            table.Controls.Add(to, 2, 1);
            Controls.Add(table);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ResumeLayout(false);
            // Created last because the updater calls LocalizeComponent right away, which gives the
            // labels their text.
            localizationUpdater = new L.AutoUpdater(this);
        }

        private static string CultureFormat =>
            System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " +
            System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;

        public void LocalizeComponent()
        {
            labelFrom.Text = L.SOf("date/time range", "From");
            labelTo.Text = L.SOf("date/time range", "To");
        }

        public bool ShowCheckBox
        {
            get => from.ShowCheckBox;
            // The chained assignment sets both pickers, so the getter can read "from" alone.
            set => from.ShowCheckBox = to.ShowCheckBox = value;
        }

        public bool IconVisible
        {
            get => icon.Visible;
            set => icon.Visible = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Range<DateTime> Range
        {
            // An end without a shown check box always counts as valid; with ShowCheckBox on and
            // "from" unchecked, MinimumValid is false.
            get => new Range<DateTime>
            {
                Minimum = from.Value,
                MinimumValid = !from.ShowCheckBox || from.Checked,
                Maximum = to.Value,
                MaximumValid = !to.ShowCheckBox || to.Checked
            };
            set
            {
                updating = true;
                // Values are clamped first because DateTimePicker.Value rejects dates outside
                // MinimumDateTime..MaximumDateTime.
                from.Value = Clamp(value.Minimum);
                from.Checked = value.MinimumValid;
                to.Value = Clamp(value.Maximum);
                to.Checked = value.MaximumValid;
                updating = false;
                // Raised once, after all four writes.
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private static DateTime Clamp(DateTime value)
        {
            // For example, DateTime.MinValue lies below the picker's minimum and becomes today's
            // date at midnight, while a value above the maximum becomes the maximum.
            return value < DateTimePicker.MinimumDateTime ? DateTime.Now.Date
                : value > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : value;
        }

        private void Picker_ValueChanged(object sender, EventArgs e)
        {
            if (!updating)
            {
                ValueChanged?.Invoke(this, e);
            }
        }
    }
}
