/*
 * Runs an operation on a background thread while showing a modal window with its titles and
 * progress, and closes when the operation reports its end. The thread starts only once the window
 * is shown. Progress and end events arrive from that thread and are passed to the UI thread.
 * Cancel only asks the operation to abort, and the window stays open until the operation's end
 * event sets the result.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Runs a progressive operation on a worker thread while showing its titles and progress;
    /// closes with OK when the operation ends, with Cancel when the user cancelled it.
    /// </summary>
    public class ModalProgressBar : SheetForm, ILocalizableComponent
    {
        private readonly IProgressiveOperation operation;
        private readonly Label labelMainTitle = new Label();
        private readonly Label labelSubTitle = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();
        private readonly ThemedButton buttonCancel = new ThemedButton();
        private readonly L.AutoUpdater localizationUpdater;
        private bool cancelled;

        public ModalProgressBar(IProgressiveOperation operation)
        {
            this.operation = operation;
            VerticalCenter = true;
            InitializeComponent();
            localizationUpdater = new L.AutoUpdater(this);
            operation.OperationProgress += (sender, e) => InvokeOnForm(UpdateProgress);
            operation.OperationEnd += (sender, e) => InvokeOnForm(() => DialogResult = cancelled ? DialogResult.Cancel : DialogResult.OK);
            // Starting on Shown ensures the window handle exists before any event is invoked onto
            // it; IsBackground keeps the thread from holding the process open.
            Shown += (sender, e) => new Thread(operation.Start) { IsBackground = true, Name = "progressive operation" }.Start();
        }

        public void LocalizeComponent()
        {
            buttonCancel.Text = L.SOf("Cancel");
        }

        private void InvokeOnForm(Action action)
        {
            // An InvalidOperationException here is taken to mean the form is gone, so late events
            // are dropped.
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke(action);
                }
                else
                {
                    action();
                }
            }
            catch (InvalidOperationException)
            {
                // the form is gone
            }
        }

        private void UpdateProgress()
        {
            labelMainTitle.Text = operation.MainTitle;
            labelSubTitle.Text = operation.SubTitle;
            // Without total steps the bar becomes a marquee; CurrentProgress is clamped to 0..100,
            // so 130 shows as 100 and -5 as 0.
            progressBar.Style = operation.TotalSteps > 0 ? ProgressBarStyle.Continuous : ProgressBarStyle.Marquee;
            progressBar.Value = Math.Max(0, Math.Min(100, operation.CurrentProgress));
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The flag makes the later end event close with Cancel; the button is disabled so
            // Abort is asked only once.
            cancelled = true;
            buttonCancel.Enabled = false;
            operation.Abort();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            var table = new TableLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Dock = DockStyle.Fill, Padding = new Padding(9), ColumnCount = 1 };
            labelMainTitle.AutoSize = labelSubTitle.AutoSize = true;
            labelMainTitle.Text = operation.MainTitle;
            labelSubTitle.Text = operation.SubTitle;
            progressBar.Size = new Size(360, 20);
            progressBar.Style = ProgressBarStyle.Marquee;
            buttonCancel.AutoSize = true;
            buttonCancel.MinimumSize = new Size(90, 27);
            buttonCancel.Anchor = AnchorStyles.Right;
            buttonCancel.Click += buttonCancel_Click;
            table.Controls.Add(labelMainTitle, 0, 0);
            table.Controls.Add(labelSubTitle, 0, 1);
            table.Controls.Add(progressBar, 0, 2);
            table.Controls.Add(buttonCancel, 0, 3);
            Controls.Add(table);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Name = "ModalProgressBar";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
