/*
 * Runs a preferences dialog for playback, recording, local party filter sources and one extra
 * editable field. The caller sets properties before showing it; each setter stores a field and
 * copies the value into its control. The getters return only the stored fields, and only
 * buttonOk_Click copies the controls back into them, so Cancel keeps whatever the caller set. The
 * constructor enables or disables controls from capability flags. One shared handler keeps at
 * least one filter source checked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace com.selraren.InteractiveClient {

  public class ConfigForm : SheetForm, ILocalizableComponent {

    private L.AutoUpdater localizationUpdater;
    /// <summary>
    /// Holds all five source checkboxes, in the same order as the designer rows, so
    /// checkBoxLocalFilterSource_CheckedChanged can scan them for any checked box.
    /// </summary>
    private IEnumerable<CheckBox> localFilterSourceCheckboxes;

    /// <summary>
    /// Fixed at construction: without it the four extension and line sources are disabled, the
    /// AdditionalLocalPartyFilterSources setter ignores its input, and LocalizeComponent appends
    /// the TAPI suffix.
    /// </summary>
    private bool haveTapi;
    private bool automaticPlayback;
    private bool clientSideRecording;

    /// <summary>
    /// Starts true, so the getter reports the calling/called party source even if the caller never
    /// sets the property.
    /// </summary>
    private bool useCalledOrCallingPartyAsLocalPartyFilter = true;
    /// <summary>
    /// ext0 to ext3 map in order to the first call extension, current call extension, first line
    /// and current line checkboxes.
    /// </summary>
    private bool useExt0AsLocalPartyFilter;
    private bool useExt1AsLocalPartyFilter;
    private bool useExt2AsLocalPartyFilter;
    private bool useExt3AsLocalPartyFilter;

    private bool enableDetail8Editing;
    private string detail8Name;



    public ConfigForm(bool haveTapi,
                      bool canEditDatabaseFields,
                      bool canConfigureFilter,
                      bool canClientSideRecording,
                      bool canServerSideRecordingControl,
                      bool canPlayback)
    {
      this.haveTapi = haveTapi;
      InitializeComponent();

      localizationUpdater = new L.AutoUpdater(this);

      // Built after InitializeComponent, because the checkbox fields are still null before it
      // runs.
      localFilterSourceCheckboxes = new CheckBox[] {
        checkBoxLocalFilterSourceCallingCalledParty,
        checkBoxLocalFilterSourceFirstCallExtension,
        checkBoxLocalFilterSourceLastCallExtension,
        checkBoxLocalFilterSourceFirstLine,
        checkBoxLocalFilterSourceLastLine
      };

      // Without TAPI only the calling/called party checkbox stays usable in the filter group.
      if (!haveTapi) {
        checkBoxLocalFilterSourceFirstCallExtension.Enabled = false;
        checkBoxLocalFilterSourceLastCallExtension.Enabled  = false;
        checkBoxLocalFilterSourceFirstLine.Enabled          = false;
        checkBoxLocalFilterSourceLastLine.Enabled           = false;
      }
      // Disabling the group box also disables every checkbox inside it.
      groupBoxLocalPartyFilterSources.Enabled = canConfigureFilter;

      groupBoxAdditionalEditField.Enabled             = canEditDatabaseFields;
      // Client side recording is offered only when both capabilities are present.
      checkBoxOptionsClientSideRecording.Enabled      = canClientSideRecording && canServerSideRecordingControl;
      checkBoxOptionsAutomaticPlayback.Enabled        = canPlayback;

      // Brings the label and text box in line with the enable checkbox, which the designer leaves
      // unchecked.
      setDetail8EditingEnabledState();
    }



    /// <summary>
    /// Designer texts such as "Last line" are replaced here, e.g. by "Current line"; the suffix is
    /// added to the four TAPI sources only when haveTapi is false.
    /// </summary>
    public void LocalizeComponent() {
      Text = L.sOf("Preferences");

      groupBoxOptions.Text                 = L.sOf("Options");
      groupBoxLocalPartyFilterSources.Text = L.sOf("Local party filter sources");
      groupBoxAdditionalEditField.Text     = L.sOf("Additional editable field");

      checkBoxOptionsAutomaticPlayback.Text         = L.sOf("Automatic Play");
      checkBoxOptionsClientSideRecording.Text       = L.sOf("Client Side Recording");

      checkBoxLocalFilterSourceCallingCalledParty.Text = L.sOf("Calling/called party number");
      checkBoxLocalFilterSourceFirstCallExtension.Text = L.sOf("First call extension") + (haveTapi ? "" : L.sOf(" (requires TAPI)"));
      checkBoxLocalFilterSourceLastCallExtension.Text  = L.sOf("Current call extension") + (haveTapi ? "" : L.sOf(" (requires TAPI)"));
      checkBoxLocalFilterSourceFirstLine.Text          = L.sOf("First line") + (haveTapi ? "" : L.sOf(" (requires TAPI)"));
      checkBoxLocalFilterSourceLastLine.Text           = L.sOf("Current line") + (haveTapi ? "" : L.sOf(" (requires TAPI)"));

      checkBoxEnableDetail8Editing.Text = L.sOf("Enable");
      labelDetail8Name.Text             = L.sOf("User provided name");

      buttonOk.Text     = L.sOf("OK");
      buttonCancel.Text = L.sOf("Cancel");
    }



    /// <summary>
    /// Like the other properties, the setter updates both the field and the control; the getter
    /// ignores the control until OK is clicked.
    /// </summary>
    public bool AutomaticPlayback {
      get { return automaticPlayback; }
      set {
        automaticPlayback = value;
        checkBoxOptionsAutomaticPlayback.Checked = value;
      }
    }

    public bool ClientSideRecording {
      get { return clientSideRecording; }
      set {
        clientSideRecording = value;
        checkBoxOptionsClientSideRecording.Checked = value;
      }
    }

    public bool UseCalledOrCallingPartyAsLocalPartyFilter {
      get { return useCalledOrCallingPartyAsLocalPartyFilter; }
      set {
        useCalledOrCallingPartyAsLocalPartyFilter = value;
        checkBoxLocalFilterSourceCallingCalledParty.Checked = value;
      }
    }

    /// <summary>
    /// The getter builds a new list in fixed ext0 to ext3 order, e.g. only ext1 and ext3 set gives
    /// ["ext1","ext3"]. The setter clears all four flags first, so names left out of the input are
    /// switched off. A null input or no TAPI leaves all four off, unknown strings are ignored and
    /// duplicates do nothing.
    /// </summary>
    public IEnumerable<string> AdditionalLocalPartyFilterSources {
      get {
        List<string> alist = new List<string>();
        if (useExt0AsLocalPartyFilter) { alist.Add("ext0"); }
        if (useExt1AsLocalPartyFilter) { alist.Add("ext1"); }
        if (useExt2AsLocalPartyFilter) { alist.Add("ext2"); }
        if (useExt3AsLocalPartyFilter) { alist.Add("ext3"); }
        return alist;
      }
      set {
        useExt0AsLocalPartyFilter = false;
        useExt1AsLocalPartyFilter = false;
        useExt2AsLocalPartyFilter = false;
        useExt3AsLocalPartyFilter = false;
        if (haveTapi && (value != null)) {
          foreach (string source in value) {
            if (source == "ext0") { useExt0AsLocalPartyFilter = true; }
            if (source == "ext1") { useExt1AsLocalPartyFilter = true; }
            if (source == "ext2") { useExt2AsLocalPartyFilter = true; }
            if (source == "ext3") { useExt3AsLocalPartyFilter = true; }
          }
        }
        // A checkbox whose value changes raises CheckedChanged. The shared handler may then
        // re-check the calling/called party box if every source ends up unchecked.
        checkBoxLocalFilterSourceFirstCallExtension.Checked = useExt0AsLocalPartyFilter;
        checkBoxLocalFilterSourceLastCallExtension.Checked  = useExt1AsLocalPartyFilter;
        checkBoxLocalFilterSourceFirstLine.Checked          = useExt2AsLocalPartyFilter;
        checkBoxLocalFilterSourceLastLine.Checked           = useExt3AsLocalPartyFilter;
      }
    }

    public bool EnableDetail8Editing {
      get { return enableDetail8Editing; }
      set {
        enableDetail8Editing = value;
        checkBoxEnableDetail8Editing.Checked = value;
      }
    }

    public string Detail8Name {
      get { return detail8Name; }
      set {
        detail8Name = value;
        textBoxDetail8Name.Text = value;
      }
    }



    /// <summary>
    /// Disabled controls are read too, so values set by the caller on disabled checkboxes survive
    /// OK. The button's DialogResult closes the dialog after this handler runs.
    /// </summary>
    private void buttonOk_Click(object sender, EventArgs e) {
      automaticPlayback   = checkBoxOptionsAutomaticPlayback.Checked;
      clientSideRecording = checkBoxOptionsClientSideRecording.Checked;

      enableDetail8Editing = checkBoxEnableDetail8Editing.Checked;
      detail8Name          = textBoxDetail8Name.Text;

      useCalledOrCallingPartyAsLocalPartyFilter = checkBoxLocalFilterSourceCallingCalledParty.Checked;
      useExt0AsLocalPartyFilter                 = checkBoxLocalFilterSourceFirstCallExtension.Checked;
      useExt1AsLocalPartyFilter                 = checkBoxLocalFilterSourceLastCallExtension.Checked;
      useExt2AsLocalPartyFilter                 = checkBoxLocalFilterSourceFirstLine.Checked;
      useExt3AsLocalPartyFilter                 = checkBoxLocalFilterSourceLastLine.Checked;
    }


    /// <summary>
    /// No field is touched, so every getter returns what its setter or an earlier OK stored; the
    /// button's DialogResult closes the form.
    /// </summary>
    private void buttonCancel_Click(object sender, EventArgs e) {
      // automaticPlayback and clientSideRecording unchanged
    }


    /// <summary>
    /// Shared by all five source checkboxes. Example: only First line is checked and the user
    /// clears it; the scan finds none, so calling/called party is checked. That raises this handler
    /// again, which finds a checked box and stops. Clearing the calling/called party box when it is
    /// the only one checked is undone at once.
    /// </summary>
    private void checkBoxLocalFilterSource_CheckedChanged(object sender, EventArgs e) {
      // validation: at least one checkbox must be checked; the called/calling party is default
      bool noneChecked = true;
      foreach (CheckBox cblock in localFilterSourceCheckboxes) {
        if (cblock.Checked) {
          noneChecked = false;
          break;
        }
      }
      if (noneChecked) {
        checkBoxLocalFilterSourceCallingCalledParty.Checked = true;
      }
    }


    private void checkBoxEnableDetail8Editing_CheckedChanged(object sender, EventArgs e) {
      setDetail8EditingEnabledState();
    }


    /// <summary>
    /// The text box keeps its text while disabled, and OK still reads it into detail8Name.
    /// </summary>
    private void setDetail8EditingEnabledState() {
      labelDetail8Name.Enabled = textBoxDetail8Name.Enabled = checkBoxEnableDetail8Editing.Checked;
    }


    #region Designer generated code
    #pragma warning disable 1591
    private IContainer components;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Enter and Escape trigger OK and Cancel through AcceptButton and CancelButton. All five
    /// source checkboxes are wired to the same CheckedChanged handler.
    /// </summary>
    private void InitializeComponent() {
      this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
      this.buttonCancel = new ThemedButton();
      this.buttonOk = new ThemedButton();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.groupBoxLocalPartyFilterSources = new ThemedGroupBox();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.checkBoxLocalFilterSourceLastLine = new ThemedCheckBox();
      this.checkBoxLocalFilterSourceFirstLine = new ThemedCheckBox();
      this.checkBoxLocalFilterSourceLastCallExtension = new ThemedCheckBox();
      this.checkBoxLocalFilterSourceFirstCallExtension = new ThemedCheckBox();
      this.checkBoxLocalFilterSourceCallingCalledParty = new ThemedCheckBox();
      this.groupBoxOptions = new ThemedGroupBox();
      this.tableLayoutPanelPassword = new System.Windows.Forms.TableLayoutPanel();
      this.checkBoxOptionsAutomaticPlayback = new ThemedCheckBox();
      this.checkBoxOptionsClientSideRecording = new ThemedCheckBox();
      this.groupBoxAdditionalEditField = new ThemedGroupBox();
      this.tableLayoutPanelEditableFields = new System.Windows.Forms.TableLayoutPanel();
      this.textBoxDetail8Name = new System.Windows.Forms.TextBox();
      this.checkBoxEnableDetail8Editing = new ThemedCheckBox();
      this.labelDetail8Name = new System.Windows.Forms.Label();
      this.tableLayoutPanelDialog.SuspendLayout();
      this.tableLayoutPanelOkCancel.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.groupBoxLocalPartyFilterSources.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.groupBoxOptions.SuspendLayout();
      this.tableLayoutPanelPassword.SuspendLayout();
      this.groupBoxAdditionalEditField.SuspendLayout();
      this.tableLayoutPanelEditableFields.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanelDialog
      // 
      this.tableLayoutPanelDialog.AutoSize = true;
      this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelDialog.ColumnCount = 1;
      this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 1);
      this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanel1, 0, 0);
      this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
      this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
      this.tableLayoutPanelDialog.RowCount = 2;
      this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanelDialog.Size = new System.Drawing.Size(471, 299);
      this.tableLayoutPanelDialog.TabIndex = 6;
      // 
      // tableLayoutPanelOkCancel
      // 
      this.tableLayoutPanelOkCancel.AutoSize = true;
      this.tableLayoutPanelOkCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelOkCancel.ColumnCount = 3;
      this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelOkCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelOkCancel.Controls.Add(this.buttonCancel, 2, 0);
      this.tableLayoutPanelOkCancel.Controls.Add(this.buttonOk, 1, 0);
      this.tableLayoutPanelOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 238);
      this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
      this.tableLayoutPanelOkCancel.RowCount = 1;
      this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(447, 49);
      this.tableLayoutPanelOkCancel.TabIndex = 2;
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonCancel.AutoSize = true;
      this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(354, 19);
      this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
      this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(90, 27);
      this.buttonCancel.TabIndex = 3;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // buttonOk
      // 
      this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonOk.AutoSize = true;
      this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOk.Location = new System.Drawing.Point(258, 19);
      this.buttonOk.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
      this.buttonOk.MinimumSize = new System.Drawing.Size(90, 27);
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.Size = new System.Drawing.Size(90, 27);
      this.buttonOk.TabIndex = 2;
      this.buttonOk.Text = "OK";
      this.buttonOk.UseVisualStyleBackColor = true;
      this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.AutoSize = true;
      this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel1.ColumnCount = 2;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel1.Controls.Add(this.groupBoxLocalPartyFilterSources, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.groupBoxOptions, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.groupBoxAdditionalEditField, 0, 1);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 2;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(447, 220);
      this.tableLayoutPanel1.TabIndex = 4;
      // 
      // groupBoxLocalPartyFilterSources
      // 
      this.groupBoxLocalPartyFilterSources.AutoSize = true;
      this.groupBoxLocalPartyFilterSources.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.groupBoxLocalPartyFilterSources.Controls.Add(this.tableLayoutPanel2);
      this.groupBoxLocalPartyFilterSources.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxLocalPartyFilterSources.Location = new System.Drawing.Point(154, 3);
      this.groupBoxLocalPartyFilterSources.Name = "groupBoxLocalPartyFilterSources";
      this.groupBoxLocalPartyFilterSources.Size = new System.Drawing.Size(290, 136);
      this.groupBoxLocalPartyFilterSources.TabIndex = 2;
      this.groupBoxLocalPartyFilterSources.TabStop = false;
      this.groupBoxLocalPartyFilterSources.Text = "Local party filter sources";
      // 
      // tableLayoutPanel2
      // 
      this.tableLayoutPanel2.AutoSize = true;
      this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel2.ColumnCount = 1;
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel2.Controls.Add(this.checkBoxLocalFilterSourceLastLine, 0, 4);
      this.tableLayoutPanel2.Controls.Add(this.checkBoxLocalFilterSourceFirstLine, 0, 3);
      this.tableLayoutPanel2.Controls.Add(this.checkBoxLocalFilterSourceLastCallExtension, 0, 2);
      this.tableLayoutPanel2.Controls.Add(this.checkBoxLocalFilterSourceFirstCallExtension, 0, 1);
      this.tableLayoutPanel2.Controls.Add(this.checkBoxLocalFilterSourceCallingCalledParty, 0, 0);
      this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 18);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      this.tableLayoutPanel2.RowCount = 6;
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel2.Size = new System.Drawing.Size(284, 115);
      this.tableLayoutPanel2.TabIndex = 0;
      // 
      // checkBoxLocalFilterSourceLastLine
      // 
      this.checkBoxLocalFilterSourceLastLine.AutoSize = true;
      this.checkBoxLocalFilterSourceLastLine.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxLocalFilterSourceLastLine.Location = new System.Drawing.Point(3, 95);
      this.checkBoxLocalFilterSourceLastLine.Name = "checkBoxLocalFilterSourceLastLine";
      this.checkBoxLocalFilterSourceLastLine.Size = new System.Drawing.Size(278, 17);
      this.checkBoxLocalFilterSourceLastLine.TabIndex = 4;
      this.checkBoxLocalFilterSourceLastLine.Text = "Last line (requires TAPI)";
      this.checkBoxLocalFilterSourceLastLine.UseVisualStyleBackColor = true;
      this.checkBoxLocalFilterSourceLastLine.CheckedChanged += new System.EventHandler(this.checkBoxLocalFilterSource_CheckedChanged);
      // 
      // checkBoxLocalFilterSourceFirstLine
      // 
      this.checkBoxLocalFilterSourceFirstLine.AutoSize = true;
      this.checkBoxLocalFilterSourceFirstLine.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxLocalFilterSourceFirstLine.Location = new System.Drawing.Point(3, 72);
      this.checkBoxLocalFilterSourceFirstLine.Name = "checkBoxLocalFilterSourceFirstLine";
      this.checkBoxLocalFilterSourceFirstLine.Size = new System.Drawing.Size(278, 17);
      this.checkBoxLocalFilterSourceFirstLine.TabIndex = 3;
      this.checkBoxLocalFilterSourceFirstLine.Text = "First line (requires TAPI)";
      this.checkBoxLocalFilterSourceFirstLine.UseVisualStyleBackColor = true;
      this.checkBoxLocalFilterSourceFirstLine.CheckedChanged += new System.EventHandler(this.checkBoxLocalFilterSource_CheckedChanged);
      // 
      // checkBoxLocalFilterSourceLastCallExtension
      // 
      this.checkBoxLocalFilterSourceLastCallExtension.AutoSize = true;
      this.checkBoxLocalFilterSourceLastCallExtension.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxLocalFilterSourceLastCallExtension.Location = new System.Drawing.Point(3, 49);
      this.checkBoxLocalFilterSourceLastCallExtension.Name = "checkBoxLocalFilterSourceLastCallExtension";
      this.checkBoxLocalFilterSourceLastCallExtension.Size = new System.Drawing.Size(278, 17);
      this.checkBoxLocalFilterSourceLastCallExtension.TabIndex = 2;
      this.checkBoxLocalFilterSourceLastCallExtension.Text = "Last call extension (requires TAPI)";
      this.checkBoxLocalFilterSourceLastCallExtension.UseVisualStyleBackColor = true;
      this.checkBoxLocalFilterSourceLastCallExtension.CheckedChanged += new System.EventHandler(this.checkBoxLocalFilterSource_CheckedChanged);
      // 
      // checkBoxLocalFilterSourceFirstCallExtension
      // 
      this.checkBoxLocalFilterSourceFirstCallExtension.AutoSize = true;
      this.checkBoxLocalFilterSourceFirstCallExtension.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxLocalFilterSourceFirstCallExtension.Location = new System.Drawing.Point(3, 26);
      this.checkBoxLocalFilterSourceFirstCallExtension.Name = "checkBoxLocalFilterSourceFirstCallExtension";
      this.checkBoxLocalFilterSourceFirstCallExtension.Size = new System.Drawing.Size(278, 17);
      this.checkBoxLocalFilterSourceFirstCallExtension.TabIndex = 1;
      this.checkBoxLocalFilterSourceFirstCallExtension.Text = "First call extension (requires TAPI)";
      this.checkBoxLocalFilterSourceFirstCallExtension.UseVisualStyleBackColor = true;
      this.checkBoxLocalFilterSourceFirstCallExtension.CheckedChanged += new System.EventHandler(this.checkBoxLocalFilterSource_CheckedChanged);
      // 
      // checkBoxLocalFilterSourceCallingCalledParty
      // 
      this.checkBoxLocalFilterSourceCallingCalledParty.AutoSize = true;
      this.checkBoxLocalFilterSourceCallingCalledParty.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxLocalFilterSourceCallingCalledParty.Location = new System.Drawing.Point(3, 3);
      this.checkBoxLocalFilterSourceCallingCalledParty.Name = "checkBoxLocalFilterSourceCallingCalledParty";
      this.checkBoxLocalFilterSourceCallingCalledParty.Size = new System.Drawing.Size(278, 17);
      this.checkBoxLocalFilterSourceCallingCalledParty.TabIndex = 0;
      this.checkBoxLocalFilterSourceCallingCalledParty.Text = "Calling/called party number";
      this.checkBoxLocalFilterSourceCallingCalledParty.UseVisualStyleBackColor = true;
      this.checkBoxLocalFilterSourceCallingCalledParty.CheckedChanged += new System.EventHandler(this.checkBoxLocalFilterSource_CheckedChanged);
      // 
      // groupBoxOptions
      // 
      this.groupBoxOptions.AutoSize = true;
      this.groupBoxOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.groupBoxOptions.Controls.Add(this.tableLayoutPanelPassword);
      this.groupBoxOptions.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxOptions.Location = new System.Drawing.Point(3, 3);
      this.groupBoxOptions.Name = "groupBoxOptions";
      this.groupBoxOptions.Size = new System.Drawing.Size(145, 136);
      this.groupBoxOptions.TabIndex = 0;
      this.groupBoxOptions.TabStop = false;
      this.groupBoxOptions.Text = "Options";
      // 
      // tableLayoutPanelPassword
      // 
      this.tableLayoutPanelPassword.AutoSize = true;
      this.tableLayoutPanelPassword.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelPassword.ColumnCount = 1;
      this.tableLayoutPanelPassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelPassword.Controls.Add(this.checkBoxOptionsAutomaticPlayback, 0, 0);
      this.tableLayoutPanelPassword.Controls.Add(this.checkBoxOptionsClientSideRecording, 0, 1);
      this.tableLayoutPanelPassword.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelPassword.Location = new System.Drawing.Point(3, 18);
      this.tableLayoutPanelPassword.Name = "tableLayoutPanelPassword";
      this.tableLayoutPanelPassword.RowCount = 2;
      this.tableLayoutPanelPassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelPassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelPassword.Size = new System.Drawing.Size(139, 115);
      this.tableLayoutPanelPassword.TabIndex = 5;
      // 
      // checkBoxOptionsAutomaticPlayback
      // 
      this.checkBoxOptionsAutomaticPlayback.AutoSize = true;
      this.checkBoxOptionsAutomaticPlayback.Location = new System.Drawing.Point(3, 3);
      this.checkBoxOptionsAutomaticPlayback.Name = "checkBoxOptionsAutomaticPlayback";
      this.checkBoxOptionsAutomaticPlayback.Size = new System.Drawing.Size(126, 17);
      this.checkBoxOptionsAutomaticPlayback.TabIndex = 0;
      this.checkBoxOptionsAutomaticPlayback.Text = "Automatic playback";
      this.checkBoxOptionsAutomaticPlayback.UseVisualStyleBackColor = true;
      // 
      // checkBoxOptionsClientSideRecording
      // 
      this.checkBoxOptionsClientSideRecording.AutoSize = true;
      this.checkBoxOptionsClientSideRecording.Location = new System.Drawing.Point(3, 26);
      this.checkBoxOptionsClientSideRecording.Name = "checkBoxOptionsClientSideRecording";
      this.checkBoxOptionsClientSideRecording.Size = new System.Drawing.Size(133, 17);
      this.checkBoxOptionsClientSideRecording.TabIndex = 1;
      this.checkBoxOptionsClientSideRecording.Text = "Client side recording";
      this.checkBoxOptionsClientSideRecording.UseVisualStyleBackColor = true;
      // 
      // groupBoxAdditionalEditField
      // 
      this.groupBoxAdditionalEditField.AutoSize = true;
      this.groupBoxAdditionalEditField.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel1.SetColumnSpan(this.groupBoxAdditionalEditField, 2);
      this.groupBoxAdditionalEditField.Controls.Add(this.tableLayoutPanelEditableFields);
      this.groupBoxAdditionalEditField.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxAdditionalEditField.Location = new System.Drawing.Point(3, 145);
      this.groupBoxAdditionalEditField.Name = "groupBoxAdditionalEditField";
      this.groupBoxAdditionalEditField.Size = new System.Drawing.Size(441, 72);
      this.groupBoxAdditionalEditField.TabIndex = 1;
      this.groupBoxAdditionalEditField.TabStop = false;
      this.groupBoxAdditionalEditField.Text = "Additional editable field";
      // 
      // tableLayoutPanelEditableFields
      // 
      this.tableLayoutPanelEditableFields.AutoSize = true;
      this.tableLayoutPanelEditableFields.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelEditableFields.ColumnCount = 2;
      this.tableLayoutPanelEditableFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelEditableFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelEditableFields.Controls.Add(this.textBoxDetail8Name, 1, 1);
      this.tableLayoutPanelEditableFields.Controls.Add(this.checkBoxEnableDetail8Editing, 0, 0);
      this.tableLayoutPanelEditableFields.Controls.Add(this.labelDetail8Name, 0, 1);
      this.tableLayoutPanelEditableFields.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelEditableFields.Location = new System.Drawing.Point(3, 18);
      this.tableLayoutPanelEditableFields.Name = "tableLayoutPanelEditableFields";
      this.tableLayoutPanelEditableFields.RowCount = 2;
      this.tableLayoutPanelEditableFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelEditableFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelEditableFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanelEditableFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanelEditableFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanelEditableFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanelEditableFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanelEditableFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanelEditableFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanelEditableFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanelEditableFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanelEditableFields.Size = new System.Drawing.Size(435, 51);
      this.tableLayoutPanelEditableFields.TabIndex = 0;
      // 
      // textBoxDetail8Name
      // 
      this.textBoxDetail8Name.Dock = System.Windows.Forms.DockStyle.Fill;
      this.textBoxDetail8Name.Location = new System.Drawing.Point(119, 26);
      this.textBoxDetail8Name.MaxLength = 30;
      this.textBoxDetail8Name.MinimumSize = new System.Drawing.Size(100, 4);
      this.textBoxDetail8Name.Name = "textBoxDetail8Name";
      this.textBoxDetail8Name.Size = new System.Drawing.Size(313, 22);
      this.textBoxDetail8Name.TabIndex = 21;
      // 
      // checkBoxEnableDetail8Editing
      // 
      this.checkBoxEnableDetail8Editing.AutoSize = true;
      this.tableLayoutPanelEditableFields.SetColumnSpan(this.checkBoxEnableDetail8Editing, 2);
      this.checkBoxEnableDetail8Editing.Dock = System.Windows.Forms.DockStyle.Fill;
      this.checkBoxEnableDetail8Editing.Location = new System.Drawing.Point(3, 3);
      this.checkBoxEnableDetail8Editing.Name = "checkBoxEnableDetail8Editing";
      this.checkBoxEnableDetail8Editing.Size = new System.Drawing.Size(429, 17);
      this.checkBoxEnableDetail8Editing.TabIndex = 10;
      this.checkBoxEnableDetail8Editing.Text = "Enable";
      this.checkBoxEnableDetail8Editing.UseVisualStyleBackColor = true;
      this.checkBoxEnableDetail8Editing.CheckedChanged += new System.EventHandler(this.checkBoxEnableDetail8Editing_CheckedChanged);
      // 
      // labelDetail8Name
      // 
      this.labelDetail8Name.AutoSize = true;
      this.labelDetail8Name.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelDetail8Name.Location = new System.Drawing.Point(3, 23);
      this.labelDetail8Name.Name = "labelDetail8Name";
      this.labelDetail8Name.Size = new System.Drawing.Size(110, 28);
      this.labelDetail8Name.TabIndex = 22;
      this.labelDetail8Name.Text = "User provided name";
      this.labelDetail8Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ConfigForm
      // 
      this.AcceptButton = this.buttonOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(471, 299);
      this.Controls.Add(this.tableLayoutPanelDialog);
      this.Name = "ConfigForm";
      this.Text = "ConfigForm";
      this.tableLayoutPanelDialog.ResumeLayout(false);
      this.tableLayoutPanelDialog.PerformLayout();
      this.tableLayoutPanelOkCancel.ResumeLayout(false);
      this.tableLayoutPanelOkCancel.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.groupBoxLocalPartyFilterSources.ResumeLayout(false);
      this.groupBoxLocalPartyFilterSources.PerformLayout();
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      this.groupBoxOptions.ResumeLayout(false);
      this.groupBoxOptions.PerformLayout();
      this.tableLayoutPanelPassword.ResumeLayout(false);
      this.tableLayoutPanelPassword.PerformLayout();
      this.groupBoxAdditionalEditField.ResumeLayout(false);
      this.groupBoxAdditionalEditField.PerformLayout();
      this.tableLayoutPanelEditableFields.ResumeLayout(false);
      this.tableLayoutPanelEditableFields.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
    private ThemedGroupBox groupBoxOptions;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPassword;
    private ThemedGroupBox groupBoxAdditionalEditField;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOkCancel;
    private ThemedButton buttonCancel;
    private ThemedButton buttonOk;
    private ThemedCheckBox checkBoxOptionsAutomaticPlayback;
    private ThemedCheckBox checkBoxOptionsClientSideRecording;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelEditableFields;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private ThemedGroupBox groupBoxLocalPartyFilterSources;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    /// <summary>
    /// Current line checkbox, tied to ext3; the three boxes below map to ext2, ext1 and ext0.
    /// </summary>
    private ThemedCheckBox checkBoxLocalFilterSourceLastLine;
    private ThemedCheckBox checkBoxLocalFilterSourceFirstLine;
    private ThemedCheckBox checkBoxLocalFilterSourceLastCallExtension;
    private ThemedCheckBox checkBoxLocalFilterSourceFirstCallExtension;
    private ThemedCheckBox checkBoxLocalFilterSourceCallingCalledParty;
    private ThemedCheckBox checkBoxEnableDetail8Editing;
    private System.Windows.Forms.TextBox textBoxDetail8Name;
    private System.Windows.Forms.Label labelDetail8Name;
    #pragma warning restore 1591
    #endregion

  }
}
