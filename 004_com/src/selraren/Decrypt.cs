/*
 * A dialog that decrypts one recording file to a WAV file, using a source path, a destination path
 * and a passphrase typed by the user. Main opens the form with the first command-line argument as
 * the source. Pressing OK picks a method by the source name's suffix. Names ending in rc4 are
 * decrypted as a whole in 4096-byte blocks. Other files are walked as RIFF/WAVE chunks, and only
 * the payload of each "data" chunk is decrypted. On success the process exits (after optionally
 * deleting the source); on failure an error code becomes a message box.
 */
namespace selraren
{
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

public class Decrypt : System.Windows.Forms.Form
{
	private System.Windows.Forms.OpenFileDialog openFileDialog1;
	private System.Windows.Forms.SaveFileDialog saveFileDialog1;
	private System.Windows.Forms.TextBox textSource;
	private System.Windows.Forms.TextBox textDest;
	private System.Windows.Forms.Label labelSource;
	private System.Windows.Forms.Label labelDest;
	private System.Windows.Forms.Button browseSrc;
	private System.Windows.Forms.Button browseDst;
	private System.Windows.Forms.CheckBox checkBoxErase;
	private System.Windows.Forms.TextBox textPassphrase;
	private System.Windows.Forms.Label labelPassphrase;
	private System.Windows.Forms.Button buttonOK;
	private System.Windows.Forms.Button buttonCancel;

	/// <summary>
	/// Strips a trailing .rc4 or .vaw (all lower or all upper case) and appends .wav, so "call.vaw"
	/// gives "call.wav" and "x.mp3" gives "x.mp3.wav". An empty path stays empty.
	/// </summary>
	private string wavNameOf(string src) {

		if (src.Length != 0) {
			if (src.EndsWith(".rc4") || src.EndsWith(".RC4")		// crash protect
			 || src.EndsWith(".vaw") || src.EndsWith(".VAW")	)
				src = src.Remove(src.Length-4, 4);
		    src += ".wav";
		}
		return src;
	}

	/// <summary>
	/// The codes run consecutively from -100 to -97, which leaves 0 free to mean success.
	/// </summary>
	enum err {
		noKey  = -100,
		wrongKey,
		fileIO,
		delete,
	};

	private err rc4Decrypt() {

		Stream ins, os;
		Byte[] key;
		Byte[] buffer = new Byte[4096];
		int i, j;
		int readCount;
		
		// Each passphrase char is cast to its low byte. The array is allocated before the length
		// check, so an empty passphrase returns noKey without reading any file.
		key = new Byte[textPassphrase.Text.Length];
		if (textPassphrase.Text.Length < 1)
			return err.noKey;

		for (i=0;i<textPassphrase.Text.Length;i++)
			key[i] = (byte)textPassphrase.Text[i];

		try {
			ins = File.OpenRead(textSource.Text);
			BinaryReader br = new BinaryReader(ins);
			BinaryWriter bw = null;
			
			Rc4 decryptor = new Rc4();

			readCount = 4096;
			i=0;

			// The loop ends only after Read returns 0. That final pass writes zero bytes.
			while (readCount != 0) {
				
				readCount = br.Read(buffer, 0, buffer.Length);
				
				// The key setup is redone before every block, passing the block number i (0, 1, 2,
				// ...).
				decryptor.Rc4InitKey(key, i);
				for (j=0;j<readCount;j++)
					buffer[j] = (byte)decryptor.Rc4Crypt(buffer[j]);

				// The destination is created only after the first decrypted block starts with
				// "RIFF", so a wrong passphrase leaves no output file. For an empty source, the
				// zero-filled buffer fails this test and gives wrongKey.
				if (i == 0) {		// first block
					if (buffer[0] != 'R' || buffer[1] != 'I' || buffer[2] != 'F' || buffer[3] != 'F') {
						br.Close();
						return err.wrongKey;
					}
					os = File.Create(textDest.Text);
					bw = new BinaryWriter(os);
				}
				if (bw != null)
					bw.Write(buffer, 0, readCount);
				i++;
				
			}
			if (bw != null)
				bw.Close();
			br.Close();

		} catch (System.IO.FileNotFoundException) {
			return err.fileIO;
		} catch (System.IO.DirectoryNotFoundException) {
			return err.fileIO;
		}
		// This is reached only after the whole file was written. Only UnauthorizedAccessException
		// from the delete is mapped to an error code.
		if (checkBoxErase.Checked) {
			try {
				File.Delete(textSource.Text);
			} catch (System.UnauthorizedAccessException) {
				return err.delete;
			}
		}
		return 0;
	}

	/// <summary>
	/// Copies the 12-byte RIFF header, then each chunk's 4-byte id and 4-byte size unchanged, and
	/// decrypts a chunk's payload only when its id is "data".
	/// </summary>
	private err vawDecrypt() {

		Stream ins, os;
		Byte[] key;
		Byte[] buffer = new Byte[4096];
		int i, j;
		int readCount, remains;
		bool decrypt;
		
		key = new Byte[textPassphrase.Text.Length];
		if (textPassphrase.Text.Length < 1)
			return err.noKey;

		for (i=0;i<textPassphrase.Text.Length;i++)
			key[i] = (byte)textPassphrase.Text[i];

		try {
			ins = File.OpenRead(textSource.Text);
			BinaryReader br = new BinaryReader(ins);
			BinaryWriter bw = null;

			Rc4 decryptor = new Rc4();

			readCount = br.Read(buffer, 0, 12);
			// The header is read without decryption, so this tests the file format. A wrong
			// passphrase is not detected here and yields scrambled audio.
			if (readCount != 12 || buffer[0] != 'R' || buffer[1] != 'I' || buffer[2] != 'F' || buffer[3] != 'F' || buffer[8] != 'W' || buffer[9] != 'A' || buffer[10] != 'V' || buffer[11] != 'E') {
				br.Close();
				return err.wrongKey;
			}
			os = File.Create(textDest.Text);
			bw = new BinaryWriter(os);
			if (bw != null)
				bw.Write(buffer, 0, 12);

			// Each pass handles one chunk. A short read of an id or size at the end of the file
			// copies whatever bytes remain and breaks out.
			while (readCount != 0) {
				
				readCount = br.Read(buffer, 0, 4);
			
				if (readCount != 4) {
					if (readCount > 0 && bw != null)
						bw.Write(buffer, 0, readCount);
					break;
				}
				decrypt = false;
				if (buffer[0] == 'd' && buffer[1] == 'a' && buffer[2] == 't' && buffer[3] == 'a') {
					decrypt = true;
				}
				if (bw != null)
					bw.Write(buffer, 0, readCount);
				readCount = br.Read(buffer, 0, 4);
				if (readCount != 4) {
					if (readCount > 0 && bw != null)
						bw.Write(buffer, 0, readCount);
					break;
				}
				// The chunk size is little-endian. For example, bytes 10 27 00 00 give 0x2710 =
				// 10000.
				remains = (buffer[3] << 24) + (buffer[2] << 16) + (buffer[1] << 8) + buffer[0];
				if (bw != null)
					bw.Write(buffer, 0, readCount);
				// The payload is copied in pieces of at most 4096 bytes. For a size of 10000, the
				// pieces start at i = 0, 4096 and 8192, and the last piece holds 1808 bytes.
				for (i = 0; readCount > 0 && i < remains; i += readCount) {
					j = remains - i;
					if (j > buffer.Length)
						j = buffer.Length;
					readCount = br.Read(buffer, 0, j);
					
					if (decrypt) {
						// i / buffer.Length is the block number within this chunk, so key setup
						// restarts at 0 for every data chunk.
						decryptor.Rc4InitKey(key, i / buffer.Length);
						for (j=0;j<readCount;j++)
							buffer[j] = (byte)decryptor.Rc4Crypt(buffer[j]);
					}
					if (bw != null)
						bw.Write(buffer, 0, readCount);
				}

			}
			if (bw != null)
				bw.Close();
			br.Close();

		} catch (System.IO.FileNotFoundException) {
			return err.fileIO;
		} catch (System.IO.DirectoryNotFoundException) {
			return err.fileIO;
		}
		
		if (checkBoxErase.Checked) {
			try {
				File.Delete(textSource.Text);
			} catch (System.UnauthorizedAccessException) {
				return err.delete;
			}
		}
		return 0;
	}

	/// <summary>
	/// Returns the text before the last '\' or '/', so "C:\rec\a.vaw" gives "C:\rec". A separator
	/// at index 0, or no separator at all, gives "".
	/// </summary>
	private string dirOf(string path) {

		int i = path.Length-1;
		while (i > 0 && (path[i] != '\\' && path[i] != '/'))  // first occurance from the end
		    i--;
		if (i > 0) {		// else crash protect
		    string dir = path.Substring(0, i);
		    return dir;
		} else
		    return "";
	}

	/// <summary>
	/// Returns the text after the last separator, or the whole path when there is none beyond index
	/// 0. For example, "C:\rec\a.vaw" gives "a.vaw".
	/// </summary>
	private string filenameOf(string path) {

		int i = path.Length-1;
		while (i > 0 && (path[i] != '\\' && path[i] != '/'))  // first occurance from the end
		    i--;
		if (i > 0) {		// else crash protect
		    string filename = path.Substring(i+1);
		    return filename;
		} else
		    return path;
	}

    private System.ComponentModel.Container components = null;

    /// <summary>
    /// The controls must exist before their texts are replaced. The designer's "******" placeholder
    /// is cleared, and typed characters are masked.
    /// </summary>
    public Decrypt(string filename)
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();
        LocalizeComponent();

		textSource.Text = filename;
        textSource.AcceptsReturn = true;
        textSource.Multiline = false;
		textDest.Text = wavNameOf(textSource.Text);
        textDest.AcceptsReturn = true;
        textDest.Multiline = false;
		
		textPassphrase.Text = "";
		textPassphrase.PasswordChar = '*';
        textPassphrase.AcceptsReturn = true;
        textPassphrase.Multiline = false;
      }

    /// <summary>
    /// Replaces the designer's captions with L.sOf results for each ResId.
    /// </summary>
    private void LocalizeComponent() {

		labelSource.Text = L.sOf(ResId.SourceFile);
		labelDest.Text = L.sOf(ResId.DestinationFile);
		labelPassphrase.Text = L.sOf(ResId.Passphrase);
		checkBoxErase.Text = L.sOf(ResId.EraseSrc);
		buttonOK.Text = L.sOf(ResId.OK);
		buttonCancel.Text = L.sOf(ResId.Cancel);
		browseSrc.Text = L.sOf(ResId.Browse);
		browseDst.Text = L.sOf(ResId.BrowseDst);
		Text = L.sOf(ResId.DecryptTitle);
    }

    protected override void Dispose( bool disposing )
    {
        if( disposing )
        {
            if(components != null)
            {
                components.Dispose();
            }
        }    
        base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
    	System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Decrypt));
        this.buttonOK = new System.Windows.Forms.Button();
        this.buttonCancel = new System.Windows.Forms.Button();
        this.textSource = new System.Windows.Forms.TextBox();
        this.textDest = new System.Windows.Forms.TextBox();
        this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
        this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
        this.labelSource = new System.Windows.Forms.Label();
        this.labelDest = new System.Windows.Forms.Label();
        this.browseSrc = new System.Windows.Forms.Button();
        this.browseDst = new System.Windows.Forms.Button();
        this.checkBoxErase = new System.Windows.Forms.CheckBox();
        this.textPassphrase = new System.Windows.Forms.TextBox();
        this.labelPassphrase = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // buttonOK
        // 
        this.buttonOK.Location = new System.Drawing.Point(106, 170);
        this.buttonOK.Name = "buttonOK";
        this.buttonOK.Size = new System.Drawing.Size(106, 32);
        this.buttonOK.TabIndex = 0;
        this.buttonOK.Text = "OK";
        this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
        // 
        // buttonCancel
        // 
        this.buttonCancel.Location = new System.Drawing.Point(318, 170);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.Size = new System.Drawing.Size(106, 32);
        this.buttonCancel.TabIndex = 1;
        this.buttonCancel.Text = "Cancel";
        this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
        // 
        // textSource
        // 
        this.textSource.AcceptsReturn = true;
        this.textSource.Location = new System.Drawing.Point(106, 24);
        this.textSource.Name = "textSource";
        this.textSource.Size = new System.Drawing.Size(318, 20);
        this.textSource.TabIndex = 4;
        this.textSource.Text = "src path";
        // 
        // textDest
        // 
        this.textDest.AcceptsReturn = true;
        this.textDest.Location = new System.Drawing.Point(106, 64);
        this.textDest.Name = "textDest";
        this.textDest.Size = new System.Drawing.Size(318, 20);
        this.textDest.TabIndex = 5;
        this.textDest.Text = "dst path";
        // 
        // labelSource
        // 
        this.labelSource.Location = new System.Drawing.Point(16, 24);
        this.labelSource.Name = "labelSource";
        this.labelSource.Size = new System.Drawing.Size(88, 20);
        this.labelSource.TabIndex = 8;
        this.labelSource.Text = "Source File";
        this.labelSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelDest
        // 
        this.labelDest.Location = new System.Drawing.Point(16, 64);
        this.labelDest.Name = "labelDest";
        this.labelDest.Size = new System.Drawing.Size(88, 20);
        this.labelDest.TabIndex = 9;
        this.labelDest.Text = "Destination File";
        this.labelDest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // browseSrc
        // 
        this.browseSrc.Location = new System.Drawing.Point(424, 24);
        this.browseSrc.Name = "browseSrc";
        this.browseSrc.Size = new System.Drawing.Size(80, 20);
        this.browseSrc.TabIndex = 2;
        this.browseSrc.Text = "Browse";
        this.browseSrc.Click += new System.EventHandler(this.browseSrc_Click);
        // 
        // browseDst
        // 
        this.browseDst.Location = new System.Drawing.Point(424, 64);
        this.browseDst.Name = "browseDst";
        this.browseDst.Size = new System.Drawing.Size(80, 20);
        this.browseDst.TabIndex = 3;
        this.browseDst.Text = "Durchsuchen";
        this.browseDst.Click += new System.EventHandler(this.browseDst_Click);
        // 
        // checkBoxErase
        // 
        this.checkBoxErase.Location = new System.Drawing.Point(106, 128);
        this.checkBoxErase.Name = "checkBoxErase";
        this.checkBoxErase.Size = new System.Drawing.Size(318, 40);
        this.checkBoxErase.TabIndex = 7;
        this.checkBoxErase.Text = "Erase source file after successful decryption";
        this.checkBoxErase.CheckedChanged += new System.EventHandler(this.checkBoxErase_CheckedChanged);
        // 
        // textPassphrase
        // 
        this.textPassphrase.AcceptsReturn = true;
        this.textPassphrase.Location = new System.Drawing.Point(106, 104);
        this.textPassphrase.Name = "textPassphrase";
        this.textPassphrase.Size = new System.Drawing.Size(318, 20);
        this.textPassphrase.TabIndex = 6;
        this.textPassphrase.Text = "******";
        this.textPassphrase.TextChanged += new System.EventHandler(this.textPassphrase_TextChanged);
        // 
        // labelPassphrase
        // 
        this.labelPassphrase.Location = new System.Drawing.Point(16, 104);
        this.labelPassphrase.Name = "labelPassphrase";
        this.labelPassphrase.Size = new System.Drawing.Size(88, 20);
        this.labelPassphrase.TabIndex = 10;
        this.labelPassphrase.Text = "Passphrase";
        this.labelPassphrase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // Decrypt
        // 
        this.AcceptButton = this.buttonOK;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(522, 230);
        this.Controls.Add(this.labelPassphrase);
        this.Controls.Add(this.textPassphrase);
        this.Controls.Add(this.checkBoxErase);
        this.Controls.Add(this.browseDst);
        this.Controls.Add(this.browseSrc);
        this.Controls.Add(this.labelDest);
        this.Controls.Add(this.labelSource);
        this.Controls.Add(this.textDest);
        this.Controls.Add(this.textSource);
        this.Controls.Add(this.buttonCancel);
        this.Controls.Add(this.buttonOK);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "Decrypt";
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.Text = "Decrypt Call Recording File";
        this.Load += new System.EventHandler(this.Decrypt_Load);
        this.ResumeLayout(false);

    }

	/// <summary>
	/// Runs the form on an STA thread, as Windows Forms requires. No argument means an empty source
	/// path.
	/// </summary>
	[STAThread]
	static void Main(string[] args) 
	{
        try {
			string filename;
			if (args.Length == 0)
				filename = "";
			else
				filename = args[0];
			Application.Run(new Decrypt(filename));
        } catch(Exception ex) {

            // generate a crash dump
            System.IO.IsolatedStorage.IsolatedStorageFile isf;
            // If the per-user store cannot be opened, crashDump.generate receives null instead.
            try {
            	isf = System.IO.IsolatedStorage.IsolatedStorageFile.GetUserStoreForDomain();
            } catch {
                isf = null;
            }
        	crashDump.generate(ex, isf);
            // Rethrows after the dump, so the process still ends with the original exception.
            throw;
        }
	}

	/// <summary>
	/// Opens the dialog in the folder and file name currently typed, when they can be extracted.
	/// </summary>
	private void browseSrc_Click(object sender, System.EventArgs e)
	{
		openFileDialog1 = new OpenFileDialog();
		openFileDialog1.Filter = L.sOf(ResId.FileFilter1) ;
		if (dirOf(this.textSource.Text).Length > 0)
			openFileDialog1.InitialDirectory = dirOf(this.textSource.Text);
		if (filenameOf(this.textSource.Text).Length > 0)
			openFileDialog1.FileName = filenameOf(this.textSource.Text) ;
		if (openFileDialog1.ShowDialog() != DialogResult.OK)
			return;
		// Choosing a source always overwrites the destination with the derived .wav name,
		// discarding any edit to it.
		this.textSource.Text = openFileDialog1.FileName;
		if (textSource.Text.Length > 0)
			textDest.Text = wavNameOf(textSource.Text);
	}

	private void browseDst_Click(object sender, System.EventArgs e)
	{
		saveFileDialog1 = new SaveFileDialog();
		saveFileDialog1.Filter = L.sOf(ResId.FileFilter2) ;
		if (dirOf(this.textDest.Text).Length > 0)
			saveFileDialog1.InitialDirectory = dirOf(this.textDest.Text);
		if (filenameOf(this.textDest.Text).Length > 0)
			saveFileDialog1.FileName = filenameOf(this.textDest.Text) ;
		if (saveFileDialog1.ShowDialog() != DialogResult.OK)
			return;
		this.textDest.Text = saveFileDialog1.FileName;
	}

	private void buttonOK_Click(object sender, System.EventArgs e)
	{
		err ret;
		bool isRc4 = false;

		// The suffix test has no dot and is case-exact, so "callrc4" counts, while "call.Rc4" goes
		// to the chunk-based method.
		if (textSource.Text.EndsWith("rc4") || textSource.Text.EndsWith("RC4")) {

			isRc4 = true;
		}
		if (isRc4)
			ret = rc4Decrypt();
		else
			ret = vawDecrypt();

		// Success ends the whole process instead of just closing the form.
		if (ret == 0) {
			Environment.Exit(0);
		} else {
			string errTxt;
			switch (ret) {
			case err.noKey:
				errTxt = L.sOf(ResId.ErrorDecrypt);
				errTxt += filenameOf(textSource.Text);
				errTxt += L.sOf(ResId.NoPassphrase);
				break;
			case err.wrongKey:
				errTxt = L.sOf(ResId.ErrorDecrypt);
				errTxt += filenameOf(textSource.Text);
				errTxt += L.sOf(ResId.WrongPassphrase);
				break;
			case err.fileIO:
				errTxt = L.sOf(ResId.ErrorDecrypt);
				errTxt += filenameOf(textSource.Text);
				errTxt += L.sOf(ResId.FileIoError);
				break;
			// Decryption had already finished when this code is returned, so the output file
			// exists.
			case err.delete:
				errTxt = L.sOf(ResId.ErrorErase);
				errTxt += filenameOf(textSource.Text);
				errTxt += L.sOf(ResId.ErrorDecrypt);
				break;
			default:
				errTxt = L.sOf(ResId.ErrorDecrypt);
				errTxt += filenameOf(textSource.Text);
				errTxt += L.sOf(ResId.ErrorGeneral);
				break;
			}
			MessageBox.Show(errTxt, L.sOf(ResId.DecrypterError));
		}
	}

	private void buttonCancel_Click(object sender, System.EventArgs e)
	{
		Environment.Exit(0);
	}

	private void checkBoxErase_CheckedChanged(object sender, System.EventArgs e)
	{
	
	}

	private void textPassphrase_TextChanged(object sender, System.EventArgs e)
	{
	
	}

	/// <summary>
	/// Pinning both size limits to the current size, together with the hidden size grip and
	/// disabled maximize box, keeps the dialog at a fixed size.
	/// </summary>
	private void Decrypt_Load(object sender, System.EventArgs e)
	{
		MaximumSize = Size;
		MinimumSize = Size;
	}
}
}
