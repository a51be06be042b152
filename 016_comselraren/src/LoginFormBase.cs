/*
 * Abstract base for login sheets that owns the current login connection and adds two hidden
 * keyboard shortcuts for SSL certificate handling. Derived forms supply the dialog worker.
 */
using com.selraren.login;
using com.selraren.ServiceAPI;

using System.ComponentModel;
using System.Net.Security;
using System.Windows.Forms;

namespace com.selraren
{
    [TypeDescriptionProvider(typeof(AbstractControlDescriptionProvider<LoginFormBase, SheetForm>))]
    public abstract class LoginFormBase : SheetForm
    {
        protected ILoginConnection connection;
        public ILoginConnection Connection
        {
            get
            {
                return connection;
            }
            // Replacing the connection disposes the previous one before storing the new value, so
            // assigning null just releases the old connection.
            protected set
            {
                this.connection?.Dispose();

                connection = value;
            }
        }

        /// <summary>
        /// Off by default; only the Ctrl+Shift+L shortcut below sets it, and nothing in this class
        /// turns it off again.
        /// </summary>
        protected bool checkLocalHostSslCertificate = false;

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+Shift+R asks before clearing the trusted certificate store. Returning true
            // marks the key as handled even when the user answers No, so the keystroke never
            // reaches the base handler.
            if (keyData == (Keys.R | Keys.Shift | Keys.Control))
            {
                if (MessageSheet.Show(this, "Do you really want to clear the list of all trusted SSL certificates?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    CertificateStore.Clear();
                }

                return true;
            }
            else if (keyData == (Keys.L | Keys.Shift | Keys.Control))
            {
                if (MessageSheet.Show(this, "Do you really want to enable the SSL certificate check for localhost?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    checkLocalHostSslCertificate = true;
                }

                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        public abstract ILoginDialogWorker Worker {get;set;}
    }
}
