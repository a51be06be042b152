/*
 * Runs a caller-supplied file operation in batches on a background thread and shows its progress
 * in a dialog. When the form is first shown, a worker thread takes a private copy of the list,
 * cuts it into slices of fileStep entries and passes each slice to fileOp. After each slice it
 * moves the progress bar through Invoke. At the end it runs the finalize callback and closes the
 * form through Invoke as well. The stop flag and fileIdx are shared between the worker thread and
 * the UI thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Threading;

namespace com.selraren
{
    public class ProgressForm : SheetForm, ILocalizableComponent
    {
        /// <summary>
        /// Receives one batch of entries; returning false stops the remaining batches.
        /// </summary>
        public delegate bool OnFileOperationDelegate(object callerContext, ArrayList fileOrUidList);
        public delegate void FinalizeOperationDelegate(object callerContext);
        public delegate void BreakOperationDelegate(object callerContext);
        private OnFileOperationDelegate fileOp;
        private FinalizeOperationDelegate finalizeOp;
        private BreakOperationDelegate breakOp;
        /// <summary>
        /// Copied to DialogResult when the worker closes the form; stays OK unless fileOp fails or
        /// Cancel is clicked.
        /// </summary>
        private DialogResult dialogResult = DialogResult.OK;
        private Boolean stop;
        private object callerContext;
        private ArrayList fileList;
        private Thread thread;
        /// <summary>
        /// Index of the next entry to hand out; the worker writes it and DoUpdateProgress reads it
        /// on the UI thread.
        /// </summary>
        private int fileIdx;
        private int fileStep;
        private const int maxStep = 100;
        private L.AutoUpdater localizationUpdater;

        public ProgressForm(Form parent, String title, OnFileOperationDelegate fileOp, FinalizeOperationDelegate finalizeOp, BreakOperationDelegate breakOp, object callerContext, ArrayList fileList, int step)
        {
            VerticalCenter = true;
            InitializeComponent();
            Icon = parent.Icon;
            localizationUpdater = new L.AutoUpdater(this);

            Text = title;
            stop = false;
            this.fileOp = fileOp;
            this.finalizeOp = finalizeOp;
            this.breakOp = breakOp;
            this.callerContext = callerContext;
            // The bar counts entries, not batches, so its Maximum is the list length.
            progressBarFileOperation.Maximum = fileList.Count;
            progressBarFileOperation.Minimum = 0;
            progressBarFileOperation.Value = 0;
            // Clamps the batch size to 1..100; for example, 0 becomes 1 and 250 becomes 100.
            fileStep = step < 1 ? 1 : step;
            if (fileStep > maxStep)
            {
                fileStep = maxStep;
            }
            // Each element is cast to String, so a non-string entry throws here, before any work
            // starts.
            this.fileList = new ArrayList(fileList.Count);
            for (int fileIdx = 0; fileIdx < fileList.Count; fileIdx++) 
            {
                String file = (String)fileList[fileIdx];
                this.fileList.Add(file);
            }
        }

        private delegate void FormDelegate(object sender, EventArgs args);

        private void DoCloseForm(object sender, EventArgs args)
        {
            ProgressForm form = (ProgressForm)sender;
            form.DialogResult = form.dialogResult;
            form.Close();
        }

        private void DoUpdateProgress(object sender, EventArgs args)
        {
            ProgressForm form = (ProgressForm)sender;
            form.progressBarFileOperation.Value = fileIdx;
        }

        private void GetFiles()
        {
            object[] objList;

            FormDelegate cpd = new FormDelegate(DoCloseForm);
            FormDelegate upd = new FormDelegate(DoUpdateProgress);
            while (fileIdx < fileList.Count)
            {
                ArrayList fileSet = new ArrayList();
                // With 250 entries and a step of 100, the batches are 0-99, 100-199 and 200-249.
                int fileLast = fileIdx + fileStep;
                while ((fileIdx < fileList.Count) && (fileIdx < fileLast))
                {
                    fileSet.Add(fileList[fileIdx].ToString());
                    fileIdx++;
                }
                if (!fileOp(callerContext, fileSet))
                {
                    dialogResult = DialogResult.Abort;
                    break;
                }
                // stop is read only after a batch returns, so a batch already in progress always
                // runs to its end.
                if (stop)
                {
                    break;
                }
                objList = new object[] { this, new EventArgs() };
                try
                {
                    Invoke(upd, objList);
                }
                catch
                {
                    // Invoke throws once the form's handle is gone, which ends the loop.
                    break;
                }
            }
            // Runs on the UI thread however the loop ended, including after Cancel or an abort.
            if (finalizeOp != null)
            {
                try
                {
                    Invoke(finalizeOp, new object[] { callerContext });
                }
                catch
                {
                }
            }
            // After Cancel, the worker does not close the form here.
            if (!stop)
            {
                objList = new object[] { this, new EventArgs() };
                try
                {
                    Invoke(cpd, objList);
                }
                catch
                {
                }
            }
        }

        private void FormShown(object source, EventArgs arg)
        {
            // The guard keeps a second Shown event from starting another worker.
            if (thread == null)
            {
                fileIdx = 0;
                thread = new Thread(new ThreadStart(GetFiles));
                thread.Start();
            }
        }

        public void LocalizeComponent()
        {
            buttonCancel.Text = L.SOf("Cancel");
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            dialogResult = DialogResult.Cancel;
            stop = true;
            // Runs on the UI thread while the worker may still be inside fileOp.
            breakOp?.Invoke(callerContext);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows-Forms-Designer created code

        private IContainer components;
        private ThemedButton buttonCancel;
        private System.Windows.Forms.ProgressBar progressBarFileOperation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ThemedPictureBox pictureBoxLine;

        private void InitializeComponent()
        {
            this.buttonCancel = new ThemedButton();
            this.progressBarFileOperation = new System.Windows.Forms.ProgressBar();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxLine = new ThemedPictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(143, 84);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(15);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // progressBarFileOperation
            // 
            this.progressBarFileOperation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarFileOperation.Location = new System.Drawing.Point(18, 24);
            this.progressBarFileOperation.Margin = new System.Windows.Forms.Padding(18, 24, 18, 24);
            this.progressBarFileOperation.Name = "progressBarFileOperation";
            this.progressBarFileOperation.Size = new System.Drawing.Size(340, 20);
            this.progressBarFileOperation.TabIndex = 1;
            this.progressBarFileOperation.Value = 50;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxLine, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.progressBarFileOperation, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(376, 126);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // pictureBoxLine
            // 
            this.pictureBoxLine.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pictureBoxLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxLine.Location = new System.Drawing.Point(0, 68);
            this.pictureBoxLine.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxLine.MaximumSize = new System.Drawing.Size(0, 1);
            this.pictureBoxLine.Name = "pictureBoxLine";
            this.pictureBoxLine.Size = new System.Drawing.Size(376, 1);
            this.pictureBoxLine.TabIndex = 8;
            this.pictureBoxLine.TabStop = false;
            // 
            // ProgressForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(376, 126);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ProgressForm";
            this.Text = "Progress";
            this.Shown += new System.EventHandler(this.FormShown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLine)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
