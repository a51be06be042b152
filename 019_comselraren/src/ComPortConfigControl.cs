/*
 * Edits a list of serial port configurations loaded from the persistence object's ComPortSettings.
 * The editors in the upper group hold one port's parameters, and Add, Change and Remove move those
 * values into and out of the sorted list box, whose items are ComPortModel objects. The model
 * field keeps the last loaded or saved configuration. Modified rebuilds a model from the list box
 * and compares it with that field, and every list edit calls it again to enable or disable Apply
 * and Discard. Apply stores the list through Save, and Discard refills the list from the field.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace com.selraren
{
  public class ComPortConfigControl : ConfigControlBase, ILocalizableComponent
  {
    #region Fields

    private L.AutoUpdater localizationUpdater;
    /// <summary>
    /// Baseline for Modified and Discard; replaced only in the constructor and in Save, so list
    /// edits never touch it until Apply.
    /// </summary>
    private ComPortConfigModel model;

    #endregion

    #region Ctors and Dtor

    public ComPortConfigControl(
      Form parent,
      HelpBrowser helpBrowser,
      IConfigPersistence persistence,
      IRecordingServiceControl recordingServiceControl,
      IRemoteFileAccess remoteFileAccess,
      ServerVersionModel serverVersion,
      LoginModel loginModel)
      : base(parent, helpBrowser, persistence, recordingServiceControl, remoteFileAccess, serverVersion, loginModel)
    {
      InitializeComponent();

      // The list box shows each ComPortModel by its ConfigString property, and with Sorted set it
      // also orders the items by that text.
      this.listBoxComPorts.DisplayMember = "ConfigString";

      this.localizationUpdater = new L.AutoUpdater(this);

      // apply model
      this.model = this.persistence.ComPortSettings;
      // The model is applied before SetDefaultValues so that the uniqueness check for the Add
      // button already sees the loaded port names.
      ApplyModelToControls(model);

      SetDefaultValues();
      SetApplyDiscardButtonState();
    }

    #endregion

    #region ILocalizableComponent Members

    /// <summary>
    /// Resets the caption of the control, its group boxes, labels and buttons from the English
    /// texts passed to L.SOf.
    /// </summary>
    public void LocalizeComponent()
    {
      this.Text = L.SOf("COM Port Settings");
      this.groupBoxParameters.Text = L.SOf("Serial port parameters");
      this.groupBoxConfiguredPorts.Text = L.SOf("Configured ports");
      this.labelPortName.Text = L.SOf("Port name");
      this.labelBaudRate.Text = L.SOf("Baud rate");
      this.labelDataBits.Text = L.SOf("Data bits");
      this.labelParity.Text = L.SOf("Parity");
      this.labelStopBits.Text = L.SOf("Stop bits");
      this.buttonAdd.Text = L.SOf("Add");
      this.buttonChange.Text = L.SOf("Change");
      this.buttonRemove.Text = L.SOf("Remove");
      this.buttonApply.Text = L.SOf("Apply");
      this.buttonDiscard.Text = L.SOf("Discard");
    }

    #endregion

    #region ConfigControlBase Members

    /// <summary>
    /// Computed on every call by rebuilding a model from the list box, so it reflects unsaved
    /// edits; with no stored model it reports false.
    /// </summary>
    public override bool Modified
    {
      get
      {
        if (this.model != null)
        {
          ComPortConfigModel configModel = ReadModelFromControls();
          if (configModel != null)
          {
            return !configModel.Equals(this.model);
          }
        }
        return false;
      }
    }

    /// <summary>
    /// The persisted value becomes the same instance kept as the new baseline, so Modified is false
    /// right after this until the list changes again.
    /// </summary>
    public override void Save()
    {
      this.model = ReadModelFromControls();
      this.persistence.ComPortSettings = this.model;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Clears first so that repeated calls, as from Discard, do not duplicate entries; the list
    /// then holds the model's own ComPortModel objects.
    /// </summary>
    private void ApplyModelToControls(ComPortConfigModel model)
    {
      this.listBoxComPorts.Items.Clear();
      foreach (ComPortConfigModel.ComPortModel item in model.ComPorts)
      {
        this.listBoxComPorts.Items.Add(item);
      }
    }

    /// <summary>
    /// Items that are not ComPortModel are skipped; an empty list yields a model with no ports
    /// rather than null.
    /// </summary>
    private ComPortConfigModel ReadModelFromControls()
    {
      ComPortConfigModel model = new ComPortConfigModel();
      foreach (object item in this.listBoxComPorts.Items)
      {
        ComPortConfigModel.ComPortModel comport = item as ComPortConfigModel.ComPortModel;
        if (comport != null)
        {
          model.ComPorts.Add(comport);
        }
      }
      return model;
    }

    /// <summary>
    /// After the new port is added its name is no longer unique, so Add turns off until the port
    /// name text changes.
    /// </summary>
    private void buttonAdd_Click(object sender, EventArgs e)
    {
      ComPortConfigModel.ComPortModel comPort = new ComPortConfigModel.ComPortModel(
        this.textBoxPortName.Text,
        (int)this.numericUpDownBaudRate.Value,
        (int)this.numericUpDownDataBits.Value,
        this.SelectedIndex2Parity(this.comboBoxParity.SelectedIndex),
        this.SelectedIndex2StopBits(this.comboBoxStopBits.SelectedIndex));
      this.listBoxComPorts.Items.Add(comPort);
      this.buttonRemove.Enabled = this.listBoxComPorts.SelectedItem != null ? true : false;
      this.buttonAdd.Enabled = this.IsUniqueName(this.textBoxPortName.Text);
      SetApplyDiscardButtonState();
    }

    /// <summary>
    /// Edits by replacement: the selected entry is removed and a new one built from the editors is
    /// added, and the sorted list places it by its display text.
    /// </summary>
    private void buttonChange_Click(object sender, System.EventArgs e)
    {
      this.listBoxComPorts.Items.Remove(this.listBoxComPorts.SelectedItem);
      ComPortConfigModel.ComPortModel comPort = new ComPortConfigModel.ComPortModel(
        this.textBoxPortName.Text,
        (int)this.numericUpDownBaudRate.Value,
        (int)this.numericUpDownDataBits.Value,
        this.SelectedIndex2Parity(this.comboBoxParity.SelectedIndex),
        this.SelectedIndex2StopBits(this.comboBoxStopBits.SelectedIndex));
      this.listBoxComPorts.Items.Add(comPort);
      this.buttonRemove.Enabled = this.listBoxComPorts.SelectedItem != null ? true : false;
      this.buttonAdd.Enabled = this.IsUniqueName(this.textBoxPortName.Text);
      SetApplyDiscardButtonState();
    }

    private void buttonRemove_Click(object sender, System.EventArgs e)
    {
      this.listBoxComPorts.Items.Remove(this.listBoxComPorts.SelectedItem);
      this.buttonRemove.Enabled = this.listBoxComPorts.SelectedItem != null ? true : false;
      this.buttonAdd.Enabled = this.IsUniqueName(this.textBoxPortName.Text);
      SetApplyDiscardButtonState();
    }

    /// <summary>
    /// Loading the selected port into the editors sets the port name text, which raises TextChanged
    /// and so disables Add for the name just shown.
    /// </summary>
    private void listBoxComPorts_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      ComPortConfigModel.ComPortModel comPort = this.listBoxComPorts.SelectedItem as ComPortConfigModel.ComPortModel;
      if (comPort != null)
      {
        this.textBoxPortName.Text = comPort.Name;
        // Stored baud rate and data bits must lie within the editors' ranges (600 to 115200 and 5
        // to 8), because NumericUpDown.Value throws for values outside them.
        this.numericUpDownBaudRate.Value = comPort.BaudRate;
        this.numericUpDownDataBits.Value = comPort.DataBits;
        this.comboBoxParity.SelectedIndex = Parity2SelectedIndex(comPort.Parity);
        this.comboBoxStopBits.SelectedIndex = StopBits2SelectedIndex(comPort.StopBits);
        this.buttonChange.Enabled = this.buttonRemove.Enabled = true;
      }
      else
      {
        this.buttonChange.Enabled = this.buttonRemove.Enabled = false;
      }
    }

    /// <summary>
    /// Keeps Add enabled only while the typed name is non-empty and not used by any listed port.
    /// </summary>
    private void textBoxPortName_TextChanged(object sender, System.EventArgs e)
    {
      this.buttonAdd.Enabled = IsUniqueName(this.textBoxPortName.Text);
    }

    private void buttonApply_Click(object sender, EventArgs e)
    {
      Save();
      SetApplyDiscardButtonState();
    }

    private void buttonDiscard_Click(object sender, EventArgs e)
    {
      // Only the list is restored; the parameter editors keep whatever they currently show.
      ApplyModelToControls(model);
      SetApplyDiscardButtonState();
    }

    private void SetApplyDiscardButtonState()
    {
      this.buttonApply.Enabled = this.buttonDiscard.Enabled = Modified;
    }

    /// <summary>
    /// Baud 9600, 8 data bits, parity index 0 ("None") and stop bits index 1 ("1"), which
    /// SelectedIndex2StopBits maps to _1.
    /// </summary>
    private void SetDefaultValues()
    {
      this.textBoxPortName.Text = "";
      this.numericUpDownBaudRate.Value = 9600;
      this.numericUpDownDataBits.Value = 8;
      this.comboBoxParity.SelectedIndex = 0; // None
      this.comboBoxStopBits.SelectedIndex = 1; // 1
      this.buttonRemove.Enabled = this.listBoxComPorts.SelectedItem != null ? true : false;
      this.buttonAdd.Enabled = this.IsUniqueName(this.textBoxPortName.Text);
    }

    /// <summary>
    /// Empty or null names are never unique. The comparison is an exact, case-sensitive string
    /// match, so "COM1" and "com1" count as different names.
    /// </summary>
    private bool IsUniqueName(string s)
    {
      bool uniqueName = !String.IsNullOrEmpty(s);
      foreach (object item in this.listBoxComPorts.Items)
      {
        ComPortConfigModel.ComPortModel comport = item as ComPortConfigModel.ComPortModel;
        if (comport != null && comport.Name == s)
        {
          uniqueName = false;
          break;
        }
      }
      return uniqueName;
    }

    /// <summary>
    /// port.Parity (System.IO.Ports.Parity) to indexer mapping.
    /// </summary>
    private int Parity2SelectedIndex(ComPortConfigModel.ComPortModel.ParityEnum parity)
    {
      switch (parity)
      {
        case ComPortConfigModel.ComPortModel.ParityEnum.None:
          return 0;
        case ComPortConfigModel.ComPortModel.ParityEnum.Odd:
          return 1;
        case ComPortConfigModel.ComPortModel.ParityEnum.Even:
          return 2;
        case ComPortConfigModel.ComPortModel.ParityEnum.Mark:
          return 3;
        case ComPortConfigModel.ComPortModel.ParityEnum.Space:
          return 4;
        default:
          return 0;
      }
    }

    /// <summary>
    /// Indexer to port.Parity (System.IO.Ports.Parity) mapping.
    /// </summary>
    private ComPortConfigModel.ComPortModel.ParityEnum SelectedIndex2Parity(int idx)
    {
      switch (idx)
      {
        case 0:
          return ComPortConfigModel.ComPortModel.ParityEnum.None;
        case 1:
          return ComPortConfigModel.ComPortModel.ParityEnum.Odd;
        case 2:
          return ComPortConfigModel.ComPortModel.ParityEnum.Even;
        case 3:
          return ComPortConfigModel.ComPortModel.ParityEnum.Mark;
        case 4:
          return ComPortConfigModel.ComPortModel.ParityEnum.Space;
        default:
          return ComPortConfigModel.ComPortModel.ParityEnum.None;
      }
    }

    /// <summary>
    /// port.StopBits (System.IO.Ports.StopBits) to indexer mapping.
    /// </summary>
    private int StopBits2SelectedIndex(ComPortConfigModel.ComPortModel.StopBitsEnum stopBits)
    {
      switch (stopBits)
      {
        case ComPortConfigModel.ComPortModel.StopBitsEnum._0:
          return 0;
        case ComPortConfigModel.ComPortModel.StopBitsEnum._1:
          return 1;
        case ComPortConfigModel.ComPortModel.StopBitsEnum._1_5:
          return 2;
        case ComPortConfigModel.ComPortModel.StopBitsEnum._2:
          return 3;
        default:
          return 1;
      }
    }

    /// <summary>
    /// Indexer to port.StopBits (System.IO.Ports.StopBits) mapping.
    /// </summary>
    private ComPortConfigModel.ComPortModel.StopBitsEnum SelectedIndex2StopBits(int idx)
    {
      switch (idx)
      {
        case 0:
          return ComPortConfigModel.ComPortModel.StopBitsEnum._0;
        case 1:
          return ComPortConfigModel.ComPortModel.StopBitsEnum._1;
        case 2:
          return ComPortConfigModel.ComPortModel.StopBitsEnum._1_5;
        case 3:
          return ComPortConfigModel.ComPortModel.StopBitsEnum._2;
        default:
          return ComPortConfigModel.ComPortModel.StopBitsEnum._1;
      }
    }

    #endregion

    # region Windows Form Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout as nested TableLayoutPanels: parameters on top, then the port list with
    /// its button column, then Apply and Discard. It fixes the editor ranges (data bits 5 to 8,
    /// baud 600 to 115200) and the combo box item orders that the index mapping helpers depend on.
    /// Add, Change and Remove start out disabled.
    /// </summary>
    private void InitializeComponent()
    {
      this.buttonApply = new ThemedButton();
      this.buttonDiscard = new ThemedButton();
      this.listBoxComPorts = new System.Windows.Forms.ListBox();
      this.buttonAdd = new ThemedButton();
      this.buttonChange = new ThemedButton();
      this.buttonRemove = new ThemedButton();
      this.labelPortName = new System.Windows.Forms.Label();
      this.labelBaudRate = new System.Windows.Forms.Label();
      this.labelDataBits = new System.Windows.Forms.Label();
      this.labelParity = new System.Windows.Forms.Label();
      this.labelStopBits = new System.Windows.Forms.Label();
      this.comboBoxStopBits = new ThemedComboBox();
      this.comboBoxParity = new ThemedComboBox();
      this.textBoxPortName = new System.Windows.Forms.TextBox();
      this.groupBoxParameters = new ThemedGroupBox();
      this.tableLayoutPanelParameters = new System.Windows.Forms.TableLayoutPanel();
      this.numericUpDownDataBits = new System.Windows.Forms.NumericUpDown();
      this.numericUpDownBaudRate = new com.selraren.BaudRateNumericUpDown();
      this.groupBoxConfiguredPorts = new ThemedGroupBox();
      this.tableLayoutPanelPorts = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanelApplyDiscard = new System.Windows.Forms.TableLayoutPanel();
      this.groupBoxParameters.SuspendLayout();
      this.tableLayoutPanelParameters.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDataBits)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBaudRate)).BeginInit();
      this.groupBoxConfiguredPorts.SuspendLayout();
      this.tableLayoutPanelPorts.SuspendLayout();
      this.tableLayoutPanelButtons.SuspendLayout();
      this.tableLayoutPanelDialog.SuspendLayout();
      this.tableLayoutPanelApplyDiscard.SuspendLayout();
      this.SuspendLayout();
      // 
      // buttonApply
      // 
      this.buttonApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.buttonApply.AutoSize = true;
      this.buttonApply.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonApply.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonApply.Location = new System.Drawing.Point(231, 3);
      this.buttonApply.MinimumSize = new System.Drawing.Size(90, 27);
      this.buttonApply.Name = "buttonApply";
      this.buttonApply.Size = new System.Drawing.Size(90, 27);
      this.buttonApply.TabIndex = 0;
      this.buttonApply.Text = "Apply";
      this.buttonApply.UseVisualStyleBackColor = true;
      this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
      // 
      // buttonDiscard
      // 
      this.buttonDiscard.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.buttonDiscard.AutoSize = true;
      this.buttonDiscard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonDiscard.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonDiscard.Location = new System.Drawing.Point(327, 3);
      this.buttonDiscard.MinimumSize = new System.Drawing.Size(90, 27);
      this.buttonDiscard.Name = "buttonDiscard";
      this.buttonDiscard.Size = new System.Drawing.Size(90, 27);
      this.buttonDiscard.TabIndex = 1;
      this.buttonDiscard.Text = "Discard";
      this.buttonDiscard.UseVisualStyleBackColor = true;
      this.buttonDiscard.Click += new System.EventHandler(this.buttonDiscard_Click);
      // 
      // listBoxComPorts
      // 
      this.listBoxComPorts.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listBoxComPorts.FormattingEnabled = true;
      this.listBoxComPorts.Location = new System.Drawing.Point(3, 3);
      this.listBoxComPorts.MinimumSize = new System.Drawing.Size(100, 100);
      this.listBoxComPorts.Name = "listBoxComPorts";
      this.listBoxComPorts.Size = new System.Drawing.Size(312, 100);
      this.listBoxComPorts.Sorted = true;
      this.listBoxComPorts.TabIndex = 2;
      this.listBoxComPorts.SelectedIndexChanged += new System.EventHandler(this.listBoxComPorts_SelectedIndexChanged);
      // 
      // buttonAdd
      // 
      this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonAdd.AutoSize = true;
      this.buttonAdd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonAdd.Enabled = false;
      this.buttonAdd.Location = new System.Drawing.Point(3, 3);
      this.buttonAdd.MinimumSize = new System.Drawing.Size(90, 27);
      this.buttonAdd.Name = "buttonAdd";
      this.buttonAdd.Size = new System.Drawing.Size(90, 27);
      this.buttonAdd.TabIndex = 3;
      this.buttonAdd.Text = "Add";
      this.buttonAdd.UseVisualStyleBackColor = true;
      this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
      // 
      // buttonChange
      // 
      this.buttonChange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonChange.AutoSize = true;
      this.buttonChange.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonChange.Enabled = false;
      this.buttonChange.Location = new System.Drawing.Point(3, 36);
      this.buttonChange.MinimumSize = new System.Drawing.Size(90, 27);
      this.buttonChange.Name = "buttonChange";
      this.buttonChange.Size = new System.Drawing.Size(90, 27);
      this.buttonChange.TabIndex = 4;
      this.buttonChange.Text = "Change";
      this.buttonChange.UseVisualStyleBackColor = true;
      this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
      // 
      // buttonRemove
      // 
      this.buttonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonRemove.AutoSize = true;
      this.buttonRemove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonRemove.Enabled = false;
      this.buttonRemove.Location = new System.Drawing.Point(3, 69);
      this.buttonRemove.MinimumSize = new System.Drawing.Size(90, 27);
      this.buttonRemove.Name = "buttonRemove";
      this.buttonRemove.Size = new System.Drawing.Size(90, 27);
      this.buttonRemove.TabIndex = 5;
      this.buttonRemove.Text = "Remove";
      this.buttonRemove.UseVisualStyleBackColor = true;
      this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
      // 
      // labelPortName
      // 
      this.labelPortName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelPortName.AutoSize = true;
      this.labelPortName.Location = new System.Drawing.Point(3, 6);
      this.labelPortName.Name = "labelPortName";
      this.labelPortName.Size = new System.Drawing.Size(55, 13);
      this.labelPortName.TabIndex = 6;
      this.labelPortName.Text = "Port name";
      this.labelPortName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // labelBaudRate
      // 
      this.labelBaudRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelBaudRate.AutoSize = true;
      this.labelBaudRate.Location = new System.Drawing.Point(3, 32);
      this.labelBaudRate.Name = "labelBaudRate";
      this.labelBaudRate.Size = new System.Drawing.Size(55, 13);
      this.labelBaudRate.TabIndex = 7;
      this.labelBaudRate.Text = "Baud rate";
      this.labelBaudRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // labelDataBits
      // 
      this.labelDataBits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelDataBits.AutoSize = true;
      this.labelDataBits.Location = new System.Drawing.Point(3, 58);
      this.labelDataBits.Name = "labelDataBits";
      this.labelDataBits.Size = new System.Drawing.Size(55, 13);
      this.labelDataBits.TabIndex = 8;
      this.labelDataBits.Text = "Data bits";
      this.labelDataBits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // labelParity
      // 
      this.labelParity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelParity.AutoSize = true;
      this.labelParity.Location = new System.Drawing.Point(3, 85);
      this.labelParity.Name = "labelParity";
      this.labelParity.Size = new System.Drawing.Size(55, 13);
      this.labelParity.TabIndex = 9;
      this.labelParity.Text = "Parity";
      this.labelParity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // labelStopBits
      // 
      this.labelStopBits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.labelStopBits.AutoSize = true;
      this.labelStopBits.Location = new System.Drawing.Point(3, 112);
      this.labelStopBits.Name = "labelStopBits";
      this.labelStopBits.Size = new System.Drawing.Size(55, 13);
      this.labelStopBits.TabIndex = 10;
      this.labelStopBits.Text = "Stop bits";
      this.labelStopBits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // comboBoxStopBits
      // 
      this.comboBoxStopBits.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.comboBoxStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxStopBits.FormattingEnabled = true;
      this.comboBoxStopBits.Items.AddRange(new object[] {
            "0",
            "1",
            "1.5",
            "2"});
      this.comboBoxStopBits.Location = new System.Drawing.Point(64, 108);
      this.comboBoxStopBits.Name = "comboBoxStopBits";
      this.comboBoxStopBits.Size = new System.Drawing.Size(135, 21);
      this.comboBoxStopBits.TabIndex = 13;
      // 
      // comboBoxParity
      // 
      this.comboBoxParity.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.comboBoxParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxParity.FormattingEnabled = true;
      this.comboBoxParity.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even",
            "Mark",
            "Space"});
      this.comboBoxParity.Location = new System.Drawing.Point(64, 81);
      this.comboBoxParity.Name = "comboBoxParity";
      this.comboBoxParity.Size = new System.Drawing.Size(135, 21);
      this.comboBoxParity.TabIndex = 14;
      // 
      // textBoxPortName
      // 
      this.textBoxPortName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxPortName.Location = new System.Drawing.Point(64, 3);
      this.textBoxPortName.Name = "textBoxPortName";
      this.textBoxPortName.Size = new System.Drawing.Size(347, 20);
      this.textBoxPortName.TabIndex = 15;
      this.textBoxPortName.TextChanged += new System.EventHandler(this.textBoxPortName_TextChanged);
      // 
      // groupBoxParameters
      // 
      this.groupBoxParameters.AutoSize = true;
      this.groupBoxParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.groupBoxParameters.Controls.Add(this.tableLayoutPanelParameters);
      this.groupBoxParameters.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxParameters.Location = new System.Drawing.Point(15, 15);
      this.groupBoxParameters.Name = "groupBoxParameters";
      this.groupBoxParameters.Size = new System.Drawing.Size(420, 151);
      this.groupBoxParameters.TabIndex = 16;
      this.groupBoxParameters.TabStop = false;
      this.groupBoxParameters.Text = "Serial port parameters";
      // 
      // tableLayoutPanelParameters
      // 
      this.tableLayoutPanelParameters.AutoSize = true;
      this.tableLayoutPanelParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelParameters.ColumnCount = 2;
      this.tableLayoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelParameters.Controls.Add(this.labelPortName, 0, 0);
      this.tableLayoutPanelParameters.Controls.Add(this.comboBoxStopBits, 1, 4);
      this.tableLayoutPanelParameters.Controls.Add(this.numericUpDownDataBits, 1, 2);
      this.tableLayoutPanelParameters.Controls.Add(this.comboBoxParity, 1, 3);
      this.tableLayoutPanelParameters.Controls.Add(this.labelBaudRate, 0, 1);
      this.tableLayoutPanelParameters.Controls.Add(this.numericUpDownBaudRate, 1, 1);
      this.tableLayoutPanelParameters.Controls.Add(this.labelDataBits, 0, 2);
      this.tableLayoutPanelParameters.Controls.Add(this.labelParity, 0, 3);
      this.tableLayoutPanelParameters.Controls.Add(this.labelStopBits, 0, 4);
      this.tableLayoutPanelParameters.Controls.Add(this.textBoxPortName, 1, 0);
      this.tableLayoutPanelParameters.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelParameters.Location = new System.Drawing.Point(3, 16);
      this.tableLayoutPanelParameters.Name = "tableLayoutPanelParameters";
      this.tableLayoutPanelParameters.RowCount = 5;
      this.tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelParameters.Size = new System.Drawing.Size(414, 132);
      this.tableLayoutPanelParameters.TabIndex = 18;
      // 
      // numericUpDownDataBits
      // 
      this.numericUpDownDataBits.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.numericUpDownDataBits.Location = new System.Drawing.Point(64, 55);
      this.numericUpDownDataBits.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
      this.numericUpDownDataBits.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
      this.numericUpDownDataBits.Name = "numericUpDownDataBits";
      this.numericUpDownDataBits.Size = new System.Drawing.Size(135, 20);
      this.numericUpDownDataBits.TabIndex = 17;
      this.numericUpDownDataBits.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
      // 
      // numericUpDownBaudRate
      // 
      this.numericUpDownBaudRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.numericUpDownBaudRate.Location = new System.Drawing.Point(64, 29);
      this.numericUpDownBaudRate.Maximum = new decimal(new int[] {
            115200,
            0,
            0,
            0});
      this.numericUpDownBaudRate.Minimum = new decimal(new int[] {
            600,
            0,
            0,
            0});
      this.numericUpDownBaudRate.Name = "numericUpDownBaudRate";
      this.numericUpDownBaudRate.Size = new System.Drawing.Size(135, 20);
      this.numericUpDownBaudRate.TabIndex = 16;
      this.numericUpDownBaudRate.Value = new decimal(new int[] {
            9600,
            0,
            0,
            0});
      // 
      // groupBoxConfiguredPorts
      // 
      this.groupBoxConfiguredPorts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBoxConfiguredPorts.AutoSize = true;
      this.groupBoxConfiguredPorts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.groupBoxConfiguredPorts.Controls.Add(this.tableLayoutPanelPorts);
      this.groupBoxConfiguredPorts.Location = new System.Drawing.Point(15, 172);
      this.groupBoxConfiguredPorts.Name = "groupBoxConfiguredPorts";
      this.groupBoxConfiguredPorts.Size = new System.Drawing.Size(420, 125);
      this.groupBoxConfiguredPorts.TabIndex = 17;
      this.groupBoxConfiguredPorts.TabStop = false;
      this.groupBoxConfiguredPorts.Text = "Configured ports";
      // 
      // tableLayoutPanelPorts
      // 
      this.tableLayoutPanelPorts.AutoSize = true;
      this.tableLayoutPanelPorts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelPorts.ColumnCount = 2;
      this.tableLayoutPanelPorts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelPorts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelPorts.Controls.Add(this.listBoxComPorts, 0, 0);
      this.tableLayoutPanelPorts.Controls.Add(this.tableLayoutPanelButtons, 1, 0);
      this.tableLayoutPanelPorts.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelPorts.Location = new System.Drawing.Point(3, 16);
      this.tableLayoutPanelPorts.Name = "tableLayoutPanelPorts";
      this.tableLayoutPanelPorts.RowCount = 1;
      this.tableLayoutPanelPorts.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelPorts.Size = new System.Drawing.Size(414, 106);
      this.tableLayoutPanelPorts.TabIndex = 6;
      // 
      // tableLayoutPanelButtons
      // 
      this.tableLayoutPanelButtons.AutoSize = true;
      this.tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelButtons.ColumnCount = 1;
      this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelButtons.Controls.Add(this.buttonRemove, 0, 2);
      this.tableLayoutPanelButtons.Controls.Add(this.buttonAdd, 0, 0);
      this.tableLayoutPanelButtons.Controls.Add(this.buttonChange, 0, 1);
      this.tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelButtons.Location = new System.Drawing.Point(318, 0);
      this.tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
      this.tableLayoutPanelButtons.RowCount = 3;
      this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelButtons.Size = new System.Drawing.Size(96, 106);
      this.tableLayoutPanelButtons.TabIndex = 3;
      // 
      // tableLayoutPanelDialog
      // 
      this.tableLayoutPanelDialog.AutoSize = true;
      this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelDialog.ColumnCount = 1;
      this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelApplyDiscard, 0, 2);
      this.tableLayoutPanelDialog.Controls.Add(this.groupBoxParameters, 0, 0);
      this.tableLayoutPanelDialog.Controls.Add(this.groupBoxConfiguredPorts, 0, 1);
      this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
      this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(12);
      this.tableLayoutPanelDialog.RowCount = 3;
      this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanelDialog.Size = new System.Drawing.Size(450, 351);
      this.tableLayoutPanelDialog.TabIndex = 18;
      // 
      // tableLayoutPanelApplyDiscard
      // 
      this.tableLayoutPanelApplyDiscard.AutoSize = true;
      this.tableLayoutPanelApplyDiscard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanelApplyDiscard.ColumnCount = 3;
      this.tableLayoutPanelApplyDiscard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelApplyDiscard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelApplyDiscard.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelApplyDiscard.Controls.Add(this.buttonApply, 1, 0);
      this.tableLayoutPanelApplyDiscard.Controls.Add(this.buttonDiscard, 2, 0);
      this.tableLayoutPanelApplyDiscard.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanelApplyDiscard.Location = new System.Drawing.Point(15, 303);
      this.tableLayoutPanelApplyDiscard.Name = "tableLayoutPanelApplyDiscard";
      this.tableLayoutPanelApplyDiscard.RowCount = 1;
      this.tableLayoutPanelApplyDiscard.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelApplyDiscard.Size = new System.Drawing.Size(420, 33);
      this.tableLayoutPanelApplyDiscard.TabIndex = 0;
      // 
      // ComPortConfigControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this.tableLayoutPanelDialog);
      this.MinimumSize = new System.Drawing.Size(230, 334);
      this.Name = "ComPortConfigControl";
      this.Size = new System.Drawing.Size(450, 351);
      this.groupBoxParameters.ResumeLayout(false);
      this.groupBoxParameters.PerformLayout();
      this.tableLayoutPanelParameters.ResumeLayout(false);
      this.tableLayoutPanelParameters.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDataBits)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBaudRate)).EndInit();
      this.groupBoxConfiguredPorts.ResumeLayout(false);
      this.groupBoxConfiguredPorts.PerformLayout();
      this.tableLayoutPanelPorts.ResumeLayout(false);
      this.tableLayoutPanelPorts.PerformLayout();
      this.tableLayoutPanelButtons.ResumeLayout(false);
      this.tableLayoutPanelButtons.PerformLayout();
      this.tableLayoutPanelDialog.ResumeLayout(false);
      this.tableLayoutPanelDialog.PerformLayout();
      this.tableLayoutPanelApplyDiscard.ResumeLayout(false);
      this.tableLayoutPanelApplyDiscard.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion   // Windows Form Designer generated code

    #region Variables

    /// <summary>
    /// Disposed in Dispose only when it is not null.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private ThemedButton buttonApply;
    private ThemedButton buttonDiscard;
    private System.Windows.Forms.ListBox listBoxComPorts;
    private ThemedButton buttonAdd;
    private ThemedButton buttonChange;
    private ThemedButton buttonRemove;
    private System.Windows.Forms.Label labelPortName;
    private System.Windows.Forms.Label labelBaudRate;
    private System.Windows.Forms.Label labelDataBits;
    private System.Windows.Forms.Label labelParity;
    private System.Windows.Forms.Label labelStopBits;
    /// <summary>
    /// Item order is tied to StopBits2SelectedIndex and SelectedIndex2StopBits; changing one
    /// requires changing the others.
    /// </summary>
    private ThemedComboBox comboBoxStopBits;
    /// <summary>
    /// Item order is tied to Parity2SelectedIndex and SelectedIndex2Parity; changing one requires
    /// changing the others.
    /// </summary>
    private ThemedComboBox comboBoxParity;
    private System.Windows.Forms.TextBox textBoxPortName;
    private com.selraren.ThemedGroupBox groupBoxParameters;
    private com.selraren.ThemedGroupBox groupBoxConfiguredPorts;
    private System.Windows.Forms.NumericUpDown numericUpDownDataBits;
    private BaudRateNumericUpDown numericUpDownBaudRate;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelApplyDiscard;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelParameters;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPorts;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;

    #endregion
  }
}
