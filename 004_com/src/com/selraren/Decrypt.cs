/*
 * A Windows Forms dialog that decrypts one encrypted file into a .wav file, and also serves as the
 * program entry point. Main takes an optional source path from the first argument, sets up
 * localization and runs the form. The constructor and the source Browse button both derive a
 * destination name from the source path. The path helpers seed the file dialogs. OK picks a
 * decryption routine by the source suffix, may delete the source after success, and either exits
 * the process or shows a localized error while the dialog stays open for another try.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using com.selraren.ServiceAPI;
using com.selraren;

namespace com.selraren
{
	/// <summary>
	/// Dialog form that implements ILocalizableComponent, so LocalizeComponent can replace the
	/// designer's English captions with translated text.
	/// </summary>
	public class Decrypt : BaseForm, ILocalizableComponent
	{
#region Windows Form Designer generated code
        /// <summary>
        /// Lays out a four-row grid with labels in column 0, fields in the stretching 100% column 1
        /// and Browse buttons in column 2, with OK and Cancel in a row below. The constructor
        /// overwrites the placeholder texts of the source, destination and passphrase fields.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new ThemedButton();
            this.buttonCancel = new ThemedButton();
            this.textSource = new System.Windows.Forms.TextBox();
            this.textDest = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.labelSource = new System.Windows.Forms.Label();
            this.labelDest = new System.Windows.Forms.Label();
            this.browseSrc = new ThemedButton();
            this.browseDst = new ThemedButton();
            this.checkBoxErase = new ThemedCheckBox();
            this.textPassphrase = new System.Windows.Forms.TextBox();
            this.labelPassphrase = new System.Windows.Forms.Label();
            this.tableLayoutPanelDialoge = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelControls = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelDialoge.SuspendLayout();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.tableLayoutPanelControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.AutoSize = true;
            this.buttonOK.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOK.Location = new System.Drawing.Point(242, 15);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonOK.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(90, 27);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.Location = new System.Drawing.Point(338, 15);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textSource
            // 
            this.textSource.AcceptsReturn = true;
            this.textSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textSource.Location = new System.Drawing.Point(88, 6);
            this.textSource.Name = "textSource";
            this.textSource.Size = new System.Drawing.Size(244, 20);
            this.textSource.TabIndex = 4;
            this.textSource.Text = "src path";
            // 
            // textDest
            // 
            this.textDest.AcceptsReturn = true;
            this.textDest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textDest.Location = new System.Drawing.Point(88, 39);
            this.textDest.Name = "textDest";
            this.textDest.Size = new System.Drawing.Size(244, 20);
            this.textDest.TabIndex = 5;
            this.textDest.Text = "dst path";
            // 
            // labelSource
            // 
            this.labelSource.AutoSize = true;
            this.labelSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSource.Location = new System.Drawing.Point(3, 0);
            this.labelSource.Name = "labelSource";
            this.labelSource.Size = new System.Drawing.Size(79, 33);
            this.labelSource.TabIndex = 8;
            this.labelSource.Text = "Source File";
            this.labelSource.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelDest
            // 
            this.labelDest.AutoSize = true;
            this.labelDest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDest.Location = new System.Drawing.Point(3, 33);
            this.labelDest.Name = "labelDest";
            this.labelDest.Size = new System.Drawing.Size(79, 33);
            this.labelDest.TabIndex = 9;
            this.labelDest.Text = "Destination File";
            this.labelDest.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // browseSrc
            // 
            this.browseSrc.AutoSize = true;
            this.browseSrc.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.browseSrc.Location = new System.Drawing.Point(338, 3);
            this.browseSrc.MinimumSize = new System.Drawing.Size(90, 27);
            this.browseSrc.Name = "browseSrc";
            this.browseSrc.Size = new System.Drawing.Size(90, 27);
            this.browseSrc.TabIndex = 2;
            this.browseSrc.Text = "Browse";
            this.browseSrc.UseVisualStyleBackColor = true;
            this.browseSrc.Click += new System.EventHandler(this.browseSrc_Click);
            // 
            // browseDst
            // 
            this.browseDst.AutoSize = true;
            this.browseDst.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.browseDst.Location = new System.Drawing.Point(338, 36);
            this.browseDst.MinimumSize = new System.Drawing.Size(90, 27);
            this.browseDst.Name = "browseDst";
            this.browseDst.Size = new System.Drawing.Size(90, 27);
            this.browseDst.TabIndex = 3;
            this.browseDst.Text = "Durchsuchen";
            this.browseDst.UseVisualStyleBackColor = true;
            this.browseDst.Click += new System.EventHandler(this.browseDst_Click);
            // 
            // checkBoxErase
            // 
            this.checkBoxErase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxErase.AutoSize = true;
            this.checkBoxErase.Location = new System.Drawing.Point(88, 95);
            this.checkBoxErase.Name = "checkBoxErase";
            this.checkBoxErase.Size = new System.Drawing.Size(244, 17);
            this.checkBoxErase.TabIndex = 7;
            this.checkBoxErase.Text = "Erase source file after successful decryption";
            this.checkBoxErase.CheckedChanged += new System.EventHandler(this.checkBoxErase_CheckedChanged);
            // 
            // textPassphrase
            // 
            this.textPassphrase.AcceptsReturn = true;
            this.textPassphrase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textPassphrase.Location = new System.Drawing.Point(88, 69);
            this.textPassphrase.Name = "textPassphrase";
            this.textPassphrase.Size = new System.Drawing.Size(244, 20);
            this.textPassphrase.TabIndex = 6;
            this.textPassphrase.Text = "******";
            this.textPassphrase.TextChanged += new System.EventHandler(this.textPassphrase_TextChanged);
            // 
            // labelPassphrase
            // 
            this.labelPassphrase.AutoSize = true;
            this.labelPassphrase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPassphrase.Location = new System.Drawing.Point(3, 66);
            this.labelPassphrase.Name = "labelPassphrase";
            this.labelPassphrase.Size = new System.Drawing.Size(79, 26);
            this.labelPassphrase.TabIndex = 10;
            this.labelPassphrase.Text = "Passphrase";
            this.labelPassphrase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanelDialoge
            // 
            this.tableLayoutPanelDialoge.AutoSize = true;
            this.tableLayoutPanelDialoge.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialoge.ColumnCount = 1;
            this.tableLayoutPanelDialoge.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDialoge.Controls.Add(this.tableLayoutPanelOkCancel, 0, 1);
            this.tableLayoutPanelDialoge.Controls.Add(this.tableLayoutPanelControls, 0, 0);
            this.tableLayoutPanelDialoge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialoge.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialoge.Name = "tableLayoutPanelDialoge";
            this.tableLayoutPanelDialoge.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialoge.RowCount = 2;
            this.tableLayoutPanelDialoge.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDialoge.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialoge.Size = new System.Drawing.Size(455, 195);
            this.tableLayoutPanelDialoge.TabIndex = 11;
            // 
            // tableLayoutPanelOkCancel
            // 
            this.tableLayoutPanelOkCancel.AutoSize = true;
            this.tableLayoutPanelOkCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOkCancel.ColumnCount = 3;
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOK, 1, 0);
            this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 138);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(431, 45);
            this.tableLayoutPanelOkCancel.TabIndex = 0;
            // 
            // tableLayoutPanelControls
            // 
            this.tableLayoutPanelControls.AutoSize = true;
            this.tableLayoutPanelControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelControls.ColumnCount = 3;
            this.tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelControls.Controls.Add(this.checkBoxErase, 1, 3);
            this.tableLayoutPanelControls.Controls.Add(this.browseDst, 2, 1);
            this.tableLayoutPanelControls.Controls.Add(this.labelPassphrase, 0, 2);
            this.tableLayoutPanelControls.Controls.Add(this.browseSrc, 2, 0);
            this.tableLayoutPanelControls.Controls.Add(this.textPassphrase, 1, 2);
            this.tableLayoutPanelControls.Controls.Add(this.textSource, 1, 0);
            this.tableLayoutPanelControls.Controls.Add(this.textDest, 1, 1);
            this.tableLayoutPanelControls.Controls.Add(this.labelSource, 0, 0);
            this.tableLayoutPanelControls.Controls.Add(this.labelDest, 0, 1);
            this.tableLayoutPanelControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelControls.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanelControls.Name = "tableLayoutPanelControls";
            this.tableLayoutPanelControls.RowCount = 4;
            this.tableLayoutPanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelControls.Size = new System.Drawing.Size(431, 120);
            this.tableLayoutPanelControls.TabIndex = 1;
            // 
            // Decrypt
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(455, 195);
            this.Controls.Add(this.tableLayoutPanelDialoge);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Decrypt";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Decrypt Call Recording File";
            this.tableLayoutPanelDialoge.ResumeLayout(false);
            this.tableLayoutPanelDialoge.PerformLayout();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            this.tableLayoutPanelControls.ResumeLayout(false);
            this.tableLayoutPanelControls.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
#endregion
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private TextBox textSource;
        private TextBox textDest;
        private Label labelSource;
        private Label labelDest;
        private ThemedButton browseSrc;
        private ThemedButton browseDst;
        private ThemedCheckBox checkBoxErase;
        private TextBox textPassphrase;
        private Label labelPassphrase;
        private ThemedButton buttonOK;
        private ThemedButton buttonCancel;
        private TableLayoutPanel tableLayoutPanelDialoge;
        private TableLayoutPanel tableLayoutPanelOkCancel;
        private TableLayoutPanel tableLayoutPanelControls;
        private readonly System.ComponentModel.Container components;
        /// <summary>
        /// Created in the constructor with this form and kept for the form's lifetime.
        /// </summary>
        private readonly L.AutoUpdater localizationUpdater;

        /// <summary>
        /// Drops a trailing .rc4, .RC4, .vaw or .VAW (always 4 characters) and appends .wav. For
        /// example "a.vaw" becomes "a.wav", but "a.dat" becomes "a.dat.wav" and "a.Vaw" becomes
        /// "a.Vaw.wav".
        /// </summary>
        string WavNameOf(string src)
        {
            // An empty source stays empty, so the destination field does not show a bare ".wav".
            if (src.Length == 0)
                return src;
            if (src.EndsWith(".rc4") || src.EndsWith(".RC4") ||
                    src.EndsWith(".vaw") || src.EndsWith(".VAW")
                    )
                src = src.Remove(src.Length - 4, 4);
            src += ".wav";
            return src;
        }

        /// <summary>
        /// Scans backward for the last '\\' or '/' and returns the text before it, so
        /// "C:\\a\\b.vaw" gives "C:\\a". Index 0 is never tested, so "x" or "\\x" gives "", and an
        /// empty path skips the loop and also gives "".
        /// </summary>
        string DirOf(String path)
        {
            int i = path.Length - 1;
            while (i > 0 && path[i] != '\\' && path[i] != '/')
                i--;
            if (i > 0)
                return path.Substring(0, i);
            else
                return "";
        }

        /// <summary>
        /// Uses the same backward scan as DirOf but returns the text after the separator, so
        /// "C:\\a\\b.vaw" gives "b.vaw". A path with no separator past index 0 is returned whole,
        /// and a trailing separator gives "".
        /// </summary>
        string FilenameOf(string path)
        {
            int i = path.Length - 1;
            while (i > 0 && path[i] != '\\' && path[i] != '/')
                i--;
            if (i > 0)
                return path.Substring(i + 1);
            else
                return path;
        }

        /// <summary>
        /// filename is "" when Main received no arguments, which leaves the destination empty too.
        /// InitializeComponent must run first because it creates the text boxes assigned below.
        /// </summary>
        public Decrypt(string filename)
        {
            InitializeComponent();
            Icon = DefaultResources.app_decrypt;
            localizationUpdater = new L.AutoUpdater(this);            

            textSource.Text = filename;
            textSource.AcceptsReturn = true;
            textSource.Multiline = false;
            textDest.Text = WavNameOf(textSource.Text);
            textDest.AcceptsReturn = true;
            textDest.Multiline = false;
            textPassphrase.Text = "";
            // Masks the passphrase and starts it empty, replacing the designer's placeholder.
            textPassphrase.PasswordChar = '*';
            textPassphrase.AcceptsReturn = true;
            textPassphrase.Multiline = false;
        }

        /// <summary>
        /// Translates all Controls within this Component
        /// </summary>
        public void LocalizeComponent()
        {
            // The source and destination labels pass "decrypt" as an extra first argument, while
            // the other captions use the single-argument form.
            labelSource.Text = L.SOf("decrypt" ,"Source");
            labelDest.Text = L.SOf("decrypt", "Destination");
            labelPassphrase.Text = L.SOf("Passphrase");
            checkBoxErase.Text = L.SOf("Erase cyphertext after successful decoding.");
            
            buttonOK.Text = L.SOf("Decrypt");
            buttonCancel.Text = L.SOf("Cancel");
            browseSrc.Text = L.SOf("Browse");
            browseDst.Text = L.SOf("Browse");
            Text = L.SOf("Decrypt Call Recordings");
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        [STAThread]
        static void Main(string[] args)
        {
            CrashDump.AddHandler(null, null);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string argfile;
            
            if (args.Length == 0)
                argfile = "";
            else
                argfile = args[0];

            // Runs before the form is constructed, so the strings requested during startup come
            // from this set.
            L.ReInit("Defaults4");
            Application.Run(new Decrypt(argfile));
        }


        /// <summary>
        /// Builds a new dialog on each click, starting it in the folder and file of the current
        /// source text. Cancel leaves both fields unchanged. Accepting a file rewrites the
        /// destination from the new source, replacing any destination chosen earlier.
        /// </summary>
        private void browseSrc_Click(object sender, System.EventArgs e)
        {
            openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = L.SOf("Encrypted Calls (*.vaw)|*.vaw");
            if (DirOf(textSource.Text).Length > 0)
                openFileDialog1.InitialDirectory = DirOf(textSource.Text);
            if (FilenameOf(textSource.Text).Length > 0)
                openFileDialog1.FileName = FilenameOf(textSource.Text);
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            textSource.Text = openFileDialog1.FileName;
            if (textSource.Text.Length > 0)
                textDest.Text = WavNameOf(textSource.Text);
        }

        /// <summary>
        /// Works like browseSrc_Click for the destination, but never changes the source field.
        /// </summary>
        private void browseDst_Click(object sender, System.EventArgs e)
        {
            saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = L.SOf("Recorded Calls (*.wav)|*.wav");
            if (DirOf(textDest.Text).Length > 0)
                saveFileDialog1.InitialDirectory = DirOf(textDest.Text);
            if (FilenameOf(textDest.Text).Length > 0)
                saveFileDialog1.FileName = FilenameOf(textDest.Text);
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            textDest.Text = saveFileDialog1.FileName;
        }

        /// <summary>
        /// Runs the whole decryption. Each step runs only while err is still NoError, so the first
        /// failure decides which message appears.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            Vaw vaw = new Vaw(textPassphrase.Text);
            bool rc4;
            Vaw.VawErr err;
            rc4 = false;
            // Only an exact .rc4 or .RC4 suffix selects RC4. Every other name, including .vaw,
            // goes to VawDecrypt.
            if (textSource.Text.EndsWith(".rc4") ||
                    textSource.Text.EndsWith(".RC4"))
            {
                rc4 = true;
            }
            StreamReader si;
            BinaryReader reader;
            long fromsize;
            byte [] md5Hash;

            try
            {
                err = Vaw.VawErr.NoError;
                // The StreamReader is used only for its BaseStream. Seeking to the end returns the
                // byte length for VawDecrypt, and seeking back to 0 makes decryption start at the
                // first byte.
                si = new StreamReader(textSource.Text, System.Text.Encoding.ASCII);
                fromsize = si.BaseStream.Seek(0, SeekOrigin.End);
                si.BaseStream.Seek(0, SeekOrigin.Begin);
                reader = new BinaryReader(si.BaseStream);
            }
            catch
            {
                reader = null;
                si = null;
                err = Vaw.VawErr.FileIO;
                fromsize = 0;
            }
            if (err == Vaw.VawErr.NoError)
            {
                if (rc4)
                    err = vaw.Rc4Decrypt(reader, textDest.Text);
                else
                    err = vaw.VawDecrypt(reader, textDest.Text, fromsize, out md5Hash);
                reader.Close();
                si.Close();
            }

            // Deletion happens only after a successful decryption. If it fails, the result becomes
            // Delete even though the output file was already written.
            if (checkBoxErase.Checked && err == Vaw.VawErr.NoError)
                try
                {
                    File.Delete(textSource.Text);
                }
                catch
                {
                    err = Vaw.VawErr.Delete;
                }

            if (err == Vaw.VawErr.NoError)
            {
                // Success ends the whole process with code 0 instead of closing the form.
                Environment.Exit(0);
            }
            else
            {
                string msg;

                // Every message fills the localized template with the file name only, not the full
                // path. It then appends a newline and a reason. Any VawErr value not listed here
                // falls to the default text.
                switch (err)
                {
                    case Vaw.VawErr.NoKey:
                        msg = L.SOf("Could not decrypt file\n\"{0}\"");
                        msg = string.Format(msg, FilenameOf(textSource.Text));
                        msg += "\n";
                        msg += L.SOf("You did not specify a passphrase.");
                        break;
                    case Vaw.VawErr.WrongKey:
                        msg = L.SOf("Could not decrypt file\n\"{0}\"");
                        msg = string.Format(msg, FilenameOf(textSource.Text));
                        msg += "\n";

                        msg += L.SOf("You specified an incorrect passphrase.");
                        break;
                    case Vaw.VawErr.FileIO:
                        msg = L.SOf("Could not decrypt file\n\"{0}\"");
                        msg = string.Format(msg, FilenameOf(textSource.Text));
                        msg += "\n";
                        msg += L.SOf("File I/O error or illegal output file.");
                        break;
                    case Vaw.VawErr.Delete:
                        msg = L.SOf("Could not delete cyphertext-file\n\"{0}\"");
                        msg = string.Format(msg, FilenameOf(textSource.Text));
                        msg += "\n";
                        msg += L.SOf("Could not erase the source file.\nMaybe it is opened by another application.");
                        break;
                    default:
                        msg = L.SOf("Could not decrypt file\n\"{0}\"");
                        msg = string.Format(msg, FilenameOf(textSource.Text));
                        msg += "\n";
                        msg += L.SOf("Unknown error, possibly permission problem?");
                        break;
                }
                MessageBox.Show(msg, L.SOf("Decryption Error"));
            }
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Cancel ends the process with the same code 0 as a successful decryption.
            Environment.Exit(0);
        }

        private void checkBoxErase_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void textPassphrase_TextChanged(object sender, System.EventArgs e)
        {
        }
    }
}
