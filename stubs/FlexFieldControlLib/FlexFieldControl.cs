// Stand-in for FlexFieldControlLib.FlexFieldControl (outside library, not served by a registry):
// a row of numeric entry fields between separator labels, with only the members its callers use.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace FlexFieldControlLib
{
    public class FlexFieldControl : UserControl
    {
        private readonly List<TextBox> fields = new List<TextBox>();
        private readonly List<Label> separators = new List<Label>();
        private readonly List<Keys> cedeFocusKeys = new List<Keys>();
        private int rangeLow;
        private int rangeHigh = 255;
        private bool readOnly;

        public FlexFieldControl()
        {
            FieldCount = 3;
        }

        /// <summary>
        /// Rebuilds the row: separator 0, field 0, separator 1, ..., field n-1, separator n.
        /// </summary>
        public int FieldCount
        {
            get { return fields.Count; }
            set
            {
                Controls.Clear();
                fields.Clear();
                separators.Clear();
                for (int i = 0; i <= value; i++)
                {
                    separators.Add(new Label { AutoSize = true, Margin = Padding.Empty, Padding = Padding.Empty, TextAlign = ContentAlignment.MiddleCenter });
                    if (i < value)
                    {
                        TextBox box = new TextBox { BorderStyle = BorderStyle.None, TextAlign = HorizontalAlignment.Center, ReadOnly = readOnly };
                        box.KeyDown += Field_KeyDown;
                        box.KeyPress += Field_KeyPress;
                        box.TextChanged += Field_TextChanged;
                        box.Leave += Field_Leave;
                        fields.Add(box);
                    }
                }
                for (int i = 0; i <= value; i++)
                {
                    Controls.Add(separators[i]);
                    if (i < value)
                    {
                        Controls.Add(fields[i]);
                    }
                }
                LayoutFields();
            }
        }

        /// <summary>
        /// This is stored only and nothing reads it, so Tab does not move between fields here,
        /// unlike the library, where this property lets it.
        /// </summary>
        public bool AllowInternalTab { get; set; }

        /// <summary>
        /// This is stored only and nothing reads it, unlike the library, which sizes the control's
        /// height to its font when this is set; here the height is left to the MinimumSize from
        /// LayoutFields.
        /// </summary>
        public bool AutoHeight { get; set; }

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                foreach (TextBox box in fields)
                {
                    box.ReadOnly = value;
                }
            }
        }

        /// <summary>
        /// Separators and field texts joined, e.g. "10.0.0.1"; blank fields give "...".
        /// </summary>
        public override string Text
        {
            get
            {
                string text = string.Empty;
                for (int i = 0; i < separators.Count; i++)
                {
                    text += separators[i].Text;
                    if (i < fields.Count)
                    {
                        text += fields[i].Text;
                    }
                }
                return text;
            }
            set
            {
                Clear();
                int index = 0;
                string digits = string.Empty;
                foreach (char c in (value ?? string.Empty) + " ")
                {
                    if (char.IsDigit(c))
                    {
                        digits += c;
                    }
                    else if (digits.Length > 0 && index < fields.Count)
                    {
                        SetFieldText(index++, digits);
                        digits = string.Empty;
                    }
                }
            }
        }

        public void SetSeparatorText(string text)
        {
            for (int i = 0; i < separators.Count; i++)
            {
                SetSeparatorText(i, text);
            }
        }

        public void SetSeparatorText(int separatorIndex, string text)
        {
            separators[separatorIndex].Text = text;
            LayoutFields();
        }

        public void SetRange(int low, int high)
        {
            rangeLow = low;
            rangeHigh = high;
            LayoutFields();
        }

        public void AddCedeFocusKey(KeyEventArgs e)
        {
            cedeFocusKeys.Add(e.KeyCode);
        }

        public void Clear()
        {
            foreach (TextBox field in fields)
            {
                field.Text = string.Empty;
            }
        }

        /// <summary>
        /// A blank field counts as the low end of the range.
        /// </summary>
        public int GetValue(int fieldIndex)
        {
            int value;
            if (!int.TryParse(fields[fieldIndex].Text, NumberStyles.None, CultureInfo.InvariantCulture, out value))
            {
                return rangeLow;
            }
            return Math.Max(rangeLow, Math.Min(rangeHigh, value));
        }

        public void SetFieldText(int fieldIndex, string text)
        {
            fields[fieldIndex].Text = text;
        }

        private int MaxDigits
        {
            get { return rangeHigh.ToString(CultureInfo.InvariantCulture).Length; }
        }

        private void LayoutFields()
        {
            int x = Padding.Left;
            int height = Font.Height + 2;
            int fieldWidth = TextRenderer.MeasureText(new string('0', MaxDigits), Font).Width + 2;
            for (int i = 0; i < separators.Count; i++)
            {
                Size separatorSize = TextRenderer.MeasureText(separators[i].Text, Font);
                int separatorWidth = separators[i].Text.Length == 0 ? 0 : separatorSize.Width;
                separators[i].AutoSize = false;
                separators[i].Bounds = new Rectangle(x, 1, separatorWidth, height);
                x += separatorWidth;
                if (i < fields.Count)
                {
                    fields[i].MaxLength = MaxDigits;
                    fields[i].Bounds = new Rectangle(x, 1, fieldWidth, height);
                    x += fieldWidth;
                }
            }
            MinimumSize = new Size(x + Padding.Right + 4, height + 6);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            LayoutFields();
        }

        private void MoveToField(TextBox from, int step)
        {
            int index = fields.IndexOf(from) + step;
            if (index >= 0 && index < fields.Count)
            {
                fields[index].Focus();
                fields[index].SelectAll();
            }
        }

        private void Field_KeyDown(object sender, KeyEventArgs e)
        {
            if (cedeFocusKeys.Contains(e.KeyCode))
            {
                // a field just entered by filling the one before stays (typing "192." moves once)
                if (((TextBox)sender).Text.Length > 0)
                {
                    MoveToField((TextBox)sender, 1);
                }
                e.SuppressKeyPress = true;
            }
            else
            {
                // the other keys of a field (Return, Escape, ...) are the control's own KeyDown
                OnKeyDown(e);
            }
        }

        private void Field_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void Field_TextChanged(object sender, EventArgs e)
        {
            TextBox field = (TextBox)sender;
            if (field.Focused && field.Text.Length == MaxDigits)
            {
                MoveToField(field, 1);
            }
            OnTextChanged(e);
        }

        private void Field_Leave(object sender, EventArgs e)
        {
            TextBox field = (TextBox)sender;
            if (field.Text.Length > 0)
            {
                field.Text = GetValue(fields.IndexOf(field)).ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
