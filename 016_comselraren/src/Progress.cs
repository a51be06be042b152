/*
 * Runs a caller-supplied operation over a list of files in batches on a background thread while a
 * modal progress sheet shows how many have been handed over. Showing the form starts the worker.
 * The worker calls fileOp once per batch, then marshals progress updates, finalizeOp and the
 * closing of the form onto the UI thread with Invoke. The worker and the Cancel button share the
 * stop flag and dialogResult. Cancelling also calls breakOp at once on the UI thread.
 */
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using System;

namespace com.selraren
{
    public partial class Progress : SheetForm, ILocalizableComponent
    {
        private delegate void formDelegate(object sender, EventArgs args);
        public delegate bool onFileOperation(object callerContext, ArrayList fileOrUidList);
        public delegate void finalizeOperation(object callerContext);
        public delegate void breakOperation(object callerContext);
        /// <summary>
        /// Stays OK unless fileOp returns false (Abort) or Cancel is clicked (Cancel). doCloseForm
        /// copies it to the form when the worker closes it.
        /// </summary>
        private DialogResult dialogResult = DialogResult.OK;
        private const int maxStep = 100;

        private bool stop;
        private Progress.onFileOperation fileOp;
        private Progress.finalizeOperation finalizeOp;
        private Progress.breakOperation breakOp;
        private object callerContext;
        private ArrayList fileList;
        private Thread thread;
        private int fileIdx, fileStep;
        private L.AutoUpdater localizationUpdater;

        public Progress(Form parent, string title, Progress.onFileOperation fileOp, Progress.finalizeOperation finalizeOp, Progress.breakOperation breakOp, object callerContext, ArrayList fileList, int step)
        {
            this.VerticalCenter = true;

            this.InitializeComponent();

            this.Icon = parent.Icon;

            this.localizationUpdater = new L.AutoUpdater(this);

            this.Text = title;
            this.stop = false;
            this.fileOp = fileOp;
            this.finalizeOp = finalizeOp;
            this.breakOp = breakOp;
            this.callerContext = callerContext;
            // The maximum equals the file count, so setting Value to fileIdx shows how many files
            // have been passed on.
            this.progressBarFileOperation.Maximum = fileList.Count;
            this.progressBarFileOperation.Minimum = 0;
            this.progressBarFileOperation.Value = 0;

            // The batch size is clamped to 1..100: a step of 0 becomes 1, and 250 becomes 100.
            this.fileStep = (step < 1) ? 1 : step;
            if (this.fileStep > Progress.maxStep)
            {
                this.fileStep = Progress.maxStep;
            }

            // Every entry is cast to string, so a list holding anything else throws here, before
            // the form is shown.
            this.fileList = new ArrayList(fileList.Count);
            for (int idx = 0; idx < fileList.Count; idx++)
            {
                string file = (string)fileList[idx];
                this.fileList.Add(file);
            }
        }

        private void doCloseForm(object sender, EventArgs args)
        {
            Progress form = (Progress)sender;
            form.DialogResult = this.dialogResult;
            form.Close();
        }

        private void doUpdateProgress(object sender, EventArgs args)
        { 
            Progress form = (Progress)sender;
            form.progressBarFileOperation.Value = this.fileIdx;
        }

        private void getFiles()
        {
            object[] param = new object[2];
            formDelegate closeForm = new formDelegate(this.doCloseForm);
            formDelegate updateProgress = new formDelegate(this.doUpdateProgress);
            while (this.fileIdx < this.fileList.Count)
            {
                ArrayList fileOrUidList = new ArrayList();
                // With 7 files and step 3, the batches are files 0-2, 3-5 and 6, and fileIdx
                // becomes 3, 6 and then 7.
                int nextStop = this.fileIdx + this.fileStep;
                while ((this.fileIdx < this.fileList.Count) && (this.fileIdx < nextStop))
                {
                    fileOrUidList.Add(this.fileList[this.fileIdx].ToString());
                    this.fileIdx++;
                }
                // A false result ends the loop with Abort. finalizeOp still runs afterwards.
                if (false == this.fileOp(this.callerContext, fileOrUidList))
                {
                    this.dialogResult = DialogResult.Abort;
                    break;
                }
                // The flag is read only after a batch returns, so a cancel takes effect once the
                // current fileOp call finishes.
                if (true == this.stop)
                {
                    break;
                }

                param[0] = this;
                param[1] = new EventArgs();
                try
                {
                    // If Invoke throws, for example because the form is already gone, the loop
                    // stops quietly.
                    this.Invoke(updateProgress, param);
                }
                catch
                {
                    break;
                }
            }

            if (null != this.finalizeOp)
            {
                try
                {
                    this.Invoke(this.finalizeOp, new object[] { this.callerContext });
                }
                catch { }
            }

            // After a cancel, the worker leaves the form alone, because the Cancel button's
            // DialogResult closes it.
            if (false == this.stop)
            {
                param[0] = this;
                param[1] = new EventArgs();
                try
                {
                    this.Invoke(closeForm, param);
                }
                catch { }
            }
        }

        private void formShown(object source, EventArgs arg)
        {
            // The thread is created only once, so a second Shown event does not restart the work.
            if (null == this.thread)
            {
                this.fileIdx = 0;
                this.thread = new Thread(this.getFiles);
                this.thread.Start();
            }
        }
        
        public void LocalizeComponent()
        {
            this.buttonCancel.Text = L.sOf("Cancel");
        }

        #region Form Events

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.dialogResult = DialogResult.Cancel;
            this.stop = true;
            if (null != this.breakOp)
            {
                this.breakOp(this.callerContext);
            }
        }
        #endregion // Form Events
    }
}
