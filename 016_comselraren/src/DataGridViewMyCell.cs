/*
 * Base for the custom grid cells: it holds one ValueChanged handler, where adding replaces any
 * earlier handler and removing clears it, and it requires an EditedValue.
 */
using System;
using System.Windows.Forms;

namespace com.selraren
{
    public abstract class DataGridViewMyCell : DataGridViewCell
    {
        protected EventHandler valueChangedEventHandler = null;

        public event EventHandler ValueChanged
        {
            add
            {
                this.valueChangedEventHandler = value;
            }
            remove
            {
                this.valueChangedEventHandler = null;
            }
        }

        public abstract object EditedValue { get; }
    }
}
