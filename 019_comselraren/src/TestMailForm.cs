/*
 * A dialog that runs an external mail test program with the saved SMTP settings as command-line
 * arguments, then shows its output and whether it succeeded. The program starts once the form's
 * window handle exists: StartTestTool builds the argument string and launches the process. Output
 * lines and the exit code come back through callbacks, which pass them to the form's thread with
 * Invoke. There they are appended to the protocol box or shown as the status label and icon.
 * Closing the form disposes the process, and access to the process field is guarded by locking the
 * form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren {

    public class TestMailForm : SheetForm, ILocalizableComponent {

        private readonly ServerVersionModel serverVersion;

        private readonly IConfigPersistence persistence;

        /// <summary>
        /// The running test process, or null when none has been started or it has been stopped;
        /// read and written only inside lock(this).
        /// </summary>
        ExternalProcess testTool = null;

        /// <summary>
        /// The delegate pairs below let the process callbacks hand their work to Invoke, so that
        /// controls are touched only on the form's thread.
        /// </summary>
        delegate void StdOutErrUpdateDelegate(String line);
        StdOutErrUpdateDelegate stdOutErrUpdateDelegate;

        delegate void TestToolExitedDelegate(int exitCode);
        TestToolExitedDelegate testToolExitedDelegate;

        MailSettingsModel ms;

        L.AutoUpdater localizationUpdater;

        private System.ComponentModel.IContainer components = null;
        private ThemedButton buttonOK;
        private System.Windows.Forms.TextBox textBoxProtocol;
        private ThemedPictureBox pictureBoxStatus;
        private System.Windows.Forms.Label labelStatusMessage;
        private System.Windows.Forms.ImageList imageListStatus;
        private ThemedGroupBox groupBoxProtocol;
        private ThemedGroupBox groupBoxStatus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelStatus;

        public TestMailForm(MailSettingsModel ms, ServerVersionModel serverVersion, IConfigPersistence persistence) {
            this.serverVersion = serverVersion;
            this.persistence = persistence;

            InitializeComponent();

            // Added in this order so that index 0 is the success icon and index 1 the failure
            // icon; TestToolExitedInvoked relies on those indices.
            imageListStatus.Images.Add(
                ImageResizer.Resize(DefaultResources.test_succeeded, 
                imageListStatus.ImageSize.Width, imageListStatus.ImageSize.Height, false));
            imageListStatus.Images.Add(
                ImageResizer.Resize(DefaultResources.test_failed, 
                imageListStatus.ImageSize.Width, imageListStatus.ImageSize.Height, false));

            // The process is started from HandleCreated rather than here, because Control.Invoke
            // throws if output arrives before the form has a window handle.
            this.HandleCreated += new EventHandler(this.testMail_HandleCreated);

            this.Icon = DefaultResources.app_configuration;

            this.localizationUpdater = new L.AutoUpdater(this);

            this.stdOutErrUpdateDelegate = new StdOutErrUpdateDelegate(StdOutErrUpdateInvoked);
            this.testToolExitedDelegate = new TestToolExitedDelegate(TestToolExitedInvoked);

            // The HandleCreated handler reads ms, so it has to be assigned before the handle is
            // created.
            this.ms = ms;
        }

        public void LocalizeComponent() {
            this.Text = L.SOf("Test Mail Settings");
            this.groupBoxProtocol.Text = L.SOf("Protocol");
            this.groupBoxStatus.Text = L.SOf("Status");
            this.labelStatusMessage.Text = L.SOf("Sending test mail …");
            this.buttonOK.Text = L.SOf("OK");
        }

        private void testMail_HandleCreated(Object sender, EventArgs e) {
            this.StartTestTool(this.ms);
        }

        /// <summary>
        /// Quotes one argument by Windows command-line rules: backslashes are literal unless they
        /// come before a quote. A run of n backslashes before a quote becomes 2n+1 backslashes. A
        /// trailing run is doubled so the closing quote stays a delimiter. For example, a"b becomes
        /// "a\"b" and C:\dir\ becomes "C:\dir\\". A null value becomes "".
        /// </summary>
        private static String QuoteArgument(String value) {
            if (value == null) {
                value = String.Empty;
            }
            System.Text.StringBuilder quoted = new System.Text.StringBuilder("\"");
            int backslashes = 0;
            // Backslashes are only counted here and written out later, once the next character
            // shows whether they precede a quote.
            foreach (char c in value) {
                if (c == '\\') {
                    backslashes++;
                    continue;
                }
                if (c == '"') {
                    quoted.Append('\\', backslashes * 2 + 1);
                } else {
                    quoted.Append('\\', backslashes);
                }
                backslashes = 0;
                quoted.Append(c);
            }
            quoted.Append('\\', backslashes * 2);
            quoted.Append('"');
            return quoted.ToString();
        }

        private void StartTestTool(MailSettingsModel ms) {
            // The status icon stays hidden until TestToolExitedInvoked has a result to show.
            this.pictureBoxStatus.Visible = false;
            lock (this) {
                String arguments = "";
                // An empty host, user or password, or a port of 0, is left out of the arguments
                // entirely; the TLS flag below is always passed.
                if (ms.SmtpHost != String.Empty) {
                    arguments = arguments + " -h " + QuoteArgument(ms.SmtpHost);
                }
                if (ms.SmtpPort != 0) {
                    arguments = arguments + " -p " + ms.SmtpPort.ToString();
                }
                if (ms.SmtpUser != String.Empty) {
                    arguments = arguments + " -U " + QuoteArgument(ms.SmtpUser);
                }
                if (ms.SmtpPass != String.Empty) {
                    arguments = arguments + " -P " + QuoteArgument(ms.SmtpPass);
                }
                arguments = arguments + " -T " + ms.SmtpTls.ToString();
                // With a parameter schema below 12 the addresses are taken as literal strings.
                // From 12 on, ms holds indices that are resolved to text through the address
                // manager's Summary for each selected entry.
                if (serverVersion.ParamsSchema < 12) {
                    arguments = arguments + " -f " + QuoteArgument(ms.From);
                    arguments = arguments + " -t " + QuoteArgument(ms.AdminAddress);
                } else {
                    using (EmailAddressManagerForm emailAddressManagerForm = new EmailAddressManagerForm(null, this.persistence, null, serverVersion)) {
                        emailAddressManagerForm.SelectedIndex = ms.AdminAddressIdx;
                        arguments = arguments + " -t " + QuoteArgument(emailAddressManagerForm.Summary);
                        emailAddressManagerForm.SelectedIndex = ms.FromIdx;
                        arguments = arguments + " -f " + QuoteArgument(emailAddressManagerForm.Summary);
                    }
                }
                arguments = arguments + " -s " + QuoteArgument(L.SOf("Test mail from your call recording system"));
                arguments = arguments + " -m " + QuoteArgument(L.SOf("Your mail settings seem to be ok."));
                // The program is looked up in the application's base directory, and its standard
                // output and error both go to the same handler.
                this.testTool = new ExternalProcess(
                    System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mailTestTool.exe"),
                    arguments,
                    new ExternalProcess.StdOutErrDelegate(StdOutErrUpdate),
                    new ExternalProcess.StdOutErrDelegate(StdOutErrUpdate),
                    new ExternalProcess.ProcessExitedDelegate(TestToolExited),
                    false
                );
            }
        }

        /// <summary>
        /// Disposes the process and clears the field, so a later call, or a call before the process
        /// started, does nothing.
        /// </summary>
        private void StopTestTool() {
            lock (this) {
                if (this.testTool != null) {
                    this.testTool.Dispose();
                    this.testTool = null;
                }
            }
        }

        private void StdOutErrUpdate(String line) {
            // Invoke blocks the calling thread until the form's thread has appended the line.
            this.Invoke(this.stdOutErrUpdateDelegate, new object[] { line });
        }

        private void StdOutErrUpdateInvoked(String line) {
            // Empty output lines are skipped.
            if (line != String.Empty) {
                textBoxProtocol.Text += line + Environment.NewLine;
            }
        }

        private void TestToolExited(int exitCode) {
            this.Invoke(this.testToolExitedDelegate, new object[] { exitCode });
        }

        private void TestToolExitedInvoked(int exitCode) {
            this.pictureBoxStatus.Visible = true;
            // Exit code 0 means success; any other code is shown as a failure.
            if (exitCode == 0) {
                this.labelStatusMessage.Text = L.SOf("Test mail sent successfully");
                this.labelStatusMessage.ForeColor = Color.DarkGreen;
                this.pictureBoxStatus.Image = this.imageListStatus.Images[0];
            } else {
                this.labelStatusMessage.Text = L.SOf("Failure sending test mail");
                this.labelStatusMessage.ForeColor = Color.DarkRed;
                this.pictureBoxStatus.Image = this.imageListStatus.Images[1];
            }
        }

        private void testMail_FormClosing(Object sender, System.Windows.Forms.FormClosingEventArgs e) {
            // A wait cursor is shown while the process is disposed, since the form stays busy
            // until that returns.
            this.Cursor = Cursors.WaitCursor;
            StopTestTool();
            this.Cursor = Cursors.Default;
        }

        protected override void Dispose(bool disposing) {
            // components owns imageListStatus, so disposing it also releases the status icons.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three rows: the read-only protocol box, the status icon with its message, and
        /// the OK button, which closes the dialog with DialogResult.OK.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.buttonOK = new ThemedButton();
            this.textBoxProtocol = new System.Windows.Forms.TextBox();
            this.pictureBoxStatus = new ThemedPictureBox();
            this.labelStatusMessage = new System.Windows.Forms.Label();
            this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxProtocol = new ThemedGroupBox();
            this.groupBoxStatus = new ThemedGroupBox();
            this.tableLayoutPanelStatus = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).BeginInit();
            this.groupBoxProtocol.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            this.tableLayoutPanelStatus.SuspendLayout();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonOK.AutoSize = true;
            this.buttonOK.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(200, 367);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonOK.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(90, 27);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // textBoxProtocol
            // 
            this.textBoxProtocol.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxProtocol.Location = new System.Drawing.Point(6, 21);
            this.textBoxProtocol.MinimumSize = new System.Drawing.Size(450, 200);
            this.textBoxProtocol.Multiline = true;
            this.textBoxProtocol.Name = "textBoxProtocol";
            this.textBoxProtocol.ReadOnly = true;
            this.textBoxProtocol.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxProtocol.Size = new System.Drawing.Size(454, 200);
            this.textBoxProtocol.TabIndex = 1;
            this.textBoxProtocol.WordWrap = false;
            // 
            // pictureBoxStatus
            // 
            this.pictureBoxStatus.Image = global::com.selraren.DefaultResources.test_succeeded;
            this.pictureBoxStatus.Location = new System.Drawing.Point(3, 18);
            this.pictureBoxStatus.Name = "pictureBoxStatus";
            this.pictureBoxStatus.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxStatus.TabIndex = 4;
            this.pictureBoxStatus.TabStop = false;
            // 
            // labelStatusMessage
            // 
            this.labelStatusMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatusMessage.AutoSize = true;
            this.labelStatusMessage.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatusMessage.Location = new System.Drawing.Point(41, 21);
            this.labelStatusMessage.Name = "labelStatusMessage";
            this.labelStatusMessage.Size = new System.Drawing.Size(416, 25);
            this.labelStatusMessage.TabIndex = 5;
            this.labelStatusMessage.Text = "Sending email ...";
            this.labelStatusMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // imageListStatus
            // 
            this.imageListStatus.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListStatus.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListStatus.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // groupBoxProtocol
            // 
            this.groupBoxProtocol.AutoSize = true;
            this.groupBoxProtocol.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxProtocol.Controls.Add(this.textBoxProtocol);
            this.groupBoxProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxProtocol.Location = new System.Drawing.Point(12, 12);
            this.groupBoxProtocol.Name = "groupBoxProtocol";
            this.groupBoxProtocol.Size = new System.Drawing.Size(466, 242);
            this.groupBoxProtocol.TabIndex = 6;
            this.groupBoxProtocol.TabStop = false;
            this.groupBoxProtocol.Text = "Protocol";
            // 
            // groupBoxStatus
            // 
            this.groupBoxStatus.AutoSize = true;
            this.groupBoxStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxStatus.Controls.Add(this.tableLayoutPanelStatus);
            this.groupBoxStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxStatus.Location = new System.Drawing.Point(12, 260);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Size = new System.Drawing.Size(466, 89);
            this.groupBoxStatus.TabIndex = 7;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "Status";
            // 
            // tableLayoutPanelStatus
            // 
            this.tableLayoutPanelStatus.AutoSize = true;
            this.tableLayoutPanelStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelStatus.ColumnCount = 2;
            this.tableLayoutPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelStatus.Controls.Add(this.pictureBoxStatus, 0, 0);
            this.tableLayoutPanelStatus.Controls.Add(this.labelStatusMessage, 1, 0);
            this.tableLayoutPanelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelStatus.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelStatus.Name = "tableLayoutPanelStatus";
            this.tableLayoutPanelStatus.Padding = new System.Windows.Forms.Padding(0, 15, 0, 15);
            this.tableLayoutPanelStatus.RowCount = 1;
            this.tableLayoutPanelStatus.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelStatus.Size = new System.Drawing.Size(460, 68);
            this.tableLayoutPanelStatus.TabIndex = 6;
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.buttonOK, 0, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxProtocol, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxStatus, 0, 1);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 3;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(486, 403);
            this.tableLayoutPanelDialog.TabIndex = 8;
            // 
            // testMail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(486, 403);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "testMail";
            this.Text = "testMail";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.testMail_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).EndInit();
            this.groupBoxProtocol.ResumeLayout(false);
            this.groupBoxProtocol.PerformLayout();
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            this.tableLayoutPanelStatus.ResumeLayout(false);
            this.tableLayoutPanelStatus.PerformLayout();
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
