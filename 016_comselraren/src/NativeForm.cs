using System;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// The window that owns the modal windows opened from a sheet: a sheet is a child control, so
    /// its top-level form stands in as their owner.
    /// </summary>
    public class NativeForm : IWin32Window
    {
        private readonly Form parentForm;

        public NativeForm(Form parentForm, Form sheet)
        {
            if (parentForm == null || parentForm.IsDisposed || sheet.IsDisposed)
            {
                throw new ObjectDisposedException(nameof(parentForm));
            }
            this.parentForm = parentForm;
            Sheet = sheet;
        }

        public Form Sheet { get; }

        public IntPtr Handle => parentForm.Handle;
    }
}
