/*
 * Modal dialog for editing one prefilter rule held in a PrefilterRuleModel. Assigning Values or
 * calling Dialog copies the model into the controls. Pressing OK copies the controls back into the
 * same model object, and Dialog then reports whether that happened. While the dialog is open, the
 * checkbox and text handlers re-run a small set of state rules: mail enables the address box and
 * the secure-mail option, save or mail enables fax, fax clears secure mail, and mismatched keys or
 * a bad address disable OK. The storage directory and the mail recipient are picked in separate
 * sub-forms, and only their selected index is kept in the model. The server's ParamsSchema number
 * decides which of these features are shown at all.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Summary description for PreFilterRuleForm.
    /// </summary>
    public class PrefilterRuleForm : BaseForm, ILocalizableComponent
    {
        private System.ComponentModel.IContainer components;

        private ThemedGroupBox groupBoxGeneral;
        private ThemedGroupBox groupBoxAction;
        private ThemedGroupBox groupBoxISDN;
        private ThemedGroupBox groupBoxExtendedCallInformation;
        private ThemedGroupBox groupBoxTime;
        private ThemedGroupBox groupBoxMoment;
        private ThemedGroupBox groupBoxConditions;
        private ThemedButton buttonBrowseDirectory;
        private ThemedButton buttonOK;
        private ThemedButton buttonCancel;
        private Label labelName;
        private Label labelPercent;
        private Label labelOAD;
        private Label labelDAD;
        private Label labelDir;
        private Label labelExt0;
        private Label labelExt3;
        private Label labelExt6;
        private Label labelExt9;
        private Label labelExt1;
        private Label labelExt4;
        private Label labelExt7;
        private Label labelExt2;
        private Label labelExt5;
        private Label labelExt8;
        private Label labelDateFrom;
        private Label labelDateTo;
        private Label labelTimeFrom;
        private Label labelTimeTo;
        private TextBox textBoxName;
        private TextBox textBoxOAD;
        private TextBox textBoxDAD;
        private TextBox textBoxExt0;
        private TextBox textBoxExt3;
        private TextBox textBoxExt6;
        private TextBox textBoxExt9;
        private TextBox textBoxExt1;
        private TextBox textBoxExt4;
        private TextBox textBoxExt7;
        private TextBox textBoxExt2;
        private TextBox textBoxExt5;
        private TextBox textBoxExt8;
        private TextBox textBoxDirectory;
        private TextBox textBoxMailAddress; 
        private ThemedCheckBox checkBoxSave;
        private ThemedCheckBox checkBoxFax;
        private ThemedCheckBox checkBoxMail;
        private ThemedCheckBox checkBoxDADAnon;
        private ThemedCheckBox checkBoxOADAnon;
        private ThemedCheckBox checkBoxSa;
        private ThemedCheckBox checkBoxSo;
        private ThemedCheckBox checkBoxFr;
        private ThemedCheckBox checkBoxDo;
        private ThemedCheckBox checkBoxMi;
        private ThemedCheckBox checkBoxDi;
        private ThemedCheckBox checkBoxMo;
        private ThemedComboBox comboBoxDir;
        private DateTimePicker dateTimePickerDateFrom;
        private DateTimePicker dateTimePickerDateTo;
        private DateTimePicker dateTimePickerTimeFrom;
        private DateTimePicker dateTimePickerTimeTo;
        private NumericUpDown numericUpDownPercent;
        private ThemedButton buttonBrowseMailAddress;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelOkCancel;
        private TableLayoutPanel tableLayoutPanelGeneralAction;
        private TableLayoutPanel tableLayoutPanelGeneral;
        private TableLayoutPanel tableLayoutPanelAction;
        private TableLayoutPanel tableLayoutPanelConditions;
        private TableLayoutPanel tableLayoutPanelDateTime;
        private TableLayoutPanel tableLayoutPanelExtendedCallInformation;
        private TableLayoutPanel tableLayoutPanelISDN;
        private TableLayoutPanel tableLayoutPanelMoment;
        private TableLayoutPanel tableLayoutPanelTime;
        private TableLayoutPanel tableLayoutPanelWeekdays;
        private ThemedGroupBox groupBoxWeekdays;
        private ThemedCheckBox checkBoxSecureMail;
        private ThemedButton buttonClearDirectory;
        private ThemedCheckBox checkBoxEncryption;
        private TableLayoutPanel tableLayoutPanelEncryption;
        private TextBox textBoxEncryptionKey1;
        private TextBox textBoxEncryptionKey2;
        private HelpBrowser helpBrowser;


        /// <summary>
        /// The rule being edited. It must be set through Values before Dialog, because
        /// WriteValuesToControls dereferences it. On OK its properties are overwritten in place
        /// rather than replaced.
        /// </summary>
        private PrefilterRuleModel values;
        /// <summary>
        /// Result returned by Dialog. Only an OK click sets it true, and a Cancel click sets it
        /// false.
        /// </summary>
        private bool valid;
        /// <summary>
        /// Storage sub-form, created in every constructor call. Its SelectedIndex is what gets
        /// stored as DirIdx.
        /// </summary>
        private StorageManagerForm sm;
        /// <summary>
        /// Mail address sub-form. It exists only when ParamsSchema is 12 or more. When it is null,
        /// the address is typed directly into textBoxMailAddress, and every use below checks for
        /// null first.
        /// </summary>
        private EmailAddressManagerForm em;
        private L.AutoUpdater localizationUpdater;

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxGeneral = new com.selraren.ThemedGroupBox();
            this.tableLayoutPanelGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.labelPercent = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.numericUpDownPercent = new System.Windows.Forms.NumericUpDown();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxMailAddress = new System.Windows.Forms.TextBox();
            this.groupBoxISDN = new com.selraren.ThemedGroupBox();
            this.tableLayoutPanelISDN = new System.Windows.Forms.TableLayoutPanel();
            this.labelOAD = new System.Windows.Forms.Label();
            this.checkBoxDADAnon = new com.selraren.ThemedCheckBox();
            this.comboBoxDir = new com.selraren.ThemedComboBox();
            this.checkBoxOADAnon = new com.selraren.ThemedCheckBox();
            this.labelDir = new System.Windows.Forms.Label();
            this.labelDAD = new System.Windows.Forms.Label();
            this.textBoxOAD = new System.Windows.Forms.TextBox();
            this.textBoxDAD = new System.Windows.Forms.TextBox();
            this.groupBoxMoment = new com.selraren.ThemedGroupBox();
            this.tableLayoutPanelMoment = new System.Windows.Forms.TableLayoutPanel();
            this.labelDateFrom = new System.Windows.Forms.Label();
            this.dateTimePickerDateFrom = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerDateTo = new System.Windows.Forms.DateTimePicker();
            this.labelDateTo = new System.Windows.Forms.Label();
            this.checkBoxMo = new com.selraren.ThemedCheckBox();
            this.checkBoxDi = new com.selraren.ThemedCheckBox();
            this.checkBoxMi = new com.selraren.ThemedCheckBox();
            this.checkBoxDo = new com.selraren.ThemedCheckBox();
            this.checkBoxFr = new com.selraren.ThemedCheckBox();
            this.checkBoxSo = new com.selraren.ThemedCheckBox();
            this.checkBoxSa = new com.selraren.ThemedCheckBox();
            this.buttonOK = new com.selraren.ThemedButton();
            this.buttonCancel = new com.selraren.ThemedButton();
            this.groupBoxTime = new com.selraren.ThemedGroupBox();
            this.tableLayoutPanelTime = new System.Windows.Forms.TableLayoutPanel();
            this.labelTimeFrom = new System.Windows.Forms.Label();
            this.dateTimePickerTimeTo = new System.Windows.Forms.DateTimePicker();
            this.labelTimeTo = new System.Windows.Forms.Label();
            this.dateTimePickerTimeFrom = new System.Windows.Forms.DateTimePicker();
            this.groupBoxExtendedCallInformation = new com.selraren.ThemedGroupBox();
            this.tableLayoutPanelExtendedCallInformation = new System.Windows.Forms.TableLayoutPanel();
            this.labelExt0 = new System.Windows.Forms.Label();
            this.textBoxExt8 = new System.Windows.Forms.TextBox();
            this.labelExt3 = new System.Windows.Forms.Label();
            this.textBoxExt5 = new System.Windows.Forms.TextBox();
            this.labelExt8 = new System.Windows.Forms.Label();
            this.textBoxExt2 = new System.Windows.Forms.TextBox();
            this.labelExt6 = new System.Windows.Forms.Label();
            this.labelExt9 = new System.Windows.Forms.Label();
            this.labelExt5 = new System.Windows.Forms.Label();
            this.textBoxExt0 = new System.Windows.Forms.TextBox();
            this.textBoxExt3 = new System.Windows.Forms.TextBox();
            this.labelExt2 = new System.Windows.Forms.Label();
            this.textBoxExt6 = new System.Windows.Forms.TextBox();
            this.textBoxExt7 = new System.Windows.Forms.TextBox();
            this.textBoxExt9 = new System.Windows.Forms.TextBox();
            this.textBoxExt4 = new System.Windows.Forms.TextBox();
            this.labelExt7 = new System.Windows.Forms.Label();
            this.textBoxExt1 = new System.Windows.Forms.TextBox();
            this.labelExt1 = new System.Windows.Forms.Label();
            this.labelExt4 = new System.Windows.Forms.Label();
            this.groupBoxAction = new com.selraren.ThemedGroupBox();
            this.tableLayoutPanelAction = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxSave = new com.selraren.ThemedCheckBox();
            this.checkBoxFax = new com.selraren.ThemedCheckBox();
            this.checkBoxMail = new com.selraren.ThemedCheckBox();
            this.textBoxDirectory = new System.Windows.Forms.TextBox();
            this.buttonBrowseMailAddress = new com.selraren.ThemedButton();
            this.buttonBrowseDirectory = new com.selraren.ThemedButton();
            this.buttonClearDirectory = new com.selraren.ThemedButton();
            this.checkBoxSecureMail = new com.selraren.ThemedCheckBox();
            this.groupBoxConditions = new com.selraren.ThemedGroupBox();
            this.tableLayoutPanelConditions = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelDateTime = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxWeekdays = new com.selraren.ThemedGroupBox();
            this.tableLayoutPanelWeekdays = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelGeneralAction = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelOkCancel = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxEncryption = new com.selraren.ThemedCheckBox();
            this.tableLayoutPanelEncryption = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxEncryptionKey1 = new System.Windows.Forms.TextBox();
            this.textBoxEncryptionKey2 = new System.Windows.Forms.TextBox();
            this.groupBoxGeneral.SuspendLayout();
            this.tableLayoutPanelGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPercent)).BeginInit();
            this.groupBoxISDN.SuspendLayout();
            this.tableLayoutPanelISDN.SuspendLayout();
            this.groupBoxMoment.SuspendLayout();
            this.tableLayoutPanelMoment.SuspendLayout();
            this.groupBoxTime.SuspendLayout();
            this.tableLayoutPanelTime.SuspendLayout();
            this.groupBoxExtendedCallInformation.SuspendLayout();
            this.tableLayoutPanelExtendedCallInformation.SuspendLayout();
            this.groupBoxAction.SuspendLayout();
            this.tableLayoutPanelAction.SuspendLayout();
            this.groupBoxConditions.SuspendLayout();
            this.tableLayoutPanelConditions.SuspendLayout();
            this.tableLayoutPanelDateTime.SuspendLayout();
            this.groupBoxWeekdays.SuspendLayout();
            this.tableLayoutPanelWeekdays.SuspendLayout();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelGeneralAction.SuspendLayout();
            this.tableLayoutPanelOkCancel.SuspendLayout();
            this.tableLayoutPanelEncryption.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxGeneral
            // 
            this.groupBoxGeneral.AutoSize = true;
            this.groupBoxGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxGeneral.Controls.Add(this.tableLayoutPanelGeneral);
            this.groupBoxGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxGeneral.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.groupBoxGeneral.Location = new System.Drawing.Point(3, 3);
            this.groupBoxGeneral.Name = "groupBoxGeneral";
            this.groupBoxGeneral.Size = new System.Drawing.Size(391, 161);
            this.groupBoxGeneral.TabIndex = 0;
            this.groupBoxGeneral.TabStop = false;
            this.groupBoxGeneral.Text = "Allgemeine Eigenschaften";
            // 
            // tableLayoutPanelGeneral
            // 
            this.tableLayoutPanelGeneral.AutoSize = true;
            this.tableLayoutPanelGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelGeneral.ColumnCount = 2;
            this.tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelGeneral.Controls.Add(this.labelPercent, 0, 1);
            this.tableLayoutPanelGeneral.Controls.Add(this.textBoxName, 1, 0);
            this.tableLayoutPanelGeneral.Controls.Add(this.numericUpDownPercent, 1, 1);
            this.tableLayoutPanelGeneral.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelGeneral.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelGeneral.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelGeneral.Name = "tableLayoutPanelGeneral";
            this.tableLayoutPanelGeneral.RowCount = 3;
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGeneral.Size = new System.Drawing.Size(385, 140);
            this.tableLayoutPanelGeneral.TabIndex = 0;
            // 
            // labelPercent
            // 
            this.labelPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPercent.AutoSize = true;
            this.labelPercent.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelPercent.Location = new System.Drawing.Point(3, 35);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(130, 13);
            this.labelPercent.TabIndex = 3;
            this.labelPercent.Text = "Wahrscheinlichkeit in %";
            this.labelPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxName
            // 
            this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxName.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxName.Location = new System.Drawing.Point(139, 3);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(243, 22);
            this.textBoxName.TabIndex = 0;
            this.textBoxName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // numericUpDownPercent
            // 
            this.numericUpDownPercent.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericUpDownPercent.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.numericUpDownPercent.Location = new System.Drawing.Point(139, 31);
            this.numericUpDownPercent.Name = "numericUpDownPercent";
            this.numericUpDownPercent.Size = new System.Drawing.Size(139, 22);
            this.numericUpDownPercent.TabIndex = 1;
            this.numericUpDownPercent.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // labelName
            // 
            this.labelName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelName.AutoSize = true;
            this.labelName.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelName.Location = new System.Drawing.Point(3, 7);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(130, 13);
            this.labelName.TabIndex = 2;
            this.labelName.Text = "Name";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxMailAddress
            // 
            this.textBoxMailAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelAction.SetColumnSpan(this.textBoxMailAddress, 2);
            this.textBoxMailAddress.Enabled = false;
            this.textBoxMailAddress.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxMailAddress.Location = new System.Drawing.Point(104, 89);
            this.textBoxMailAddress.Name = "textBoxMailAddress";
            this.textBoxMailAddress.ReadOnly = true;
            this.textBoxMailAddress.Size = new System.Drawing.Size(245, 22);
            this.textBoxMailAddress.TabIndex = 8;
            this.textBoxMailAddress.TextChanged += new System.EventHandler(this.textBoxMailAddress_TextChanged);
            // 
            // groupBoxISDN
            // 
            this.groupBoxISDN.AutoSize = true;
            this.groupBoxISDN.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxISDN.Controls.Add(this.tableLayoutPanelISDN);
            this.groupBoxISDN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxISDN.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.groupBoxISDN.Location = new System.Drawing.Point(3, 3);
            this.groupBoxISDN.Name = "groupBoxISDN";
            this.groupBoxISDN.Size = new System.Drawing.Size(776, 108);
            this.groupBoxISDN.TabIndex = 0;
            this.groupBoxISDN.TabStop = false;
            this.groupBoxISDN.Text = "Rufeigenschaften";
            // 
            // tableLayoutPanelISDN
            // 
            this.tableLayoutPanelISDN.AutoSize = true;
            this.tableLayoutPanelISDN.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelISDN.ColumnCount = 3;
            this.tableLayoutPanelISDN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelISDN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelISDN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelISDN.Controls.Add(this.labelOAD, 0, 0);
            this.tableLayoutPanelISDN.Controls.Add(this.checkBoxDADAnon, 2, 1);
            this.tableLayoutPanelISDN.Controls.Add(this.comboBoxDir, 1, 2);
            this.tableLayoutPanelISDN.Controls.Add(this.checkBoxOADAnon, 2, 0);
            this.tableLayoutPanelISDN.Controls.Add(this.labelDir, 0, 2);
            this.tableLayoutPanelISDN.Controls.Add(this.labelDAD, 0, 1);
            this.tableLayoutPanelISDN.Controls.Add(this.textBoxOAD, 1, 0);
            this.tableLayoutPanelISDN.Controls.Add(this.textBoxDAD, 1, 1);
            this.tableLayoutPanelISDN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelISDN.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelISDN.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelISDN.Name = "tableLayoutPanelISDN";
            this.tableLayoutPanelISDN.RowCount = 3;
            this.tableLayoutPanelISDN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelISDN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelISDN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelISDN.Size = new System.Drawing.Size(770, 87);
            this.tableLayoutPanelISDN.TabIndex = 0;
            // 
            // labelOAD
            // 
            this.labelOAD.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelOAD.Location = new System.Drawing.Point(3, 0);
            this.labelOAD.Name = "labelOAD";
            this.labelOAD.Size = new System.Drawing.Size(114, 24);
            this.labelOAD.TabIndex = 5;
            this.labelOAD.Text = "Absender-Nummer";
            this.labelOAD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxDADAnon
            // 
            this.checkBoxDADAnon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxDADAnon.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.checkBoxDADAnon.Image = null;
            this.checkBoxDADAnon.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxDADAnon.Location = new System.Drawing.Point(566, 33);
            this.checkBoxDADAnon.Name = "checkBoxDADAnon";
            this.checkBoxDADAnon.Size = new System.Drawing.Size(201, 24);
            this.checkBoxDADAnon.TabIndex = 3;
            this.checkBoxDADAnon.Text = "unterdrückte Nummern erlaubt";
            // 
            // comboBoxDir
            // 
            this.comboBoxDir.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboBoxDir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDir.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.comboBoxDir.Location = new System.Drawing.Point(123, 63);
            this.comboBoxDir.Name = "comboBoxDir";
            this.comboBoxDir.Size = new System.Drawing.Size(196, 21);
            this.comboBoxDir.TabIndex = 4;
            // 
            // checkBoxOADAnon
            // 
            this.checkBoxOADAnon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxOADAnon.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.checkBoxOADAnon.Image = null;
            this.checkBoxOADAnon.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxOADAnon.Location = new System.Drawing.Point(566, 3);
            this.checkBoxOADAnon.Name = "checkBoxOADAnon";
            this.checkBoxOADAnon.Size = new System.Drawing.Size(201, 24);
            this.checkBoxOADAnon.TabIndex = 1;
            this.checkBoxOADAnon.Text = "unterdrückte Nummern erlaubt";
            // 
            // labelDir
            // 
            this.labelDir.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelDir.Location = new System.Drawing.Point(3, 60);
            this.labelDir.Name = "labelDir";
            this.labelDir.Size = new System.Drawing.Size(111, 24);
            this.labelDir.TabIndex = 7;
            this.labelDir.Text = "Rufrichtung";
            this.labelDir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelDAD
            // 
            this.labelDAD.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelDAD.Location = new System.Drawing.Point(3, 30);
            this.labelDAD.Name = "labelDAD";
            this.labelDAD.Size = new System.Drawing.Size(111, 24);
            this.labelDAD.TabIndex = 6;
            this.labelDAD.Text = "Zielrufnummer";
            this.labelDAD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxOAD
            // 
            this.textBoxOAD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxOAD.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxOAD.Location = new System.Drawing.Point(123, 4);
            this.textBoxOAD.Name = "textBoxOAD";
            this.textBoxOAD.Size = new System.Drawing.Size(437, 22);
            this.textBoxOAD.TabIndex = 0;
            this.textBoxOAD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textBoxDAD
            // 
            this.textBoxDAD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDAD.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxDAD.Location = new System.Drawing.Point(123, 34);
            this.textBoxDAD.Name = "textBoxDAD";
            this.textBoxDAD.Size = new System.Drawing.Size(437, 22);
            this.textBoxDAD.TabIndex = 2;
            this.textBoxDAD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // groupBoxMoment
            // 
            this.groupBoxMoment.AutoSize = true;
            this.groupBoxMoment.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxMoment.Controls.Add(this.tableLayoutPanelMoment);
            this.groupBoxMoment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxMoment.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.groupBoxMoment.Location = new System.Drawing.Point(3, 3);
            this.groupBoxMoment.Name = "groupBoxMoment";
            this.groupBoxMoment.Size = new System.Drawing.Size(254, 77);
            this.groupBoxMoment.TabIndex = 0;
            this.groupBoxMoment.TabStop = false;
            this.groupBoxMoment.Text = "Zeitraum";
            // 
            // tableLayoutPanelMoment
            // 
            this.tableLayoutPanelMoment.AutoSize = true;
            this.tableLayoutPanelMoment.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMoment.ColumnCount = 2;
            this.tableLayoutPanelMoment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMoment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMoment.Controls.Add(this.labelDateFrom, 0, 0);
            this.tableLayoutPanelMoment.Controls.Add(this.dateTimePickerDateFrom, 1, 0);
            this.tableLayoutPanelMoment.Controls.Add(this.dateTimePickerDateTo, 1, 1);
            this.tableLayoutPanelMoment.Controls.Add(this.labelDateTo, 0, 1);
            this.tableLayoutPanelMoment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMoment.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelMoment.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelMoment.Name = "tableLayoutPanelMoment";
            this.tableLayoutPanelMoment.RowCount = 3;
            this.tableLayoutPanelMoment.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMoment.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMoment.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMoment.Size = new System.Drawing.Size(248, 56);
            this.tableLayoutPanelMoment.TabIndex = 0;
            // 
            // labelDateFrom
            // 
            this.labelDateFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDateFrom.AutoSize = true;
            this.labelDateFrom.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelDateFrom.Location = new System.Drawing.Point(3, 7);
            this.labelDateFrom.Name = "labelDateFrom";
            this.labelDateFrom.Size = new System.Drawing.Size(140, 13);
            this.labelDateFrom.TabIndex = 2;
            this.labelDateFrom.Text = "von";
            this.labelDateFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dateTimePickerDateFrom
            // 
            this.dateTimePickerDateFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerDateFrom.Checked = false;
            this.dateTimePickerDateFrom.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.dateTimePickerDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDateFrom.Location = new System.Drawing.Point(149, 3);
            this.dateTimePickerDateFrom.Name = "dateTimePickerDateFrom";
            this.dateTimePickerDateFrom.ShowCheckBox = true;
            this.dateTimePickerDateFrom.Size = new System.Drawing.Size(96, 22);
            this.dateTimePickerDateFrom.TabIndex = 0;
            this.dateTimePickerDateFrom.ValueChanged += new System.EventHandler(this.dateTimePickerDateFrom_ValueChanged);
            // 
            // dateTimePickerDateTo
            // 
            this.dateTimePickerDateTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerDateTo.Checked = false;
            this.dateTimePickerDateTo.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.dateTimePickerDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDateTo.Location = new System.Drawing.Point(149, 31);
            this.dateTimePickerDateTo.Name = "dateTimePickerDateTo";
            this.dateTimePickerDateTo.ShowCheckBox = true;
            this.dateTimePickerDateTo.Size = new System.Drawing.Size(96, 22);
            this.dateTimePickerDateTo.TabIndex = 1;
            // 
            // labelDateTo
            // 
            this.labelDateTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDateTo.AutoSize = true;
            this.labelDateTo.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelDateTo.Location = new System.Drawing.Point(3, 35);
            this.labelDateTo.Name = "labelDateTo";
            this.labelDateTo.Size = new System.Drawing.Size(140, 13);
            this.labelDateTo.TabIndex = 3;
            this.labelDateTo.Text = "bis";
            this.labelDateTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxMo
            // 
            this.checkBoxMo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.checkBoxMo.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxMo.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkBoxMo.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.checkBoxMo.Image = null;
            this.checkBoxMo.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxMo.Location = new System.Drawing.Point(2, 0);
            this.checkBoxMo.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxMo.Name = "checkBoxMo";
            this.checkBoxMo.Size = new System.Drawing.Size(30, 37);
            this.checkBoxMo.TabIndex = 0;
            this.checkBoxMo.Text = "Mo";
            this.checkBoxMo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkBoxMo.UseVisualStyleBackColor = false;
            // 
            // checkBoxDi
            // 
            this.checkBoxDi.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.checkBoxDi.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxDi.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkBoxDi.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.checkBoxDi.Image = null;
            this.checkBoxDi.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxDi.Location = new System.Drawing.Point(37, 0);
            this.checkBoxDi.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxDi.Name = "checkBoxDi";
            this.checkBoxDi.Size = new System.Drawing.Size(30, 37);
            this.checkBoxDi.TabIndex = 1;
            this.checkBoxDi.Text = "Di";
            this.checkBoxDi.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkBoxDi.UseVisualStyleBackColor = false;
            // 
            // checkBoxMi
            // 
            this.checkBoxMi.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.checkBoxMi.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxMi.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkBoxMi.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.checkBoxMi.Image = null;
            this.checkBoxMi.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxMi.Location = new System.Drawing.Point(72, 0);
            this.checkBoxMi.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxMi.Name = "checkBoxMi";
            this.checkBoxMi.Size = new System.Drawing.Size(30, 37);
            this.checkBoxMi.TabIndex = 2;
            this.checkBoxMi.Text = "Mi";
            this.checkBoxMi.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkBoxMi.UseVisualStyleBackColor = false;
            // 
            // checkBoxDo
            // 
            this.checkBoxDo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.checkBoxDo.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxDo.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkBoxDo.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.checkBoxDo.Image = null;
            this.checkBoxDo.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxDo.Location = new System.Drawing.Point(107, 0);
            this.checkBoxDo.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxDo.Name = "checkBoxDo";
            this.checkBoxDo.Size = new System.Drawing.Size(30, 37);
            this.checkBoxDo.TabIndex = 3;
            this.checkBoxDo.Text = "Do";
            this.checkBoxDo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkBoxDo.UseVisualStyleBackColor = false;
            // 
            // checkBoxFr
            // 
            this.checkBoxFr.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.checkBoxFr.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxFr.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkBoxFr.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.checkBoxFr.Image = null;
            this.checkBoxFr.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxFr.Location = new System.Drawing.Point(142, 0);
            this.checkBoxFr.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxFr.Name = "checkBoxFr";
            this.checkBoxFr.Size = new System.Drawing.Size(30, 37);
            this.checkBoxFr.TabIndex = 4;
            this.checkBoxFr.Text = "Fr";
            this.checkBoxFr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkBoxFr.UseVisualStyleBackColor = false;
            // 
            // checkBoxSo
            // 
            this.checkBoxSo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.checkBoxSo.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxSo.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkBoxSo.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.checkBoxSo.Image = null;
            this.checkBoxSo.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxSo.Location = new System.Drawing.Point(214, 0);
            this.checkBoxSo.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxSo.Name = "checkBoxSo";
            this.checkBoxSo.Size = new System.Drawing.Size(30, 37);
            this.checkBoxSo.TabIndex = 6;
            this.checkBoxSo.Text = "So";
            this.checkBoxSo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkBoxSo.UseVisualStyleBackColor = false;
            // 
            // checkBoxSa
            // 
            this.checkBoxSa.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.checkBoxSa.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxSa.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkBoxSa.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.checkBoxSa.Image = null;
            this.checkBoxSa.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxSa.Location = new System.Drawing.Point(177, 0);
            this.checkBoxSa.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxSa.Name = "checkBoxSa";
            this.checkBoxSa.Size = new System.Drawing.Size(30, 37);
            this.checkBoxSa.TabIndex = 5;
            this.checkBoxSa.Text = "Sa";
            this.checkBoxSa.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkBoxSa.UseVisualStyleBackColor = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.AutoSize = true;
            this.buttonOK.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOK.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.buttonOK.Image = null;
            this.buttonOK.Location = new System.Drawing.Point(599, 15);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonOK.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(90, 27);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.buttonCancel.Image = null;
            this.buttonCancel.Location = new System.Drawing.Point(695, 15);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // groupBoxTime
            // 
            this.groupBoxTime.AutoSize = true;
            this.groupBoxTime.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxTime.Controls.Add(this.tableLayoutPanelTime);
            this.groupBoxTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTime.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.groupBoxTime.Location = new System.Drawing.Point(523, 3);
            this.groupBoxTime.Name = "groupBoxTime";
            this.groupBoxTime.Size = new System.Drawing.Size(256, 77);
            this.groupBoxTime.TabIndex = 2;
            this.groupBoxTime.TabStop = false;
            this.groupBoxTime.Text = "Tageszeit";
            // 
            // tableLayoutPanelTime
            // 
            this.tableLayoutPanelTime.AutoSize = true;
            this.tableLayoutPanelTime.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTime.ColumnCount = 2;
            this.tableLayoutPanelTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTime.Controls.Add(this.labelTimeFrom, 0, 0);
            this.tableLayoutPanelTime.Controls.Add(this.dateTimePickerTimeTo, 1, 1);
            this.tableLayoutPanelTime.Controls.Add(this.labelTimeTo, 0, 1);
            this.tableLayoutPanelTime.Controls.Add(this.dateTimePickerTimeFrom, 1, 0);
            this.tableLayoutPanelTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTime.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelTime.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelTime.Name = "tableLayoutPanelTime";
            this.tableLayoutPanelTime.RowCount = 3;
            this.tableLayoutPanelTime.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTime.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTime.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTime.Size = new System.Drawing.Size(250, 56);
            this.tableLayoutPanelTime.TabIndex = 0;
            // 
            // labelTimeFrom
            // 
            this.labelTimeFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTimeFrom.AutoSize = true;
            this.labelTimeFrom.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelTimeFrom.Location = new System.Drawing.Point(3, 7);
            this.labelTimeFrom.Name = "labelTimeFrom";
            this.labelTimeFrom.Size = new System.Drawing.Size(142, 13);
            this.labelTimeFrom.TabIndex = 2;
            this.labelTimeFrom.Text = "von";
            this.labelTimeFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dateTimePickerTimeTo
            // 
            this.dateTimePickerTimeTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerTimeTo.Checked = false;
            this.dateTimePickerTimeTo.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.dateTimePickerTimeTo.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerTimeTo.Location = new System.Drawing.Point(151, 31);
            this.dateTimePickerTimeTo.Name = "dateTimePickerTimeTo";
            this.dateTimePickerTimeTo.ShowCheckBox = true;
            this.dateTimePickerTimeTo.ShowUpDown = true;
            this.dateTimePickerTimeTo.Size = new System.Drawing.Size(96, 22);
            this.dateTimePickerTimeTo.TabIndex = 1;
            // 
            // labelTimeTo
            // 
            this.labelTimeTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTimeTo.AutoSize = true;
            this.labelTimeTo.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelTimeTo.Location = new System.Drawing.Point(3, 35);
            this.labelTimeTo.Name = "labelTimeTo";
            this.labelTimeTo.Size = new System.Drawing.Size(142, 13);
            this.labelTimeTo.TabIndex = 3;
            this.labelTimeTo.Text = "bis";
            this.labelTimeTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dateTimePickerTimeFrom
            // 
            this.dateTimePickerTimeFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerTimeFrom.Checked = false;
            this.dateTimePickerTimeFrom.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.dateTimePickerTimeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerTimeFrom.Location = new System.Drawing.Point(151, 3);
            this.dateTimePickerTimeFrom.Name = "dateTimePickerTimeFrom";
            this.dateTimePickerTimeFrom.ShowCheckBox = true;
            this.dateTimePickerTimeFrom.ShowUpDown = true;
            this.dateTimePickerTimeFrom.Size = new System.Drawing.Size(96, 22);
            this.dateTimePickerTimeFrom.TabIndex = 0;
            // 
            // groupBoxExtendedCallInformation
            // 
            this.groupBoxExtendedCallInformation.AutoSize = true;
            this.groupBoxExtendedCallInformation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxExtendedCallInformation.Controls.Add(this.tableLayoutPanelExtendedCallInformation);
            this.groupBoxExtendedCallInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxExtendedCallInformation.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.groupBoxExtendedCallInformation.Location = new System.Drawing.Point(3, 117);
            this.groupBoxExtendedCallInformation.Name = "groupBoxExtendedCallInformation";
            this.groupBoxExtendedCallInformation.Size = new System.Drawing.Size(776, 133);
            this.groupBoxExtendedCallInformation.TabIndex = 1;
            this.groupBoxExtendedCallInformation.TabStop = false;
            this.groupBoxExtendedCallInformation.Text = "Erweiterte Rufinformationen";
            // 
            // tableLayoutPanelExtendedCallInformation
            // 
            this.tableLayoutPanelExtendedCallInformation.AutoSize = true;
            this.tableLayoutPanelExtendedCallInformation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelExtendedCallInformation.ColumnCount = 6;
            this.tableLayoutPanelExtendedCallInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelExtendedCallInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelExtendedCallInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelExtendedCallInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelExtendedCallInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelExtendedCallInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.labelExt0, 0, 0);
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.textBoxExt8, 5, 2);
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.labelExt3, 0, 1);
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.textBoxExt5, 5, 1);
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.labelExt8, 4, 2);
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.textBoxExt2, 5, 0);
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.labelExt6, 0, 2);
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.labelExt9, 0, 3);
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.labelExt5, 4, 1);
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.textBoxExt0, 1, 0);
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.textBoxExt3, 1, 1);
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.labelExt2, 4, 0);
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.textBoxExt6, 1, 2);
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.textBoxExt7, 3, 2);
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.textBoxExt9, 1, 3);
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.textBoxExt4, 3, 1);
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.labelExt7, 2, 2);
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.textBoxExt1, 3, 0);
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.labelExt1, 2, 0);
            this.tableLayoutPanelExtendedCallInformation.Controls.Add(this.labelExt4, 2, 1);
            this.tableLayoutPanelExtendedCallInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelExtendedCallInformation.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelExtendedCallInformation.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelExtendedCallInformation.Name = "tableLayoutPanelExtendedCallInformation";
            this.tableLayoutPanelExtendedCallInformation.RowCount = 4;
            this.tableLayoutPanelExtendedCallInformation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtendedCallInformation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtendedCallInformation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtendedCallInformation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExtendedCallInformation.Size = new System.Drawing.Size(770, 112);
            this.tableLayoutPanelExtendedCallInformation.TabIndex = 0;
            // 
            // labelExt0
            // 
            this.labelExt0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExt0.AutoSize = true;
            this.labelExt0.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelExt0.Location = new System.Drawing.Point(3, 7);
            this.labelExt0.Name = "labelExt0";
            this.labelExt0.Size = new System.Drawing.Size(46, 13);
            this.labelExt0.TabIndex = 10;
            this.labelExt0.Text = "Detail 0";
            this.labelExt0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxExt8
            // 
            this.textBoxExt8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxExt8.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxExt8.Location = new System.Drawing.Point(583, 59);
            this.textBoxExt8.Name = "textBoxExt8";
            this.textBoxExt8.Size = new System.Drawing.Size(184, 22);
            this.textBoxExt8.TabIndex = 8;
            this.textBoxExt8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // labelExt3
            // 
            this.labelExt3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExt3.AutoSize = true;
            this.labelExt3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelExt3.Location = new System.Drawing.Point(3, 35);
            this.labelExt3.Name = "labelExt3";
            this.labelExt3.Size = new System.Drawing.Size(46, 13);
            this.labelExt3.TabIndex = 13;
            this.labelExt3.Text = "Detail 3";
            this.labelExt3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxExt5
            // 
            this.textBoxExt5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxExt5.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxExt5.Location = new System.Drawing.Point(583, 31);
            this.textBoxExt5.Name = "textBoxExt5";
            this.textBoxExt5.Size = new System.Drawing.Size(184, 22);
            this.textBoxExt5.TabIndex = 5;
            this.textBoxExt5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // labelExt8
            // 
            this.labelExt8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExt8.AutoSize = true;
            this.labelExt8.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelExt8.Location = new System.Drawing.Point(531, 63);
            this.labelExt8.Margin = new System.Windows.Forms.Padding(25, 0, 3, 0);
            this.labelExt8.Name = "labelExt8";
            this.labelExt8.Size = new System.Drawing.Size(46, 13);
            this.labelExt8.TabIndex = 18;
            this.labelExt8.Text = "Detail 8";
            this.labelExt8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxExt2
            // 
            this.textBoxExt2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxExt2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxExt2.Location = new System.Drawing.Point(583, 3);
            this.textBoxExt2.Name = "textBoxExt2";
            this.textBoxExt2.Size = new System.Drawing.Size(184, 22);
            this.textBoxExt2.TabIndex = 2;
            this.textBoxExt2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // labelExt6
            // 
            this.labelExt6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExt6.AutoSize = true;
            this.labelExt6.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelExt6.Location = new System.Drawing.Point(3, 63);
            this.labelExt6.Name = "labelExt6";
            this.labelExt6.Size = new System.Drawing.Size(46, 13);
            this.labelExt6.TabIndex = 16;
            this.labelExt6.Text = "Detail 6";
            this.labelExt6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelExt9
            // 
            this.labelExt9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExt9.AutoSize = true;
            this.labelExt9.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelExt9.Location = new System.Drawing.Point(3, 91);
            this.labelExt9.Name = "labelExt9";
            this.labelExt9.Size = new System.Drawing.Size(46, 13);
            this.labelExt9.TabIndex = 19;
            this.labelExt9.Text = "Detail 9";
            this.labelExt9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelExt5
            // 
            this.labelExt5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExt5.AutoSize = true;
            this.labelExt5.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelExt5.Location = new System.Drawing.Point(531, 35);
            this.labelExt5.Margin = new System.Windows.Forms.Padding(25, 0, 3, 0);
            this.labelExt5.Name = "labelExt5";
            this.labelExt5.Size = new System.Drawing.Size(46, 13);
            this.labelExt5.TabIndex = 15;
            this.labelExt5.Text = "Detail 5";
            this.labelExt5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxExt0
            // 
            this.textBoxExt0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxExt0.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxExt0.Location = new System.Drawing.Point(55, 3);
            this.textBoxExt0.Name = "textBoxExt0";
            this.textBoxExt0.Size = new System.Drawing.Size(184, 22);
            this.textBoxExt0.TabIndex = 0;
            this.textBoxExt0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textBoxExt3
            // 
            this.textBoxExt3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxExt3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxExt3.Location = new System.Drawing.Point(55, 31);
            this.textBoxExt3.Name = "textBoxExt3";
            this.textBoxExt3.Size = new System.Drawing.Size(184, 22);
            this.textBoxExt3.TabIndex = 3;
            this.textBoxExt3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // labelExt2
            // 
            this.labelExt2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExt2.AutoSize = true;
            this.labelExt2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelExt2.Location = new System.Drawing.Point(531, 7);
            this.labelExt2.Margin = new System.Windows.Forms.Padding(25, 0, 3, 0);
            this.labelExt2.Name = "labelExt2";
            this.labelExt2.Size = new System.Drawing.Size(46, 13);
            this.labelExt2.TabIndex = 12;
            this.labelExt2.Text = "Detail 2";
            this.labelExt2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxExt6
            // 
            this.textBoxExt6.AcceptsReturn = true;
            this.textBoxExt6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxExt6.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxExt6.Location = new System.Drawing.Point(55, 59);
            this.textBoxExt6.Name = "textBoxExt6";
            this.textBoxExt6.Size = new System.Drawing.Size(184, 22);
            this.textBoxExt6.TabIndex = 6;
            this.textBoxExt6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textBoxExt7
            // 
            this.textBoxExt7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxExt7.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxExt7.Location = new System.Drawing.Point(319, 59);
            this.textBoxExt7.Name = "textBoxExt7";
            this.textBoxExt7.Size = new System.Drawing.Size(184, 22);
            this.textBoxExt7.TabIndex = 7;
            this.textBoxExt7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textBoxExt9
            // 
            this.textBoxExt9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxExt9.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxExt9.Location = new System.Drawing.Point(55, 87);
            this.textBoxExt9.Name = "textBoxExt9";
            this.textBoxExt9.Size = new System.Drawing.Size(184, 22);
            this.textBoxExt9.TabIndex = 9;
            this.textBoxExt9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textBoxExt4
            // 
            this.textBoxExt4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxExt4.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxExt4.Location = new System.Drawing.Point(319, 31);
            this.textBoxExt4.Name = "textBoxExt4";
            this.textBoxExt4.Size = new System.Drawing.Size(184, 22);
            this.textBoxExt4.TabIndex = 4;
            this.textBoxExt4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // labelExt7
            // 
            this.labelExt7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExt7.AutoSize = true;
            this.labelExt7.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelExt7.Location = new System.Drawing.Point(267, 63);
            this.labelExt7.Margin = new System.Windows.Forms.Padding(25, 0, 3, 0);
            this.labelExt7.Name = "labelExt7";
            this.labelExt7.Size = new System.Drawing.Size(46, 13);
            this.labelExt7.TabIndex = 17;
            this.labelExt7.Text = "Detail 7";
            this.labelExt7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxExt1
            // 
            this.textBoxExt1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxExt1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxExt1.Location = new System.Drawing.Point(319, 3);
            this.textBoxExt1.Name = "textBoxExt1";
            this.textBoxExt1.Size = new System.Drawing.Size(184, 22);
            this.textBoxExt1.TabIndex = 1;
            this.textBoxExt1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // labelExt1
            // 
            this.labelExt1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExt1.AutoSize = true;
            this.labelExt1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelExt1.Location = new System.Drawing.Point(267, 7);
            this.labelExt1.Margin = new System.Windows.Forms.Padding(25, 0, 3, 0);
            this.labelExt1.Name = "labelExt1";
            this.labelExt1.Size = new System.Drawing.Size(46, 13);
            this.labelExt1.TabIndex = 11;
            this.labelExt1.Text = "Detail 1";
            this.labelExt1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelExt4
            // 
            this.labelExt4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelExt4.AutoSize = true;
            this.labelExt4.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelExt4.Location = new System.Drawing.Point(267, 35);
            this.labelExt4.Margin = new System.Windows.Forms.Padding(25, 0, 3, 0);
            this.labelExt4.Name = "labelExt4";
            this.labelExt4.Size = new System.Drawing.Size(46, 13);
            this.labelExt4.TabIndex = 14;
            this.labelExt4.Text = "Detail 4";
            this.labelExt4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBoxAction
            // 
            this.groupBoxAction.AutoSize = true;
            this.groupBoxAction.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxAction.Controls.Add(this.tableLayoutPanelAction);
            this.groupBoxAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxAction.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.groupBoxAction.Location = new System.Drawing.Point(400, 3);
            this.groupBoxAction.Name = "groupBoxAction";
            this.groupBoxAction.Size = new System.Drawing.Size(391, 161);
            this.groupBoxAction.TabIndex = 1;
            this.groupBoxAction.TabStop = false;
            this.groupBoxAction.Text = "Aktion";
            // 
            // tableLayoutPanelAction
            // 
            this.tableLayoutPanelAction.AutoSize = true;
            this.tableLayoutPanelAction.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelAction.ColumnCount = 4;
            this.tableLayoutPanelAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelAction.Controls.Add(this.checkBoxSave, 0, 0);
            this.tableLayoutPanelAction.Controls.Add(this.checkBoxFax, 0, 2);
            this.tableLayoutPanelAction.Controls.Add(this.checkBoxMail, 0, 3);
            this.tableLayoutPanelAction.Controls.Add(this.textBoxDirectory, 1, 0);
            this.tableLayoutPanelAction.Controls.Add(this.textBoxMailAddress, 1, 3);
            this.tableLayoutPanelAction.Controls.Add(this.buttonBrowseMailAddress, 3, 3);
            this.tableLayoutPanelAction.Controls.Add(this.buttonBrowseDirectory, 3, 0);
            this.tableLayoutPanelAction.Controls.Add(this.buttonClearDirectory, 2, 0);
            this.tableLayoutPanelAction.Controls.Add(this.checkBoxSecureMail, 1, 4);
            this.tableLayoutPanelAction.Controls.Add(this.checkBoxEncryption, 0, 1);
            this.tableLayoutPanelAction.Controls.Add(this.tableLayoutPanelEncryption, 1, 1);
            this.tableLayoutPanelAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAction.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelAction.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelAction.Name = "tableLayoutPanelAction";
            this.tableLayoutPanelAction.RowCount = 5;
            this.tableLayoutPanelAction.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelAction.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelAction.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelAction.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelAction.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelAction.Size = new System.Drawing.Size(385, 140);
            this.tableLayoutPanelAction.TabIndex = 0;
            // 
            // checkBoxSave
            // 
            this.checkBoxSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxSave.AutoSize = true;
            this.checkBoxSave.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.checkBoxSave.Image = null;
            this.checkBoxSave.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxSave.Location = new System.Drawing.Point(3, 8);
            this.checkBoxSave.Name = "checkBoxSave";
            this.checkBoxSave.Size = new System.Drawing.Size(95, 17);
            this.checkBoxSave.TabIndex = 0;
            this.checkBoxSave.Text = "Speichern";
            this.checkBoxSave.UseVisualStyleBackColor = true;
            this.checkBoxSave.CheckedChanged += new System.EventHandler(this.checkBoxSave_CheckedChanged);
            // 
            // checkBoxFax
            // 
            this.checkBoxFax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxFax.AutoSize = true;
            this.tableLayoutPanelAction.SetColumnSpan(this.checkBoxFax, 4);
            this.checkBoxFax.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.checkBoxFax.Image = null;
            this.checkBoxFax.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxFax.Location = new System.Drawing.Point(3, 64);
            this.checkBoxFax.Name = "checkBoxFax";
            this.checkBoxFax.Size = new System.Drawing.Size(379, 17);
            this.checkBoxFax.TabIndex = 3;
            this.checkBoxFax.Text = "als Fax behandeln";
            this.checkBoxFax.UseVisualStyleBackColor = true;
            this.checkBoxFax.CheckedChanged += new System.EventHandler(this.checkBoxFax_CheckedChanged);
            // 
            // checkBoxMail
            // 
            this.checkBoxMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxMail.AutoSize = true;
            this.checkBoxMail.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.checkBoxMail.Image = null;
            this.checkBoxMail.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxMail.Location = new System.Drawing.Point(3, 92);
            this.checkBoxMail.Name = "checkBoxMail";
            this.checkBoxMail.Size = new System.Drawing.Size(95, 17);
            this.checkBoxMail.TabIndex = 4;
            this.checkBoxMail.Text = "E-Mail";
            this.checkBoxMail.UseVisualStyleBackColor = true;
            this.checkBoxMail.CheckedChanged += new System.EventHandler(this.checkBoxMail_CheckedChanged);
            // 
            // textBoxDirectory
            // 
            this.textBoxDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDirectory.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.textBoxDirectory.Location = new System.Drawing.Point(104, 5);
            this.textBoxDirectory.Name = "textBoxDirectory";
            this.textBoxDirectory.ReadOnly = true;
            this.textBoxDirectory.Size = new System.Drawing.Size(212, 22);
            this.textBoxDirectory.TabIndex = 7;
            // 
            // buttonBrowseMailAddress
            // 
            this.buttonBrowseMailAddress.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonBrowseMailAddress.AutoSize = true;
            this.buttonBrowseMailAddress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonBrowseMailAddress.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.buttonBrowseMailAddress.Image = null;
            this.buttonBrowseMailAddress.Location = new System.Drawing.Point(355, 87);
            this.buttonBrowseMailAddress.MinimumSize = new System.Drawing.Size(27, 27);
            this.buttonBrowseMailAddress.Name = "buttonBrowseMailAddress";
            this.buttonBrowseMailAddress.Size = new System.Drawing.Size(27, 27);
            this.buttonBrowseMailAddress.TabIndex = 5;
            this.buttonBrowseMailAddress.Text = "...";
            this.buttonBrowseMailAddress.UseVisualStyleBackColor = true;
            this.buttonBrowseMailAddress.Click += new System.EventHandler(this.buttonBrowseMailAddress_Click);
            // 
            // buttonBrowseDirectory
            // 
            this.buttonBrowseDirectory.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonBrowseDirectory.AutoSize = true;
            this.buttonBrowseDirectory.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonBrowseDirectory.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.buttonBrowseDirectory.Image = null;
            this.buttonBrowseDirectory.Location = new System.Drawing.Point(355, 3);
            this.buttonBrowseDirectory.MinimumSize = new System.Drawing.Size(27, 27);
            this.buttonBrowseDirectory.Name = "buttonBrowseDirectory";
            this.buttonBrowseDirectory.Size = new System.Drawing.Size(27, 27);
            this.buttonBrowseDirectory.TabIndex = 1;
            this.buttonBrowseDirectory.Text = "...";
            this.buttonBrowseDirectory.UseVisualStyleBackColor = true;
            this.buttonBrowseDirectory.Click += new System.EventHandler(this.buttonBrowseDirectory_Click);
            // 
            // buttonClearDirectory
            // 
            this.buttonClearDirectory.AutoSize = true;
            this.buttonClearDirectory.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonClearDirectory.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.buttonClearDirectory.Image = null;
            this.buttonClearDirectory.Location = new System.Drawing.Point(322, 3);
            this.buttonClearDirectory.MinimumSize = new System.Drawing.Size(27, 27);
            this.buttonClearDirectory.Name = "buttonClearDirectory";
            this.buttonClearDirectory.Size = new System.Drawing.Size(27, 27);
            this.buttonClearDirectory.TabIndex = 2;
            this.buttonClearDirectory.Text = "X";
            this.buttonClearDirectory.UseVisualStyleBackColor = true;
            this.buttonClearDirectory.Click += new System.EventHandler(this.buttonClearDirectory_Click);
            // 
            // checkBoxSecureMail
            // 
            this.checkBoxSecureMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxSecureMail.AutoSize = true;
            this.tableLayoutPanelAction.SetColumnSpan(this.checkBoxSecureMail, 3);
            this.checkBoxSecureMail.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.checkBoxSecureMail.Image = null;
            this.checkBoxSecureMail.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxSecureMail.Location = new System.Drawing.Point(104, 120);
            this.checkBoxSecureMail.Name = "checkBoxSecureMail";
            this.checkBoxSecureMail.Size = new System.Drawing.Size(278, 17);
            this.checkBoxSecureMail.TabIndex = 6;
            this.checkBoxSecureMail.Text = "keep encrypted";
            this.checkBoxSecureMail.UseVisualStyleBackColor = true;
            // 
            // groupBoxConditions
            // 
            this.groupBoxConditions.AutoSize = true;
            this.groupBoxConditions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxConditions.Controls.Add(this.tableLayoutPanelConditions);
            this.groupBoxConditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxConditions.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.groupBoxConditions.Location = new System.Drawing.Point(12, 179);
            this.groupBoxConditions.Name = "groupBoxConditions";
            this.groupBoxConditions.Size = new System.Drawing.Size(788, 357);
            this.groupBoxConditions.TabIndex = 1;
            this.groupBoxConditions.TabStop = false;
            this.groupBoxConditions.Text = "Bedingungen";
            // 
            // tableLayoutPanelConditions
            // 
            this.tableLayoutPanelConditions.AutoSize = true;
            this.tableLayoutPanelConditions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelConditions.ColumnCount = 1;
            this.tableLayoutPanelConditions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelConditions.Controls.Add(this.groupBoxISDN, 0, 0);
            this.tableLayoutPanelConditions.Controls.Add(this.groupBoxExtendedCallInformation, 0, 1);
            this.tableLayoutPanelConditions.Controls.Add(this.tableLayoutPanelDateTime, 0, 2);
            this.tableLayoutPanelConditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelConditions.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelConditions.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelConditions.Name = "tableLayoutPanelConditions";
            this.tableLayoutPanelConditions.RowCount = 3;
            this.tableLayoutPanelConditions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConditions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConditions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConditions.Size = new System.Drawing.Size(782, 336);
            this.tableLayoutPanelConditions.TabIndex = 0;
            // 
            // tableLayoutPanelDateTime
            // 
            this.tableLayoutPanelDateTime.AutoSize = true;
            this.tableLayoutPanelDateTime.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDateTime.ColumnCount = 3;
            this.tableLayoutPanelDateTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelDateTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelDateTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelDateTime.Controls.Add(this.groupBoxMoment, 0, 0);
            this.tableLayoutPanelDateTime.Controls.Add(this.groupBoxTime, 2, 0);
            this.tableLayoutPanelDateTime.Controls.Add(this.groupBoxWeekdays, 1, 0);
            this.tableLayoutPanelDateTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDateTime.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelDateTime.Location = new System.Drawing.Point(0, 253);
            this.tableLayoutPanelDateTime.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelDateTime.Name = "tableLayoutPanelDateTime";
            this.tableLayoutPanelDateTime.RowCount = 1;
            this.tableLayoutPanelDateTime.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDateTime.Size = new System.Drawing.Size(782, 83);
            this.tableLayoutPanelDateTime.TabIndex = 1;
            // 
            // groupBoxWeekdays
            // 
            this.groupBoxWeekdays.AutoSize = true;
            this.groupBoxWeekdays.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxWeekdays.Controls.Add(this.tableLayoutPanelWeekdays);
            this.groupBoxWeekdays.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxWeekdays.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.groupBoxWeekdays.Location = new System.Drawing.Point(263, 3);
            this.groupBoxWeekdays.Name = "groupBoxWeekdays";
            this.groupBoxWeekdays.Size = new System.Drawing.Size(254, 77);
            this.groupBoxWeekdays.TabIndex = 1;
            this.groupBoxWeekdays.TabStop = false;
            this.groupBoxWeekdays.Text = "Werktage";
            // 
            // tableLayoutPanelWeekdays
            // 
            this.tableLayoutPanelWeekdays.AutoSize = true;
            this.tableLayoutPanelWeekdays.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelWeekdays.ColumnCount = 7;
            this.tableLayoutPanelWeekdays.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanelWeekdays.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanelWeekdays.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanelWeekdays.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanelWeekdays.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanelWeekdays.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanelWeekdays.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanelWeekdays.Controls.Add(this.checkBoxMo, 0, 0);
            this.tableLayoutPanelWeekdays.Controls.Add(this.checkBoxSo, 6, 0);
            this.tableLayoutPanelWeekdays.Controls.Add(this.checkBoxSa, 5, 0);
            this.tableLayoutPanelWeekdays.Controls.Add(this.checkBoxDi, 1, 0);
            this.tableLayoutPanelWeekdays.Controls.Add(this.checkBoxMi, 2, 0);
            this.tableLayoutPanelWeekdays.Controls.Add(this.checkBoxFr, 4, 0);
            this.tableLayoutPanelWeekdays.Controls.Add(this.checkBoxDo, 3, 0);
            this.tableLayoutPanelWeekdays.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelWeekdays.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelWeekdays.Location = new System.Drawing.Point(3, 18);
            this.tableLayoutPanelWeekdays.Name = "tableLayoutPanelWeekdays";
            this.tableLayoutPanelWeekdays.RowCount = 1;
            this.tableLayoutPanelWeekdays.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelWeekdays.Size = new System.Drawing.Size(248, 56);
            this.tableLayoutPanelWeekdays.TabIndex = 20;
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelGeneralAction, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelOkCancel, 0, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.groupBoxConditions, 0, 1);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 3;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(772, 563);
            this.tableLayoutPanelDialog.TabIndex = 0;
            // 
            // tableLayoutPanelGeneralAction
            // 
            this.tableLayoutPanelGeneralAction.AutoSize = true;
            this.tableLayoutPanelGeneralAction.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelGeneralAction.ColumnCount = 2;
            this.tableLayoutPanelGeneralAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelGeneralAction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelGeneralAction.Controls.Add(this.groupBoxGeneral, 0, 0);
            this.tableLayoutPanelGeneralAction.Controls.Add(this.groupBoxAction, 1, 0);
            this.tableLayoutPanelGeneralAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelGeneralAction.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelGeneralAction.Location = new System.Drawing.Point(9, 9);
            this.tableLayoutPanelGeneralAction.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelGeneralAction.Name = "tableLayoutPanelGeneralAction";
            this.tableLayoutPanelGeneralAction.RowCount = 1;
            this.tableLayoutPanelGeneralAction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelGeneralAction.Size = new System.Drawing.Size(794, 167);
            this.tableLayoutPanelGeneralAction.TabIndex = 0;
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
            this.tableLayoutPanelOkCancel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.tableLayoutPanelOkCancel.Location = new System.Drawing.Point(12, 542);
            this.tableLayoutPanelOkCancel.Name = "tableLayoutPanelOkCancel";
            this.tableLayoutPanelOkCancel.RowCount = 1;
            this.tableLayoutPanelOkCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOkCancel.Size = new System.Drawing.Size(788, 45);
            this.tableLayoutPanelOkCancel.TabIndex = 2;
            // 
            // checkBoxEncryption
            // 
            this.checkBoxEncryption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxEncryption.AutoSize = true;
            this.checkBoxEncryption.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.checkBoxEncryption.Image = null;
            this.checkBoxEncryption.ImageSize = new System.Drawing.Size(0, 0);
            this.checkBoxEncryption.Location = new System.Drawing.Point(3, 38);
            this.checkBoxEncryption.Name = "checkBoxEncryption";
            this.checkBoxEncryption.Size = new System.Drawing.Size(95, 17);
            this.checkBoxEncryption.TabIndex = 9;
            this.checkBoxEncryption.Text = "Verschlüsseln";
            this.checkBoxEncryption.UseVisualStyleBackColor = true;
            this.checkBoxEncryption.CheckedChanged += new System.EventHandler(this.checkBoxEncryption_CheckedChanged);
            // 
            // tableLayoutPanelEncryption
            // 
            this.tableLayoutPanelEncryption.AutoSize = true;
            this.tableLayoutPanelEncryption.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelEncryption.ColumnCount = 2;
            this.tableLayoutPanelAction.SetColumnSpan(this.tableLayoutPanelEncryption, 3);
            this.tableLayoutPanelEncryption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelEncryption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelEncryption.Controls.Add(this.textBoxEncryptionKey1, 0, 0);
            this.tableLayoutPanelEncryption.Controls.Add(this.textBoxEncryptionKey2, 1, 0);
            this.tableLayoutPanelEncryption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelEncryption.Location = new System.Drawing.Point(101, 33);
            this.tableLayoutPanelEncryption.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelEncryption.Name = "tableLayoutPanelEncryption";
            this.tableLayoutPanelEncryption.RowCount = 1;
            this.tableLayoutPanelEncryption.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelEncryption.Size = new System.Drawing.Size(284, 28);
            this.tableLayoutPanelEncryption.TabIndex = 10;
            // 
            // textBoxEncryptionKey1
            // 
            this.textBoxEncryptionKey1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEncryptionKey1.Location = new System.Drawing.Point(3, 3);
            this.textBoxEncryptionKey1.Name = "textBoxEncryptionKey1";
            this.textBoxEncryptionKey1.PasswordChar = '*';
            this.textBoxEncryptionKey1.Size = new System.Drawing.Size(136, 22);
            this.textBoxEncryptionKey1.TabIndex = 0;
            this.textBoxEncryptionKey1.TextChanged += new System.EventHandler(this.textBoxEncryptionKey_TextChanged);
            // 
            // textBoxEncryptionKey2
            // 
            this.textBoxEncryptionKey2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEncryptionKey2.Location = new System.Drawing.Point(145, 3);
            this.textBoxEncryptionKey2.Name = "textBoxEncryptionKey2";
            this.textBoxEncryptionKey2.PasswordChar = '*';
            this.textBoxEncryptionKey2.Size = new System.Drawing.Size(136, 22);
            this.textBoxEncryptionKey2.TabIndex = 1;
            this.textBoxEncryptionKey2.TextChanged += new System.EventHandler(this.textBoxEncryptionKey_TextChanged);
            // 
            // PrefilterRuleForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(772, 563);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrefilterRuleForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Bearbeiten einer Prefilter-Regel";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.prefilterRule_HelpRequested);
            this.groupBoxGeneral.ResumeLayout(false);
            this.groupBoxGeneral.PerformLayout();
            this.tableLayoutPanelGeneral.ResumeLayout(false);
            this.tableLayoutPanelGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPercent)).EndInit();
            this.groupBoxISDN.ResumeLayout(false);
            this.groupBoxISDN.PerformLayout();
            this.tableLayoutPanelISDN.ResumeLayout(false);
            this.tableLayoutPanelISDN.PerformLayout();
            this.groupBoxMoment.ResumeLayout(false);
            this.groupBoxMoment.PerformLayout();
            this.tableLayoutPanelMoment.ResumeLayout(false);
            this.tableLayoutPanelMoment.PerformLayout();
            this.groupBoxTime.ResumeLayout(false);
            this.groupBoxTime.PerformLayout();
            this.tableLayoutPanelTime.ResumeLayout(false);
            this.tableLayoutPanelTime.PerformLayout();
            this.groupBoxExtendedCallInformation.ResumeLayout(false);
            this.groupBoxExtendedCallInformation.PerformLayout();
            this.tableLayoutPanelExtendedCallInformation.ResumeLayout(false);
            this.tableLayoutPanelExtendedCallInformation.PerformLayout();
            this.groupBoxAction.ResumeLayout(false);
            this.groupBoxAction.PerformLayout();
            this.tableLayoutPanelAction.ResumeLayout(false);
            this.tableLayoutPanelAction.PerformLayout();
            this.groupBoxConditions.ResumeLayout(false);
            this.groupBoxConditions.PerformLayout();
            this.tableLayoutPanelConditions.ResumeLayout(false);
            this.tableLayoutPanelConditions.PerformLayout();
            this.tableLayoutPanelDateTime.ResumeLayout(false);
            this.tableLayoutPanelDateTime.PerformLayout();
            this.groupBoxWeekdays.ResumeLayout(false);
            this.groupBoxWeekdays.PerformLayout();
            this.tableLayoutPanelWeekdays.ResumeLayout(false);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelGeneralAction.ResumeLayout(false);
            this.tableLayoutPanelGeneralAction.PerformLayout();
            this.tableLayoutPanelOkCancel.ResumeLayout(false);
            this.tableLayoutPanelOkCancel.PerformLayout();
            this.tableLayoutPanelEncryption.ResumeLayout(false);
            this.tableLayoutPanelEncryption.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// Builds the controls, creates the sub-forms, and hides features the connected server's
        /// parameter schema cannot hold. The icon is taken from configDevice.
        /// </summary>
        public PrefilterRuleForm(HelpBrowser helpBrowser, IConfigPersistence persistence, IRemoteFileAccess remoteFileAccess, ConfigDeviceForm configDevice, ServerVersionModel serverVersion)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Icon = configDevice.Icon;
            localizationUpdater = new L.AutoUpdater(this);
            this.helpBrowser = helpBrowser;
            sm = new StorageManagerForm(helpBrowser, persistence, remoteFileAccess, configDevice, null, serverVersion, false);
            // Below schema 12 there is no address list to browse. The address box becomes
            // editable, the browse button is hidden, and em stays null.
            if (serverVersion.ParamsSchema < 12)
            {
                textBoxMailAddress.ReadOnly = false;
                this.buttonBrowseMailAddress.Visible = false;
            }
            else
            {
                em = new EmailAddressManagerForm(helpBrowser, persistence, configDevice, serverVersion);
            }
            if (serverVersion.ParamsSchema < 13)
            {
                this.checkBoxSecureMail.Visible = false;
            }
            // Below schema 31 the encryption row is hidden. ValidateEncryption checks Visible, so
            // a hidden key row never blocks OK.
            if (serverVersion.ParamsSchema < 31)
            {
                this.checkBoxEncryption.Visible = false;
                this.tableLayoutPanelEncryption.Visible = false;
            }
        }

        /// <summary>
        /// Sets all visible texts through L.SOf and fills the direction list.
        /// </summary>
        public void LocalizeComponent()
        {
            // The direction is mapped by comparing the displayed text with these same L.SOf
            // strings in WriteValuesToControls and ReadValuesFromControls, so the three keys must
            // stay identical in all three places.
            comboBoxDir.Items.Add(L.SOf("All calls"));
            comboBoxDir.Items.Add(L.SOf("Inbound calls"));
            comboBoxDir.Items.Add(L.SOf("Outbound calls"));
            this.labelDir.Text = L.SOf("Call direction");
            this.Text = L.SOf("Rule Properties");
            this.groupBoxGeneral.Text = L.SOf("General properties");
            this.labelName.Text = L.SOf("Rule name");
            this.labelPercent.Text = L.SOf("Probability of match (in %)");
            this.groupBoxAction.Text = L.SOf("Action of rule");
            this.checkBoxSave.Text = L.SOf("save");
            this.checkBoxEncryption.Text = L.SOf("encrypt with key (2x):");
            this.checkBoxFax.Text = L.SOf("treat as FAX");
            this.checkBoxMail.Text = L.SOf("send as e-mail");
            this.checkBoxSecureMail.Text = L.SOf("keep encryption in mail");
            this.groupBoxConditions.Text = L.SOf("Conditions");
            this.groupBoxISDN.Text = L.SOf("ISDN properties");
            this.labelOAD.Text = L.SOf("Origination address");
            this.checkBoxOADAnon.Text = L.SOf("rule matched by anonymous call");
            this.labelDAD.Text = L.SOf("Destination address");
            this.checkBoxDADAnon.Text = L.SOf("rule matched by anonymous call");
            this.groupBoxMoment.Text = L.SOf("Period");
            this.labelDateFrom.Text = L.SOf("date range", "from");
            this.labelDateTo.Text = L.SOf("date range", "to");
            this.groupBoxTime.Text = L.SOf("Each day");
            this.labelTimeFrom.Text = L.SOf("time range", "from");
            this.labelTimeTo.Text = L.SOf("time range", "to");
            this.groupBoxWeekdays.Text = L.SOf("only on the following days of the week");
            this.checkBoxMo.Text = L.SOf("Mon");
            this.checkBoxDi.Text = L.SOf("Tue");
            this.checkBoxMi.Text = L.SOf("Wed");
            this.checkBoxDo.Text = L.SOf("Thu");
            this.checkBoxFr.Text = L.SOf("Fri");
            this.checkBoxSa.Text = L.SOf("Sat");
            this.checkBoxSo.Text = L.SOf("Sun");
            this.buttonCancel.Text = L.SOf("Cancel");
            this.buttonOK.Text = L.SOf("OK");
            this.groupBoxExtendedCallInformation.Text = L.SOf("Extended call information");
            this.labelExt0.Text = L.SOf("Detail 0");
            this.labelExt1.Text = L.SOf("Detail 1");
            this.labelExt2.Text = L.SOf("Detail 2");
            this.labelExt3.Text = L.SOf("Detail 3");
            this.labelExt4.Text = L.SOf("Detail 4");
            this.labelExt5.Text = L.SOf("Detail 5");
            this.labelExt6.Text = L.SOf("Detail 6");
            this.labelExt7.Text = L.SOf("Detail 7");
            this.labelExt8.Text = L.SOf("Detail 8");
            this.labelExt9.Text = L.SOf("Detail 9");
        }

        /// <summary>
        /// Returns the name as currently typed, which may differ from values.Name until OK is
        /// pressed.
        /// </summary>
        public override string ToString()
        {
            return this.textBoxName.Text;
        }

        /// <summary>
        /// Reloads the controls from values before showing, so edits left over from an earlier
        /// showing are discarded. It returns valid after the modal loop ends.
        /// </summary>
        public bool Dialog()
        {
            WriteValuesToControls();
            this.ShowDialog();
            return valid;
        }

        /// <summary>
        /// The form closes whether or not validation passes. The model is written only when it
        /// passes.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            if(ValidateInput())
            {
                this.valid = true;
                ReadValuesFromControls();
            }
            Close();
        }

        /// <summary>
        /// Always passes. The mail and encryption checks are enforced instead by SetOkButtonState,
        /// which disables OK.
        /// </summary>
        private bool ValidateInput()
        {
            return true;
        }

        /// <summary>
        /// Leaves the model untouched. This is also the form's CancelButton, so Escape ends up
        /// here.
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.valid = false;
            Close();
        }

        /// <summary>
        /// Splits a signed integer of the form i1*10000 + i2*100 + i3, where a leading minus sign
        /// means unchecked. For example, "-123045" gives check false, i1 12, i2 30, i3 45, and
        /// "20315" gives check true, i1 2, i2 3, i3 15. Int32.Parse throws on non-numeric text.
        /// </summary>
        private void ParseDateTimeString(string str, out bool check, out int i1, out int i2, out int i3)
        {
            int i = Int32.Parse(str);
            if (str.StartsWith("-"))
            {
                check = false;
                i = -i;
            } 
            else
            {
                check = true;
            }
            i1 = i / 10000;
            i -= 10000 * i1;
            i2 = i / 100;
            i = i - 100 * i2;
            i3 = i;
        }

        /// <summary>
        /// The picker's check box carries the model's validity flag, and ReadValuesFromControls
        /// reads Checked back as that flag. Value is assigned first. A date outside the picker's
        /// MinDate/MaxDate range makes that assignment throw.
        /// </summary>
        private void SetDatePicker(DateTime date, bool valid, DateTimePicker dtp)
        {
            dtp.Value = date;
            dtp.ShowCheckBox = false;
            dtp.Checked = valid;
            dtp.ShowCheckBox = true;
        }

        /// <summary>
        /// Only the time of day is kept. The date part is pinned to one fixed day, so the value
        /// read back on OK carries that day, not the model's original date.
        /// </summary>
        private void SetTimePicker(DateTime date, bool valid, DateTimePicker dtp)
        {
            dtp.Value = new DateTime(2005, 11, 1, date.Hour, date.Minute, date.Second, 0);
            dtp.ShowCheckBox = false;
            dtp.Checked = valid;
            dtp.ShowCheckBox = true;
        }

        /// <summary>
        /// The setter pushes the new model into the controls at once. The getter returns the same
        /// object that OK mutates.
        /// </summary>
        public PrefilterRuleModel Values
        {
            get
            {
                return this.values;
            }
            set
            {
                this.values = value;
                WriteValuesToControls();
            }
        }

        /// <summary>
        /// Copies every model field into its control, then re-derives the enabled and checked
        /// states. Assigning the checkboxes fires their CheckedChanged handlers along the way.
        /// </summary>
        private void WriteValuesToControls()
        {
            // General
            textBoxName.Text = values.Name;
            // ISDN
            textBoxOAD.Text = values.OAD;
            checkBoxOADAnon.Checked = values.OADAnon;
            textBoxDAD.Text = values.DAD;
            checkBoxDADAnon.Checked = values.DADAnon;
            // Moment
            SetDatePicker(values.DateFrom, values.DateFromValid, dateTimePickerDateFrom);
            SetDatePicker(values.DateTo, values.DateToValid, dateTimePickerDateTo);
            // Time
            SetTimePicker(values.TimeFrom, values.TimeFromValid, dateTimePickerTimeFrom);
            SetTimePicker(values.TimeTo, values.TimeToValid, dateTimePickerTimeTo);
            // Weekdays
            checkBoxMo.Checked = values.Mo;
            checkBoxDi.Checked = values.Di;
            checkBoxMi.Checked = values.Mi;
            checkBoxDo.Checked = values.Do;
            checkBoxFr.Checked = values.Fr;
            checkBoxSa.Checked = values.Sa;
            checkBoxSo.Checked = values.So;
            // Direction
            switch (values.Direction)
            {
                // Any code other than "I" or "O", including null, shows All calls, and
                // ReadValuesFromControls then stores it back as "A".
                case "I": comboBoxDir.Text = L.SOf("Inbound calls"); break;
                case "O": comboBoxDir.Text = L.SOf("Outbound calls"); break;
                default: comboBoxDir.Text = L.SOf("All calls"); break;
            }
            // Percent
            numericUpDownPercent.Value = values.Percent;
            // Save
            checkBoxSave.Checked = values.Save;
            // Encryption starts checked only for a non-empty key. Both key boxes receive the same
            // key, so ValidateEncryption passes until the user edits one of them.
            checkBoxEncryption.Checked = !string.IsNullOrEmpty(values.Key);
            textBoxEncryptionKey1.Text = textBoxEncryptionKey2.Text = values.Key;
            // Mail and SecureMail
            checkBoxMail.Checked = values.Mail;
            checkBoxSecureMail.Checked = values.SecureMail;
            // Fax
            checkBoxFax.Checked = values.Fax;
            // MailAddress
            if (em != null)
            {
                // A stored address string takes precedence over MailIdx. For example, an empty
                // address with MailIdx 3 selects index 3, while an empty address with MailIdx -1
                // falls back to index 0.
                int idx = 0;
                if(!string.IsNullOrEmpty(values.MailAddress))
                {
                    idx = em.IdxFromMailAddress(values.MailAddress);
                } 
                else if (values.MailIdx >= 0)
                {
                    idx = values.MailIdx;
                }
                em.SelectedIndex = idx;
                textBoxMailAddress.Text = em.Summary;
            }
            else
            {
                // Without the sub-form, the raw stored address is shown in the editable box.
                textBoxMailAddress.Text = values.MailAddress;
            }
            // Extended Call Information
            textBoxExt0.Text = values.Ext0;
            textBoxExt1.Text = values.Ext1;
            textBoxExt2.Text = values.Ext2;
            textBoxExt3.Text = values.Ext3;
            textBoxExt4.Text = values.Ext4;
            textBoxExt5.Text = values.Ext5;
            textBoxExt6.Text = values.Ext6;
            textBoxExt7.Text = values.Ext7;
            textBoxExt8.Text = values.Ext8;
            textBoxExt9.Text = values.Ext9;
            // Storage Manager
            if (sm != null)
            {
                sm.SelectedIndex = values.DirIdx;
                // The box shows the sub-form's Summary for the selected index rather than a path
                // from the model.
                textBoxDirectory.Text = sm.Summary;
            }
            // Runs after every field is set, because the handlers fired during assignment saw a
            // half-filled form. The end result: fax is cleared if neither save nor mail is
            // checked, secure mail is cleared if fax is checked, and the address is reset if mail
            // is off.
            SetOkButtonState();
            SetMailTextBoxState();
            SetFaxCheckboxState();
            SetSecureMailCheckboxState();
            SetEncryptionKeyTextBoxState();
            Refresh();
        }

        /// <summary>
        /// Writes the controls back into the same model object. Direction becomes "I" or "O" by
        /// text comparison, and "A" otherwise. Percent is cast from the up-down value. Key is kept
        /// only while encryption is checked and is otherwise stored as an empty string.
        /// </summary>
        private void ReadValuesFromControls() {
            // General
            values.Name = textBoxName.Text;
            // ISDN
            values.OAD = textBoxOAD.Text; 
            values.OADAnon = checkBoxOADAnon.Checked;
            values.DAD =  textBoxDAD.Text;
            values.DADAnon = checkBoxDADAnon.Checked;
            // Moment
            values.DateFromValid = dateTimePickerDateFrom.Checked;
            // Dates and times are stored even when their pickers are unchecked. Matching code must
            // consult the separate Valid flags.
            values.DateFrom = dateTimePickerDateFrom.Value;
            values.DateToValid = dateTimePickerDateTo.Checked;
            values.DateTo = dateTimePickerDateTo.Value;
            // Time
            values.TimeFromValid = dateTimePickerTimeFrom.Checked;
            values.TimeFrom = dateTimePickerTimeFrom.Value;
            values.TimeToValid = dateTimePickerTimeTo.Checked;
            values.TimeTo = dateTimePickerTimeTo.Value;
            // Weekdays
            values.Mo = checkBoxMo.Checked;
            values.Di = checkBoxDi.Checked;
            values.Mi = checkBoxMi.Checked;
            values.Do = checkBoxDo.Checked;
            values.Fr = checkBoxFr.Checked;
            values.Sa = checkBoxSa.Checked;
            values.So = checkBoxSo.Checked;
            // Direction
            values.Direction = comboBoxDir.Text == L.SOf("Inbound calls") ? "I" : comboBoxDir.Text == L.SOf("Outbound calls") ? "O" : "A" ;
            // Percent
            values.Percent = (int)numericUpDownPercent.Value;
            // Action Save
            values.Save = checkBoxSave.Checked;
            // Action Mail
            values.Mail = checkBoxMail.Checked;
            // Action Fax
            values.Fax = checkBoxFax.Checked;
            values.SecureMail = checkBoxSecureMail.Checked;
            // MailAddress
            if (em != null)
            {
                values.MailIdx = em.SelectedIndex;
            }
            // MailAddress always receives the box text. With the sub-form present, that text is
            // its Summary, stored alongside MailIdx.
            values.MailAddress = textBoxMailAddress.Text;
            // Extended Call Information
            values.Ext0 = textBoxExt0.Text;
            values.Ext1 = textBoxExt1.Text;
            values.Ext2 = textBoxExt2.Text;
            values.Ext3 = textBoxExt3.Text;
            values.Ext4 = textBoxExt4.Text;
            values.Ext5 = textBoxExt5.Text;
            values.Ext6 = textBoxExt6.Text;
            values.Ext7 = textBoxExt7.Text;
            values.Ext8 = textBoxExt8.Text;
            values.Ext9 = textBoxExt9.Text;
            // Storage Manager
            if (sm != null)
            {
                // A cleared directory is stored as -1.
                values.DirIdx = sm.SelectedIndex;
            }
            // Encryption Key
            values.Key = checkBoxEncryption.Checked ? textBoxEncryptionKey1.Text : "";
        }

        private void dateTimePickerDateFrom_ValueChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// F1 anywhere in the dialog opens the help index page in the shared browser.
        /// </summary>
        private void prefilterRule_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.helpBrowser.Navigate("index.html");
        }

        /// <summary>
        /// An empty address fails without calling EmailCheck. Any other text is judged by
        /// EmailCheck.CheckRecipient.
        /// </summary>
        private bool HaveValidMailAddress()
        {
            if (string.IsNullOrEmpty(textBoxMailAddress.Text))
            {
                return false;
            }
            return EmailCheck.CheckRecipient(textBoxMailAddress.Text);
        }

        /// <summary>
        /// Fax handling needs a destination, either saving or mailing.
        /// </summary>
        private bool IsFaxHandlingPossible()
        {
            return this.checkBoxSave.Checked || checkBoxMail.Checked;
        }

        /// <summary>
        /// Covers typing as well as text set by the browse button and by SetMailTextBoxState, so OK
        /// tracks every change to the address.
        /// </summary>
        private void textBoxMailAddress_TextChanged(object sender, System.EventArgs e)
        {
            SetOkButtonState();
        }

        /// <summary>
        /// The address matters only while mail is checked. Otherwise an empty or invalid address is
        /// accepted.
        /// </summary>
        private bool ValidateMail() 
        {
            if(!this.checkBoxMail.Checked)
            {
                return true;
            }
            return HaveValidMailAddress();
        }

        /// <summary>
        /// Passes when the key row is hidden or unchecked. Otherwise both boxes must match exactly,
        /// case included. For example, "ab" and "aB" disable OK, while two empty boxes pass.
        /// </summary>
        private bool ValidateEncryption()
        {
            if(!this.checkBoxEncryption.Visible || !this.checkBoxEncryption.Checked)
            {
                return true;
            }
            return this.textBoxEncryptionKey1.Text == this.textBoxEncryptionKey2.Text;
        }

        /// <summary>
        /// The only gate on OK, since ValidateInput always passes.
        /// </summary>
        private void SetOkButtonState() {
            this.buttonOK.Enabled = ValidateMail() && ValidateEncryption();
        }

        private void SetMailTextBoxState() {
            // The address box and browse button are enabled only while mail is checked.
            this.textBoxMailAddress.Enabled = this.buttonBrowseMailAddress.Enabled = this.checkBoxMail.Checked;
            // Turning mail off resets the address to sub-form index 0, or clears the text, so
            // checking mail again does not restore the earlier address. The text change re-runs
            // SetOkButtonState.
            if (!this.checkBoxMail.Checked)
            {
                if (em != null)
                {
                    em.SelectedIndex = 0;
                    textBoxMailAddress.Text = em.Summary;
                }
                else
                {
                    textBoxMailAddress.Text = "";
                }
            }
        }

        /// <summary>
        /// Secure mail requires mail and is forced off and unchecked whenever fax is checked.
        /// </summary>
        private void SetSecureMailCheckboxState() {
            this.checkBoxSecureMail.Enabled = this.checkBoxMail.Checked;
            if (this.checkBoxFax.Checked)
            {
                this.checkBoxSecureMail.Enabled = this.checkBoxSecureMail.Checked = false;
            }
        }

        /// <summary>
        /// Unchecking fax here fires checkBoxFax_CheckedChanged, which re-runs the secure-mail
        /// rule.
        /// </summary>
        private void SetFaxCheckboxState() {
            this.checkBoxFax.Enabled = IsFaxHandlingPossible();
            if(!this.checkBoxFax.Enabled)
            {
                this.checkBoxFax.Checked = false;
            }
        }

        /// <summary>
        /// The key boxes are editable only while encryption is checked. Their contents stay in
        /// place when it is unchecked.
        /// </summary>
        private void SetEncryptionKeyTextBoxState() {
            textBoxEncryptionKey1.Enabled = textBoxEncryptionKey2.Enabled = checkBoxEncryption.Checked;
        }

        private void checkBoxFax_CheckedChanged(object sender, System.EventArgs e)
        {
            SetSecureMailCheckboxState();
        }

        /// <summary>
        /// Secure mail is set last because it reads fax, which SetFaxCheckboxState may just have
        /// cleared now that mail changed.
        /// </summary>
        private void checkBoxMail_CheckedChanged(object sender, System.EventArgs e)
        {
            SetOkButtonState();
            SetMailTextBoxState();
            SetFaxCheckboxState();
            SetSecureMailCheckboxState();
        }

        /// <summary>
        /// Unchecking save may also disable and clear fax if mail is off.
        /// </summary>
        private void checkBoxSave_CheckedChanged(object sender, System.EventArgs e)
        {
            SetFaxCheckboxState();
        }

        /// <summary>
        /// Remembers the selection so a cancelled sub-dialog leaves it unchanged. The summary is
        /// refreshed in both cases.
        /// </summary>
        private void buttonBrowseDirectory_Click(object sender, System.EventArgs e)
        {
            int i = sm.SelectedIndex;
            if (sm.ShowDialog(this) != DialogResult.OK)
            {
                sm.SelectedIndex = i;
            }
            textBoxDirectory.Text = sm.Summary;
        }

        private void buttonClearDirectory_Click(object sender, EventArgs e)
        {
            // An index of -1 means no directory. The sub-form's Summary decides what is shown for
            // it.
            sm.SelectedIndex = -1;
            textBoxDirectory.Text = sm.Summary;
        }

        /// <summary>
        /// Follows the same restore-on-cancel pattern as the directory. The button is visible only
        /// when em exists.
        /// </summary>
        private void buttonBrowseMailAddress_Click(object sender, System.EventArgs e)
        {
            int i = em.SelectedIndex;
            if (em.ShowDialog(this) != DialogResult.OK)
            {
                em.SelectedIndex = i;
            }
            textBoxMailAddress.Text = em.Summary;
        }

		private void textBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Stops typed commas in the name, number and detail boxes. Every other key passes
			// through.
			e.Handled = e.KeyChar == ',';
		}

        /// <summary>
        /// Toggling encryption can enable or disable OK, because unchecking it drops the key-match
        /// check.
        /// </summary>
        private void checkBoxEncryption_CheckedChanged(object sender, EventArgs e)
        {
            SetEncryptionKeyTextBoxState();
            SetOkButtonState();
        }

        /// <summary>
        /// Both key boxes share this handler, so OK re-checks the match as either box is typed
        /// into.
        /// </summary>
        private void textBoxEncryptionKey_TextChanged(object sender, EventArgs e)
        {
            SetOkButtonState();
        }
    }
}
