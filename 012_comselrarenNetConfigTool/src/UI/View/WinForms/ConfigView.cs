using System;
using System.Windows.Forms;

using com.selraren.NetConfigTool.UI.Presenter;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
    /// <summary>
    /// Base of the settings pages. The pages share the settings panel and the one made active is
    /// shown. Locked and Processing disable the page's controls, Invalid disables its fields but
    /// leaves its buttons; Lock and Unlock show whichever fits the Locked state.
    /// </summary>
    public class ConfigView<T> : View<T>, IConfigView where T : IPresenter
    {
        private readonly Label labelProgress;
        private bool locked;
        private bool invalid;
        private bool processing;
        private Button lockButton;
        private Button unlockButton;

        public ConfigView()
        {
            labelProgress = new Label();
            labelProgress.AutoSize = false;
            labelProgress.Dock = DockStyle.Bottom;
            labelProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelProgress.Visible = false;
            Controls.Add(labelProgress);

            this.Disposed += new EventHandler(ConfigView_Disposed);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Mono sizes an AutoSize table or group box that fills its parent by its own current
            // size, so the page only grows; under Mono those are laid out by their parent instead.
            if (Type.GetType("Mono.Runtime") != null)
            {
                FitToParent(this);
            }
            base.OnLoad(e);
        }

        private static void FitToParent(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if ((child is TableLayoutPanel || child is GroupBox) && child.Dock == DockStyle.Fill)
                {
                    child.AutoSize = false;
                }
                FitToParent(child);
            }
        }

        private void ConfigView_Disposed(object sender, EventArgs e)
        {
            if (Presenter != null)
            {
                Presenter.ViewDisposed();
            }
        }

        protected Button LockButton
        {
            get { return lockButton; }
            set { lockButton = value; UpdateControls(); }
        }

        protected Button UnlockButton
        {
            get { return unlockButton; }
            set { unlockButton = value; UpdateControls(); }
        }

        #region IConfigView

        /// <summary>
        /// Shows this page and hides the other pages of the settings panel.
        /// </summary>
        public void Activate()
        {
            if (Parent != null)
            {
                foreach (Control view in Parent.Controls)
                {
                    if (view != this)
                    {
                        view.Visible = false;
                    }
                }
            }
            Visible = true;
            BringToFront();
        }

        public void Remove()
        {
            if (!IsDisposed)
            {
                if (Parent != null)
                {
                    Parent.Controls.Remove(this);
                }
                Dispose();
            }
        }

        public bool Locked
        {
            get { return locked; }
            set { locked = value; UpdateControls(); }
        }

        public bool Invalid
        {
            get { return invalid; }
            set { invalid = value; UpdateControls(); }
        }

        public bool Processing
        {
            get { return processing; }
            set
            {
                processing = value;
                labelProgress.Visible = value;
                if (value)
                {
                    // Docked first, so the page keeps the rest of the space.
                    labelProgress.SendToBack();
                }
                UseWaitCursor = value;
                UpdateControls();
            }
        }

        public string ProgressMessage
        {
            get { return labelProgress.Text; }
            set { labelProgress.Text = value; }
        }

        #endregion

        private void UpdateControls()
        {
            if (lockButton != null)
            {
                lockButton.Visible = !locked;
            }
            if (unlockButton != null)
            {
                unlockButton.Visible = locked;
            }
            foreach (Control control in Controls)
            {
                if (control != labelProgress)
                {
                    UpdateEnabled(control);
                }
            }
        }

        /// <summary>
        /// Walks through panels and group boxes; any other control is enabled or disabled as a
        /// whole.
        /// </summary>
        private void UpdateEnabled(Control control)
        {
            if (control == lockButton || control == unlockButton)
            {
                control.Enabled = !processing;
            }
            else if (control is Panel || control is GroupBox)
            {
                foreach (Control child in control.Controls)
                {
                    UpdateEnabled(child);
                }
            }
            else
            {
                control.Enabled = !locked && !processing && (!invalid || control is Button);
            }
        }
    }
}
