/*
 * A modal view shown as its own dialog window over a parent view. ShowView marks the dialog as the
 * parent's active view for as long as it is open and shows it owned by the parent's form.
 * Afterwards it restores the parent's previous active view and turns the dialog result into a
 * MessageBoxAnswer. The prompt methods show their message boxes and the login dialog relative to
 * this form.
 */
using System.Windows.Forms;

namespace com.selraren.CallIndicator.UI.View.WinForms
{
    public class ViewBaseForm : BaseForm, IViewBase, IViewBaseWinForms, IModalView
    {
        #region Fields

        private System.ComponentModel.IContainer components;

        #endregion Fields
       

        #region Constructors

        protected ViewBaseForm(IViewBase parentView)
        {
            this.ParentView = parentView;
            // A form starts out as its own active view.
            this.ActiveViewForm = this;

            this.InitializeComponent();
        }

        protected ViewBaseForm()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        public MessageBoxAnswer ShowMessageBox(string title, string message, MessageBoxIconType icon, MessageBoxAnswer possibleAnswers, MessageBoxAnswer defaultAnswer)
        {
            return MessageBox.Show(this, message, icon, possibleAnswers, defaultAnswer);
        }

        public MessageBoxAnswer ShowSslErrorMessageBox(string host, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return MessageBox.Show(this, string.Format(L.SOf("The remote server certificate of host '{0}' is untrusted. How do you want to proceed?"), host), MessageBoxIconType.Warning, MessageBoxAnswer.Ok | MessageBoxAnswer.Cancel, MessageBoxAnswer.Cancel);            
        }

        public T ShowLoginDialog<T>(LoginDialogWorkerBase<T> loginDialogWorker, LoginHistory loginHistory = null, LoginHistory.HistoryItem loginPreset = null) where T : class, com.selraren.ServiceAPI.ILoginConnection
        {
            return LoginForm.Show(this, loginDialogWorker, loginHistory, loginPreset);
        }

        /// <summary>
        /// Needs a parent that also implements IViewBaseWinForms; otherwise the cast yields null
        /// and reading WinForm throws.
        /// </summary>
        public MessageBoxAnswer ShowView()
        {
            var result = default(MessageBoxAnswer);

            // Saved so the parent's active view can be put back once the dialog closes.
            var oldViewForm = ParentView.ActiveViewForm;

            ParentView.ActiveViewForm = this;           

            // ShowDialog blocks until the dialog closes. Each named DialogResult maps to the
            // answer of the same name; for example, closing with DialogResult.Retry returns
            // MessageBoxAnswer.Retry. Any other result, such as None, leaves the default answer.
            switch (ShowDialog((ParentView as IViewBaseWinForms).WinForm))
            {
                case DialogResult.Abort: result= MessageBoxAnswer.Abort;break;
                case DialogResult.Cancel: result = MessageBoxAnswer.Cancel; break;
                case DialogResult.Ignore: result = MessageBoxAnswer.Ignore; break;
                case DialogResult.No: result = MessageBoxAnswer.No; break;
                case DialogResult.OK: result = MessageBoxAnswer.Ok; break;
                case DialogResult.Retry: result = MessageBoxAnswer.Retry; break;
                case DialogResult.Yes: result = MessageBoxAnswer.Yes; break;                
            }
           
            // Not reached if ShowDialog throws, in which case the parent keeps this form as its
            // active view.
            ParentView.ActiveViewForm = oldViewForm;

            return result;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit Dispose, not when called
            // from a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "ViewBaseForm";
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
