/*
 * Base class for the program's forms. Construction fails on a named thread other than "Main
 * Thread", painting is double-buffered, and LoadCompleted is raised from the Shown event once
 * queued messages have been pumped.
 */
using System;
using System.Windows.Forms;

namespace com.selraren
{
    public class BaseForm : ThemedForm
    {
        public delegate void LoadCompletedEventHandler(object sender, EventArgs e);

        public event LoadCompletedEventHandler LoadCompleted;


        public BaseForm()
        {
            // An unnamed thread passes this check; only a thread that has a name different from
            // "Main Thread" is rejected.
            if (System.Threading.Thread.CurrentThread.Name != null &&
                System.Threading.Thread.CurrentThread.Name != "Main Thread")
            {
                throw new Exception("Trying to create a form on wrong thread");
            }

            InitializeComponent();

            this.Shown += BaseForm_Shown;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        private void BaseForm_Shown(object sender, EventArgs e)
        {
            // DoEvents processes messages already queued, such as pending paints, before
            // LoadCompleted subscribers run.
            Application.DoEvents();

            this.LoadCompleted?.Invoke(sender, e);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BaseForm
            // 
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "BaseForm";
            this.ResumeLayout(false);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true marks Ctrl+Shift+T as handled, so neither the base nor the focused
            // control receives it.
            if (keyData == (Keys.T | Keys.Control | Keys.Shift))
            {
                L.ShowTranslationTool();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
