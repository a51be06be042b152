/*
 * A modal view built on SheetForm and shown as a dialog owned by its parent view's form. Unlike
 * ViewBaseForm, ShowView leaves the parent's active view untouched. Instead it copies that view
 * onto this form before showing, then turns the dialog result into a MessageBoxAnswer.
 */
using System.Windows.Forms;

namespace com.selraren.CallIndicator.UI.View.WinForms
{
    public class ViewBaseSheetForm : SheetForm, IViewBase, IViewBaseWinForms, IModalView
    {
        #region Fields

        private System.ComponentModel.IContainer components;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Only this constructor sets ParentView, which ShowView dereferences. ActiveViewForm is
        /// not set here, so it stays null until ShowView runs.
        /// </summary>
        protected ViewBaseSheetForm(IViewBase parentView)
        {
            this.ParentView = parentView;

            this.InitializeComponent();
        }

        protected ViewBaseSheetForm()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        public MessageBoxAnswer ShowMessageBox(string title, string message, MessageBoxIconType icon, MessageBoxAnswer possibleAnswers, MessageBoxAnswer defaultAnswer)
        {
            return MessageBox.Show(this, message, icon, possibleAnswers, defaultAnswer);
        }

        public MessageBoxAnswer ShowView()
        {
            // Copied so this form carries the parent's active view while it is open.
            this.ActiveViewForm = ParentView.ActiveViewForm;
            // The parent has to implement IViewBaseWinForms so that its WinForm can own the
            // dialog; ShowDialog blocks until the form closes.
            switch (ShowDialog((ParentView as IViewBaseWinForms).WinForm))
            {
                case DialogResult.Abort: return MessageBoxAnswer.Abort;
                case DialogResult.Cancel: return MessageBoxAnswer.Cancel;
                case DialogResult.Ignore: return MessageBoxAnswer.Ignore;
                case DialogResult.No: return MessageBoxAnswer.No;
                case DialogResult.OK: return MessageBoxAnswer.Ok;
                case DialogResult.Retry: return MessageBoxAnswer.Retry;
                case DialogResult.Yes: return MessageBoxAnswer.Yes;
            }

            // Reached for any result without a named counterpart, for example DialogResult.None,
            // giving the default MessageBoxAnswer.
            return default;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public MessageBoxAnswer ShowSslErrorMessageBox(string host, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // The host is inserted into the prompt; Ok and Cancel are offered, with Cancel
            // preselected as the default.
            return MessageBox.Show(this, string.Format(L.SOf("The remote server certificate of host '{0}' is untrusted. How do you want to proceed?"), host), MessageBoxIconType.Warning, MessageBoxAnswer.Ok | MessageBoxAnswer.Cancel, MessageBoxAnswer.Cancel);
        }

        public T ShowLoginDialog<T>(LoginDialogWorkerBase<T> loginDialogWorker, LoginHistory loginHistory = null, LoginHistory.HistoryItem loginPreset = null) where T : class, com.selraren.ServiceAPI.ILoginConnection
        {
            return LoginForm.Show(this, loginDialogWorker, loginHistory, loginPreset);
        }

        /// <summary>
        /// The container is created here so Dispose has something to release; Font auto-scaling
        /// resizes the layout with the form's font.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "ViewBaseSheetForm";
        }

        #endregion Methods

        #region Properties
        public IViewBase ParentView { get; private set; }

        public Form WinForm => this;

        Control.ControlCollection IViewBaseWinForms.Controls => this.Controls;

        public IViewBase ActiveViewForm { get; set; }


        #endregion Properties
    }
}
