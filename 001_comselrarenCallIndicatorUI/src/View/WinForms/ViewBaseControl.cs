/*
 * A view that lives inside another view rather than in its own window: it is built with a parent,
 * and ShowView adds it to that parent's control collection and stretches it to fill the space.
 * Message, certificate-warning and login prompts are shown relative to this control.
 */
using System.Windows.Forms;

namespace com.selraren.CallIndicator.UI.View.WinForms
{
    public class ViewBaseControl : UserControl, IViewBase, IViewBaseWinForms, INonModalView
    {
        #region Fields

        private System.ComponentModel.IContainer components;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Set only by the parent-taking constructor and read by ShowView; it stays null when the
        /// parameterless constructor is used, so ShowView needs an instance built with a parent.
        /// </summary>
        private readonly IViewBaseWinForms parentView = default;

        protected ViewBaseControl(IViewBaseWinForms parentView)
        {
            this.parentView =parentView;
            this.ParentView = parentView;
            // With no parent, the control treats itself as the active view.
            this.ActiveViewForm = parentView??this;

            this.InitializeComponent();
        }

        protected ViewBaseControl()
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

        public void ShowView()
        {
            // Takes over whatever view the parent currently marks as active before the control is
            // embedded.
            this.ActiveViewForm = this.parentView.ActiveViewForm;
            
            this.parentView.Controls.Add(this);

            // Fill docking makes the control occupy the parent's client area, while
            // grow-and-shrink autosizing lets it follow its content.
            this.Dock = DockStyle.Fill;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;
        }

        protected override void Dispose(bool disposing)
        {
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
        }

        #endregion Methods

        #region Properties
        public IViewBase ActiveViewForm { get; set; }

        public IViewBase ParentView { get; private set; }

        /// <summary>
        /// FindForm returns the form that contains the control, or null until the control has been
        /// added to one.
        /// </summary>
        public System.Windows.Forms.Form WinForm => FindForm();

        /// <summary>
        /// The explicit implementation lets a parent known only as IViewBaseWinForms take children,
        /// which ShowView relies on.
        /// </summary>
        System.Windows.Forms.Control.ControlCollection IViewBaseWinForms.Controls => this.Controls;
        #endregion Properties
    }
}
