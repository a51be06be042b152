/*
 * A dialog for editing one CDR source: its file path, its format, a call-matching timeout and the
 * line numbers for each device and port. Callers write the public properties, and each setter
 * updates both a backing field and its control. The user then edits only the controls. OK copies
 * the controls back into the fields, but only if the used-source check passes; otherwise it resets
 * DialogResult so the dialog stays open. Cancel copies the fields back into the controls. Line
 * numbers come in as comma-separated groups per device and port, are spread out to one grid row
 * per number, and are grouped again on OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using com.selraren.sharedobjects;

namespace com.selraren
{
	public class CdrSettingsForm : SheetForm, ILocalizableComponent
	{
		#region contructor, dispose
		private readonly HelpBrowser helpBrowser;
		private readonly IConfigPersistence persistence;
		private readonly IRemoteFileAccess remoteFileAccess;
		private readonly ServerVersionModel serverVersion;
		private L.AutoUpdater localizationUpdater;
		/// <summary>
		/// Defaults go through the property setters so fields and controls start out equal. The
		/// format item is added before Type is set, because the Type setter selects the combo index
		/// equal to the enum value. SetControlStates runs last so the empty path leaves the
		/// dependent controls disabled.
		/// </summary>
		public CdrSettingsForm(HelpBrowser helpBrowser, IConfigPersistence persistence, IRemoteFileAccess remoteFileAccess, ServerVersionModel serverVersion)
		{
			this.helpBrowser = helpBrowser;
			this.persistence = persistence;
			this.remoteFileAccess = remoteFileAccess;
			this.serverVersion = serverVersion;
			InitializeComponent();
			localizationUpdater = new L.AutoUpdater(this);
			comboBoxType.Items.Add(CdrTypeToString((int)CdrType.Man3000));
			this.Path = "";
			Type = (int)CdrType.Man3000;
			Timeout = 10000;
			LineNumbers = null;
			SetControlStates();
		}

		#region LocalizeComponent
		public void LocalizeComponent()
		{
			Text = L.SOf("Edit CDR source");
			labelPath.Text = L.SOf("CDR file");
			labelType.Text = L.SOf("CDR format");
			labelTimeout.Text = L.SOf("call matching timeout [ms]");
			buttonCancel.Text = L.SOf("Cancel");
			buttonOK.Text = L.SOf("OK");
		}
		#endregion

		#endregion

		#region CdrTypeToString
		/// <summary>
		/// Any value other than Man3000 gives "???". Summary passes the combo index here, so combo
		/// indexes and format numbers must stay the same.
		/// </summary>
		public static string CdrTypeToString(int cdrType)
		{
			string s = "???";
			switch ((CdrType)cdrType)
			{
				case CdrType.Man3000:
					s = "MAN3000";
					break;
			}
			return s;
		}
		#endregion

		/// <summary>
		/// Reads the controls, not the fields. After OK or Cancel the two hold the same values.
		/// </summary>
		public string Summary => textBoxPath.Text + " (" + CdrTypeToString(comboBoxType.SelectedIndex) + ")";

		#region properties

		private string path;
		/// <summary>
		/// The field keeps the platform directory separator, and the getter returns
		/// PathConstants.NetDirectorySeparatorChar instead. The setter does the reverse and shows
		/// the platform form. A null value throws in the setter, because Replace is called on it.
		/// </summary>
		public string Path
		{
			get => path.Replace(System.IO.Path.DirectorySeparatorChar, PathConstants.NetDirectorySeparatorChar);
			set {
				path = value.Replace(PathConstants.NetDirectorySeparatorChar, System.IO.Path.DirectorySeparatorChar);
				textBoxPath.Text = path;
			}
		}
		private int type;
		/// <summary>
		/// The value must be a valid combo index; the combo holds only the item added in the
		/// constructor.
		/// </summary>
		public int Type
		{
			get => type;
			set {
				type = value;
				comboBoxType.SelectedIndex = type;
			}
		}
		private int timeout;
		/// <summary>
		/// NumericUpDown rejects values outside its Minimum and Maximum, which here are 0 and
		/// 60000.
		/// </summary>
		public int Timeout
		{
			get => timeout;
			set {
				timeout = value;
				numericUpDownTimeout.Value = timeout;
			}
		}
		private LineNumberInfo[] lineNumbers;
		/// <summary>
		/// The getter returns the array last given to the setter or last built on OK. The setter
		/// rebuilds the grid at once.
		/// </summary>
		public LineNumberInfo[] LineNumbers
		{
			get => lineNumbers;
			set {
				lineNumbers = value;
				FillDataGridView(value);
			}
		}

		/// <summary>
		/// Turns each entry into one row per comma-separated number. Ports 0 to 7 show as A to H,
		/// and any other port shows as A. Channels are numbered B1, B2 and so on, starting again
		/// for each entry. Example: device "d", port 2, numbers "100,101" gives rows (d, C, B1,
		/// 100) and (d, C, B2, 101).
		/// </summary>
		void FillDataGridView(LineNumberInfo[] value)
		{
			dataGridViewLineNumbers.Rows.Clear();
			if (value != null) {
				foreach (LineNumberInfo item in value) {
					string[] lineNumberValues = item.LineNumbers.Split(',');
					string port;
					switch (item.Port) {
						case 0:
							port = "A";
							break;
						case 1:
							port = "B";
							break;
						case 2:
							port = "C";
							break;
						case 3:
							port = "D";
							break;
						case 4:
							port = "E";
							break;
						case 5:
							port = "F";
							break;
						case 6:
							port = "G";
							break;
						case 7:
							port = "H";
							break;
						default:
							port = "A";
							break;
					}
					int i = 1;
					foreach (string lineNumber in lineNumberValues) {
						DataGridViewRow dataGridViewRow = (DataGridViewRow)this.dataGridViewLineNumbers.RowTemplate.Clone();
						DataGridViewCell cellDevice = (DataGridViewCell)ColumnDevice.CellTemplate.Clone();
						DataGridViewCell cellPort = (DataGridViewCell)ColumnDevice.CellTemplate.Clone();
						DataGridViewCell cellChannel = (DataGridViewCell)ColumnDevice.CellTemplate.Clone();
						DataGridViewCell cellLineNumber = (DataGridViewCell)ColumnDevice.CellTemplate.Clone();
						cellDevice.Value = item.Device;
						cellPort.Value = port;
						cellChannel.Value = "B" + i;
						cellLineNumber.Value = lineNumber;
						dataGridViewRow.Cells.Add(cellDevice);
						dataGridViewRow.Cells.Add(cellPort);
						dataGridViewRow.Cells.Add(cellChannel);
						dataGridViewRow.Cells.Add(cellLineNumber);
						dataGridViewLineNumbers.Rows.Add(dataGridViewRow);
						i++;
					}
				}
			}
		}

		/// <summary>
		/// The reverse of FillDataGridView. Adjacent rows with the same device and port are joined
		/// into one entry, and the channel column is ignored. The port letter is turned back into a
		/// number by subtracting 'A', so "C" becomes 2. Example: rows (d,C,100), (d,C,101), (e,A,7)
		/// give ("d",2,"100,101") and ("e",0,"7"). Matching rows that are not adjacent give
		/// separate entries.
		/// </summary>
		LineNumberInfo[] ReadDataGridView()
		{
			List<LineNumberInfo> result = new List<LineNumberInfo>();
			string previousDevice = null;
			int previousPort = -1;
			bool first = true;
			StringBuilder sb = new StringBuilder();
			// Ends any open cell edit so that text still being typed is in the cell values read
			// below.
			if (dataGridViewLineNumbers.EditingControl != null) {
				dataGridViewLineNumbers.EndEdit();
			}
			foreach (DataGridViewRow row in dataGridViewLineNumbers.Rows) {
				string currentDevice = (string)row.Cells[0].Value;
				int currentPort = Convert.ToInt32(((string)row.Cells[1].Value)[0]) - Convert.ToInt32('A');
				if (first) {
					sb.Append(row.Cells[3].Value);
					first = false;
				}
				else {
					// A change of device or port closes the current group. Only rows within one
					// group get a separating comma.
					if (!currentDevice.Equals(previousDevice) || currentPort != previousPort) {
						result.Add(new LineNumberInfo(previousDevice, previousPort, sb.ToString()));
						sb.Length = 0;
					}
					else {
						sb.Append(',');
					}
					sb.Append(row.Cells[3].Value);
				}
				previousDevice = currentDevice;
				previousPort = currentPort;
			}
			// Flushes the last group, which the loop only closes when the next group starts. An
			// empty grid has no group, so nothing is added.
			if (!first) {
				result.Add(new LineNumberInfo(previousDevice, previousPort, sb.ToString()));
			}
			return result.ToArray();
		}

		#region LineNumberInfo
		public class LineNumberInfo
		{
			public LineNumberInfo(string device, int port, string lineNumbers)
			{
				Device = device;
				Port = port;
				LineNumbers = lineNumbers;
			}

			public string Device { get; }
			public int Port { get; }
			public string LineNumbers { get; }
		}
		#endregion

		/// <summary>
		/// UsedCdrSources and OwnerName can only be written. Both are handed to the used-source
		/// check when OK is pressed.
		/// </summary>
		ResourceOwner[] usedCdrSources;
		public ResourceOwner[] UsedCdrSources
		{
			set => usedCdrSources = value;
		}
		ResourceOwner ownerName;
		public ResourceOwner OwnerName
		{
			set => ownerName = value;
		}

		/// <summary>
		/// Its result decides whether OK commits the controls or keeps the dialog open.
		/// </summary>
		private bool CheckUsedCdrSources(string cdr)
		{
			return ResourceOwner.CheckUsedAndShowMessage(usedCdrSources, ownerName, cdr, ResourceOwner.ResourceType.CDRFile, this);
		}

		#endregion

		#region set controls states
		/// <summary>
		/// With an empty path, the timeout, format and OK controls are disabled, so the OK button
		/// cannot commit a source without a file.
		/// </summary>
		void SetControlStates()
		{
			if (textBoxPath.Text == string.Empty) {
				numericUpDownTimeout.Enabled = false;
				comboBoxType.Enabled = false;
				buttonOK.Enabled = false;
			}
			else {
				numericUpDownTimeout.Enabled = true;
				comboBoxType.Enabled = true;
				buttonOK.Enabled = true;
			}
		}
		#endregion
		#region buttonCancel_Click
		/// <summary>
		/// Copies the fields back into the controls, so the dialog shows the last committed values
		/// when it is shown again. The button's DialogResult of Cancel closes the form.
		/// </summary>
		void buttonCancel_Click(object sender, EventArgs e)
		{
			textBoxPath.Text = path;
			comboBoxType.SelectedIndex = type;
			numericUpDownTimeout.Value = timeout;
			FillDataGridView(lineNumbers);
		}
		#endregion

		#region buttonOK_Click
		/// <summary>
		/// The button's DialogResult of OK would close the form. Setting DialogResult to None keeps
		/// the dialog open when the check fails, and then no field changes.
		/// </summary>
		void buttonOK_Click(object sender, EventArgs e)
		{
			if (CheckUsedCdrSources(textBoxPath.Text)) {
				path = textBoxPath.Text;
				type = comboBoxType.SelectedIndex;
				timeout = (int)numericUpDownTimeout.Value;
				lineNumbers = ReadDataGridView();
			}
			else {
				DialogResult = System.Windows.Forms.DialogResult.None;
			}
		}
		#endregion
		#region cdrSettings_HelpRequested
		/// <summary>
		/// Opens the help index page, or does nothing if no help browser was given.
		/// </summary>
		void cdrSettings_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			helpBrowser?.Navigate("index.html");
		}
		#endregion

		#region Look&Feel

		#region browse file

		/// <summary>
		/// The path box is read-only, so this is how the user changes the path. Setting its text
		/// raises TextChanged, which updates the control states.
		/// </summary>
		void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			using (RemoteBrowserForm remoteBrowserForm = new RemoteBrowserForm(RemoteBrowserForm.BrowserType.FileBrowser, L.SOf("Storage Location"), Icon, remoteFileAccess, textBoxPath.Text, null, true)) {
				switch (remoteBrowserForm.ShowDialog(this)) {
					case DialogResult.OK:
						textBoxPath.Text = remoteBrowserForm.SelectedItem;
						break;
					case DialogResult.Cancel:
						break;
				}
			}
		}

		#endregion

		void textBoxPath_TextChanged(object sender, System.EventArgs e)
		{
			SetControlStates();
		}

		#region dataGridViewLineNumbers_SelectionChanged

		/// <summary>
		/// Keeps the selection in column 3, the only editable column. The handler is detached while
		/// it moves the selection so that the change does not call it again.
		/// </summary>
		void dataGridViewLineNumbers_SelectionChanged(object sender, System.EventArgs e)
		{
			if (dataGridViewLineNumbers.SelectedCells.Count > 0) {
				DataGridViewCell selectedCell = dataGridViewLineNumbers.SelectedCells[0];
				if (selectedCell.ColumnIndex != 3) {
					dataGridViewLineNumbers.SelectionChanged -= new System.EventHandler(this.dataGridViewLineNumbers_SelectionChanged);
					dataGridViewLineNumbers.Rows[selectedCell.RowIndex].Cells[3].Selected = true;
					dataGridViewLineNumbers.SelectionChanged += new System.EventHandler(this.dataGridViewLineNumbers_SelectionChanged);
				}
			}
		}
		#endregion

		#region Dispose( bool disposing )

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
            this.buttonCancel = new com.selraren.ThemedButton();
            this.buttonOK = new com.selraren.ThemedButton();
            this.buttonBrowse = new com.selraren.ThemedButton();
            this.textBoxPath = new System.Windows.Forms.TextBox();
            this.comboBoxType = new com.selraren.ThemedComboBox();
            this.numericUpDownTimeout = new System.Windows.Forms.NumericUpDown();
            this.labelPath = new System.Windows.Forms.Label();
            this.labelType = new System.Windows.Forms.Label();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelInputControls = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelPath = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxLineNumbers = new com.selraren.ThemedGroupBox();
            this.dataGridViewLineNumbers = new com.selraren.GroupByGrid();
            this.ColumnDevice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnChannel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLineNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).BeginInit();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.tableLayoutPanelInputControls.SuspendLayout();
            this.tableLayoutPanelPath.SuspendLayout();
            this.groupBoxLineNumbers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLineNumbers)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(239, 30);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.AutoSize = true;
            this.buttonOK.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(143, 30);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonOK.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(90, 27);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowse.AutoSize = true;
            this.buttonBrowse.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonBrowse.Location = new System.Drawing.Point(251, 3);
            this.buttonBrowse.MinimumSize = new System.Drawing.Size(27, 27);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(27, 27);
            this.buttonBrowse.TabIndex = 0;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textBoxPath
            // 
            this.textBoxPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPath.Location = new System.Drawing.Point(3, 6);
            this.textBoxPath.Name = "textBoxPath";
            this.textBoxPath.ReadOnly = true;
            this.textBoxPath.Size = new System.Drawing.Size(242, 20);
            this.textBoxPath.TabIndex = 1;
            this.textBoxPath.TextChanged += new System.EventHandler(this.textBoxPath_TextChanged);
            // 
            // comboBoxType
            // 
            this.comboBoxType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxType.AutoCompleteCustomSource.AddRange(new string[] {
            "MAN3000"});
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Location = new System.Drawing.Point(54, 36);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(275, 21);
            this.comboBoxType.TabIndex = 1;
            // 
            // numericUpDownTimeout
            // 
            this.numericUpDownTimeout.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericUpDownTimeout.Location = new System.Drawing.Point(54, 63);
            this.numericUpDownTimeout.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.numericUpDownTimeout.Name = "numericUpDownTimeout";
            this.numericUpDownTimeout.Size = new System.Drawing.Size(187, 20);
            this.numericUpDownTimeout.TabIndex = 2;
            // 
            // labelPath
            // 
            this.labelPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPath.AutoSize = true;
            this.labelPath.Location = new System.Drawing.Point(3, 10);
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new System.Drawing.Size(45, 13);
            this.labelPath.TabIndex = 3;
            this.labelPath.Text = "Path";
            this.labelPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelType
            // 
            this.labelType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(3, 40);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(45, 13);
            this.labelType.TabIndex = 4;
            this.labelType.Text = "Type";
            this.labelType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTimeout
            // 
            this.labelTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTimeout.AutoSize = true;
            this.labelTimeout.Location = new System.Drawing.Point(3, 66);
            this.labelTimeout.Name = "labelTimeout";
            this.labelTimeout.Size = new System.Drawing.Size(45, 13);
            this.labelTimeout.TabIndex = 5;
            this.labelTimeout.Text = "Timeout";
            this.labelTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelInputControls, 0, 0);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(356, 382);
            this.tableLayoutPanelDialog.TabIndex = 0;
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
            this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 310);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(332, 60);
            this.tableLayoutPanelOkCancel.TabIndex = 1;
            // 
            // tableLayoutPanelInputControls
            // 
            this.tableLayoutPanelInputControls.AutoSize = true;
            this.tableLayoutPanelInputControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelInputControls.ColumnCount = 2;
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelInputControls.Controls.Add(this.labelPath, 0, 0);
            this.tableLayoutPanelInputControls.Controls.Add(this.comboBoxType, 1, 1);
            this.tableLayoutPanelInputControls.Controls.Add(this.numericUpDownTimeout, 1, 2);
            this.tableLayoutPanelInputControls.Controls.Add(this.labelTimeout, 0, 2);
            this.tableLayoutPanelInputControls.Controls.Add(this.labelType, 0, 1);
            this.tableLayoutPanelInputControls.Controls.Add(this.tableLayoutPanelPath, 1, 0);
            this.tableLayoutPanelInputControls.Controls.Add(this.groupBoxLineNumbers, 0, 3);
            this.tableLayoutPanelInputControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelInputControls.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanelInputControls.Name = "tableLayoutPanelInputControls";
            this.tableLayoutPanelInputControls.RowCount = 4;
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.Size = new System.Drawing.Size(332, 292);
            this.tableLayoutPanelInputControls.TabIndex = 0;
            // 
            // tableLayoutPanelPath
            // 
            this.tableLayoutPanelPath.AutoSize = true;
            this.tableLayoutPanelPath.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelPath.ColumnCount = 2;
            this.tableLayoutPanelPath.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPath.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelPath.Controls.Add(this.buttonBrowse, 1, 0);
            this.tableLayoutPanelPath.Controls.Add(this.textBoxPath, 0, 0);
            this.tableLayoutPanelPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPath.Location = new System.Drawing.Point(51, 0);
            this.tableLayoutPanelPath.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelPath.Name = "tableLayoutPanelPath";
            this.tableLayoutPanelPath.RowCount = 1;
            this.tableLayoutPanelPath.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPath.Size = new System.Drawing.Size(281, 33);
            this.tableLayoutPanelPath.TabIndex = 0;
            // 
            // groupBoxLineNumbers
            // 
            this.groupBoxLineNumbers.AutoSize = true;
            this.groupBoxLineNumbers.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelInputControls.SetColumnSpan(this.groupBoxLineNumbers, 2);
            this.groupBoxLineNumbers.Controls.Add(this.dataGridViewLineNumbers);
            this.groupBoxLineNumbers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLineNumbers.Location = new System.Drawing.Point(3, 89);
            this.groupBoxLineNumbers.MinimumSize = new System.Drawing.Size(0, 200);
            this.groupBoxLineNumbers.Name = "groupBoxLineNumbers";
            this.groupBoxLineNumbers.Size = new System.Drawing.Size(326, 200);
            this.groupBoxLineNumbers.TabIndex = 6;
            this.groupBoxLineNumbers.TabStop = false;
            this.groupBoxLineNumbers.Text = "Line numbers";
            // 
            // dataGridViewLineNumbers
            // 
            this.dataGridViewLineNumbers.AllowUserToAddRows = false;
            this.dataGridViewLineNumbers.AllowUserToDeleteRows = false;
            this.dataGridViewLineNumbers.AllowUserToResizeRows = false;
            this.dataGridViewLineNumbers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewLineNumbers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnDevice,
            this.ColumnPort,
            this.ColumnChannel,
            this.ColumnLineNumber});
            this.dataGridViewLineNumbers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewLineNumbers.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewLineNumbers.Location = new System.Drawing.Point(3, 16);
            this.dataGridViewLineNumbers.MultiSelect = false;
            this.dataGridViewLineNumbers.Name = "dataGridViewLineNumbers";
            this.dataGridViewLineNumbers.RowHeadersVisible = false;
            this.dataGridViewLineNumbers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewLineNumbers.Size = new System.Drawing.Size(320, 181);
            this.dataGridViewLineNumbers.TabIndex = 0;
            this.dataGridViewLineNumbers.SelectionChanged += new System.EventHandler(this.dataGridViewLineNumbers_SelectionChanged);
            // 
            // ColumnDevice
            // 
            this.ColumnDevice.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnDevice.HeaderText = "Device";
            this.ColumnDevice.Name = "ColumnDevice";
            this.ColumnDevice.ReadOnly = true;
            this.ColumnDevice.Width = 66;
            // 
            // ColumnPort
            // 
            this.ColumnPort.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.ColumnPort.HeaderText = "Port";
            this.ColumnPort.Name = "ColumnPort";
            this.ColumnPort.ReadOnly = true;
            this.ColumnPort.Width = 51;
            // 
            // ColumnChannel
            // 
            this.ColumnChannel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.ColumnChannel.HeaderText = "Channel";
            this.ColumnChannel.Name = "ColumnChannel";
            this.ColumnChannel.ReadOnly = true;
            this.ColumnChannel.Width = 71;
            // 
            // ColumnLineNumber
            // 
            this.ColumnLineNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnLineNumber.HeaderText = "Line Number";
            this.ColumnLineNumber.MaxInputLength = 30;
            this.ColumnLineNumber.Name = "ColumnLineNumber";
            // 
            // cdrSettings
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(356, 382);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Name = "cdrSettings";
            this.Text = "cdrSettings";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.cdrSettings_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeout)).EndInit();
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            this.tableLayoutPanelInputControls.ResumeLayout(false);
            this.tableLayoutPanelInputControls.PerformLayout();
            this.tableLayoutPanelPath.ResumeLayout(false);
            this.tableLayoutPanelPath.PerformLayout();
            this.groupBoxLineNumbers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLineNumbers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
#pragma warning disable RECS0091 // Because of bug in the designer the intialization of the local variables of InitializeComponents() is placed just before the use
		private com.selraren.ThemedButton buttonCancel;
		private com.selraren.ThemedButton buttonOK;
		private com.selraren.ThemedButton buttonBrowse;
		private System.Windows.Forms.TextBox textBoxPath;
		private com.selraren.ThemedComboBox comboBoxType;
		private System.Windows.Forms.NumericUpDown numericUpDownTimeout;
		private System.Windows.Forms.Label labelPath;
		private System.Windows.Forms.Label labelType;
		private System.Windows.Forms.Label labelTimeout;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInputControls;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPath;
		private com.selraren.ThemedGroupBox groupBoxLineNumbers;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDevice;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPort;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnChannel;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLineNumber;
		private GroupByGrid dataGridViewLineNumbers;
#pragma warning restore RECS0091 // Because of bug in the designer the intialization of the local variables of InitializeComponents() is placed just before the use
	}
	#endregion
}
