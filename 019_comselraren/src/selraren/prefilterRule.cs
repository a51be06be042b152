/*
 * A modal Windows Forms dialog edits one prefilter rule: a name, originating and destination
 * numbers with anonymous flags, date and time ranges, weekdays, direction, a percentage and an
 * action. deserialize fills the controls from a 13-field comma-separated string, and serialize
 * writes them back in the same field order. Dialog shows the form and returns the valid flag,
 * which only the OK and Cancel handlers set. Direction and action are stored as codes and mapped
 * to and from the localized combo texts returned by L.sOf.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.ServiceProcess;

using selraren;


namespace selraren
{
    /// <summary>
    /// Zusammenfassung für Prefilter-Regel.
    /// </summary>
    public class prefilterRule : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBoxGeneral;
        private System.Windows.Forms.GroupBox groupBoxISDN;
        private System.Windows.Forms.GroupBox groupBoxMoment;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelAction;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxOAD;
		private System.Windows.Forms.TextBox textBoxDAD;
		private System.Windows.Forms.Label labelOAD;
		private System.Windows.Forms.Label labelDateFrom;
		private System.Windows.Forms.Label labelDateTo;
		/// <summary>
		/// Set true only by buttonOK_Click after validate succeeds; Dialog clears it before showing
		/// and returns it afterwards.
		/// </summary>
		private bool valid;
		private System.Windows.Forms.ComboBox comboBoxAction;
		private System.Windows.Forms.Label labelDAD;
		private System.Windows.Forms.CheckBox checkBoxDADAnon;
		private System.Windows.Forms.CheckBox checkBoxOADAnon;
		private System.Windows.Forms.Label labelDays;
		private System.Windows.Forms.CheckBox checkBoxSa;
		private System.Windows.Forms.CheckBox checkBoxSo;
		private System.Windows.Forms.CheckBox checkBoxFr;
		private System.Windows.Forms.CheckBox checkBoxDo;
		private System.Windows.Forms.CheckBox checkBoxMi;
		private System.Windows.Forms.CheckBox checkBoxDi;
		private System.Windows.Forms.CheckBox checkBoxMo;
		private System.Windows.Forms.DateTimePicker dateTimePickerDateFrom;
		private System.Windows.Forms.DateTimePicker dateTimePickerDateTo;
		private System.Windows.Forms.Label labelPercent;
		private System.Windows.Forms.NumericUpDown numericUpDownPercent;
		private System.Windows.Forms.ComboBox comboBoxDir;
		private System.Windows.Forms.DateTimePicker dateTimePickerTimeTo;
		private System.Windows.Forms.DateTimePicker dateTimePickerTimeFrom;
		private System.Windows.Forms.Label labelTimeFrom;
		private System.Windows.Forms.Label labelTimeTo;
		private System.Windows.Forms.GroupBox groupBoxTime;
		private System.Windows.Forms.Label labelDir;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public prefilterRule()
        {
            //
            // Erforderlich für Windows Form-Designer-Unterstützung
            //
            InitializeComponent();
            // Must run after InitializeComponent, because it overwrites the designer texts and
            // fills the combo items of the controls created there.
            LocalizeComponent();
        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(prefilterRule));
			this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
			this.labelPercent = new System.Windows.Forms.Label();
			this.numericUpDownPercent = new System.Windows.Forms.NumericUpDown();
			this.labelName = new System.Windows.Forms.Label();
			this.labelAction = new System.Windows.Forms.Label();
			this.comboBoxAction = new System.Windows.Forms.ComboBox();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.groupBoxISDN = new System.Windows.Forms.GroupBox();
			this.labelDir = new System.Windows.Forms.Label();
			this.comboBoxDir = new System.Windows.Forms.ComboBox();
			this.labelDAD = new System.Windows.Forms.Label();
			this.labelOAD = new System.Windows.Forms.Label();
			this.checkBoxDADAnon = new System.Windows.Forms.CheckBox();
			this.checkBoxOADAnon = new System.Windows.Forms.CheckBox();
			this.textBoxDAD = new System.Windows.Forms.TextBox();
			this.textBoxOAD = new System.Windows.Forms.TextBox();
			this.groupBoxMoment = new System.Windows.Forms.GroupBox();
			this.checkBoxMo = new System.Windows.Forms.CheckBox();
			this.checkBoxDi = new System.Windows.Forms.CheckBox();
			this.checkBoxMi = new System.Windows.Forms.CheckBox();
			this.checkBoxDo = new System.Windows.Forms.CheckBox();
			this.checkBoxFr = new System.Windows.Forms.CheckBox();
			this.checkBoxSo = new System.Windows.Forms.CheckBox();
			this.checkBoxSa = new System.Windows.Forms.CheckBox();
			this.labelDays = new System.Windows.Forms.Label();
			this.labelDateTo = new System.Windows.Forms.Label();
			this.labelDateFrom = new System.Windows.Forms.Label();
			this.dateTimePickerDateTo = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerDateFrom = new System.Windows.Forms.DateTimePicker();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxTime = new System.Windows.Forms.GroupBox();
			this.labelTimeTo = new System.Windows.Forms.Label();
			this.labelTimeFrom = new System.Windows.Forms.Label();
			this.dateTimePickerTimeTo = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerTimeFrom = new System.Windows.Forms.DateTimePicker();
			this.groupBoxGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPercent)).BeginInit();
			this.groupBoxISDN.SuspendLayout();
			this.groupBoxMoment.SuspendLayout();
			this.groupBoxTime.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxGeneral
			// 
			this.groupBoxGeneral.Controls.Add(this.labelPercent);
			this.groupBoxGeneral.Controls.Add(this.numericUpDownPercent);
			this.groupBoxGeneral.Controls.Add(this.labelName);
			this.groupBoxGeneral.Controls.Add(this.labelAction);
			this.groupBoxGeneral.Controls.Add(this.comboBoxAction);
			this.groupBoxGeneral.Controls.Add(this.textBoxName);
			this.groupBoxGeneral.Location = new System.Drawing.Point(8, 8);
			this.groupBoxGeneral.Name = "groupBoxGeneral";
			this.groupBoxGeneral.Size = new System.Drawing.Size(424, 96);
			this.groupBoxGeneral.TabIndex = 0;
			this.groupBoxGeneral.TabStop = false;
			this.groupBoxGeneral.Text = "Allgemeine Eigenschaften";
			// 
			// labelPercent
			// 
			this.labelPercent.Location = new System.Drawing.Point(16, 40);
			this.labelPercent.Name = "labelPercent";
			this.labelPercent.Size = new System.Drawing.Size(200, 23);
			this.labelPercent.TabIndex = 5;
			this.labelPercent.Text = "Wahrscheinlichkeit in %";
			this.labelPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numericUpDownPercent
			// 
			this.numericUpDownPercent.Location = new System.Drawing.Point(224, 40);
			this.numericUpDownPercent.Name = "numericUpDownPercent";
			this.numericUpDownPercent.Size = new System.Drawing.Size(184, 20);
			this.numericUpDownPercent.TabIndex = 1;
			this.numericUpDownPercent.Value = new System.Decimal(new int[] {
																			   3,
																			   0,
																			   0,
																			   0});
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(16, 16);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(200, 23);
			this.labelName.TabIndex = 3;
			this.labelName.Text = "Name";
			this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelAction
			// 
			this.labelAction.Location = new System.Drawing.Point(16, 64);
			this.labelAction.Name = "labelAction";
			this.labelAction.Size = new System.Drawing.Size(200, 23);
			this.labelAction.TabIndex = 2;
			this.labelAction.Text = "Action";
			this.labelAction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxAction
			// 
			this.comboBoxAction.Location = new System.Drawing.Point(224, 64);
			this.comboBoxAction.Name = "comboBoxAction";
			this.comboBoxAction.Size = new System.Drawing.Size(184, 21);
			this.comboBoxAction.TabIndex = 2;
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(224, 16);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(184, 20);
			this.textBoxName.TabIndex = 0;
			this.textBoxName.Text = "";
			// 
			// groupBoxISDN
			// 
			this.groupBoxISDN.Controls.Add(this.labelDir);
			this.groupBoxISDN.Controls.Add(this.comboBoxDir);
			this.groupBoxISDN.Controls.Add(this.labelDAD);
			this.groupBoxISDN.Controls.Add(this.labelOAD);
			this.groupBoxISDN.Controls.Add(this.checkBoxDADAnon);
			this.groupBoxISDN.Controls.Add(this.checkBoxOADAnon);
			this.groupBoxISDN.Controls.Add(this.textBoxDAD);
			this.groupBoxISDN.Controls.Add(this.textBoxOAD);
			this.groupBoxISDN.Location = new System.Drawing.Point(8, 112);
			this.groupBoxISDN.Name = "groupBoxISDN";
			this.groupBoxISDN.Size = new System.Drawing.Size(424, 104);
			this.groupBoxISDN.TabIndex = 1;
			this.groupBoxISDN.TabStop = false;
			this.groupBoxISDN.Text = "ISDN Eigenschaften";
			// 
			// labelDir
			// 
			this.labelDir.Location = new System.Drawing.Point(8, 72);
			this.labelDir.Name = "labelDir";
			this.labelDir.Size = new System.Drawing.Size(112, 24);
			this.labelDir.TabIndex = 8;
			this.labelDir.Text = "Direction";
			this.labelDir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxDir
			// 
			this.comboBoxDir.Location = new System.Drawing.Point(128, 72);
			this.comboBoxDir.Name = "comboBoxDir";
			this.comboBoxDir.Size = new System.Drawing.Size(120, 21);
			this.comboBoxDir.TabIndex = 7;
			this.comboBoxDir.Text = "comboBoxDir";
			// 
			// labelDAD
			// 
			this.labelDAD.Location = new System.Drawing.Point(0, 48);
			this.labelDAD.Name = "labelDAD";
			this.labelDAD.Size = new System.Drawing.Size(120, 24);
			this.labelDAD.TabIndex = 5;
			this.labelDAD.Text = "Zielrufnummer";
			this.labelDAD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelOAD
			// 
			this.labelOAD.Location = new System.Drawing.Point(0, 24);
			this.labelOAD.Name = "labelOAD";
			this.labelOAD.Size = new System.Drawing.Size(120, 24);
			this.labelOAD.TabIndex = 4;
			this.labelOAD.Text = "Absender-Nummer";
			this.labelOAD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxDADAnon
			// 
			this.checkBoxDADAnon.Location = new System.Drawing.Point(232, 48);
			this.checkBoxDADAnon.Name = "checkBoxDADAnon";
			this.checkBoxDADAnon.Size = new System.Drawing.Size(184, 24);
			this.checkBoxDADAnon.TabIndex = 6;
			this.checkBoxDADAnon.Text = "unterdrückte Nummern erlaubt";
			// 
			// checkBoxOADAnon
			// 
			this.checkBoxOADAnon.Location = new System.Drawing.Point(232, 24);
			this.checkBoxOADAnon.Name = "checkBoxOADAnon";
			this.checkBoxOADAnon.Size = new System.Drawing.Size(184, 24);
			this.checkBoxOADAnon.TabIndex = 4;
			this.checkBoxOADAnon.Text = "unterdrückte Nummern erlaubt";
			// 
			// textBoxDAD
			// 
			this.textBoxDAD.Location = new System.Drawing.Point(128, 48);
			this.textBoxDAD.Name = "textBoxDAD";
			this.textBoxDAD.Size = new System.Drawing.Size(96, 20);
			this.textBoxDAD.TabIndex = 5;
			this.textBoxDAD.Text = "";
			// 
			// textBoxOAD
			// 
			this.textBoxOAD.Location = new System.Drawing.Point(128, 24);
			this.textBoxOAD.Name = "textBoxOAD";
			this.textBoxOAD.Size = new System.Drawing.Size(96, 20);
			this.textBoxOAD.TabIndex = 3;
			this.textBoxOAD.Text = "";
			// 
			// groupBoxMoment
			// 
			this.groupBoxMoment.Controls.Add(this.checkBoxMo);
			this.groupBoxMoment.Controls.Add(this.checkBoxDi);
			this.groupBoxMoment.Controls.Add(this.checkBoxMi);
			this.groupBoxMoment.Controls.Add(this.checkBoxDo);
			this.groupBoxMoment.Controls.Add(this.checkBoxFr);
			this.groupBoxMoment.Controls.Add(this.checkBoxSo);
			this.groupBoxMoment.Controls.Add(this.checkBoxSa);
			this.groupBoxMoment.Controls.Add(this.labelDays);
			this.groupBoxMoment.Controls.Add(this.labelDateTo);
			this.groupBoxMoment.Controls.Add(this.labelDateFrom);
			this.groupBoxMoment.Controls.Add(this.dateTimePickerDateTo);
			this.groupBoxMoment.Controls.Add(this.dateTimePickerDateFrom);
			this.groupBoxMoment.Location = new System.Drawing.Point(8, 224);
			this.groupBoxMoment.Name = "groupBoxMoment";
			this.groupBoxMoment.Size = new System.Drawing.Size(424, 104);
			this.groupBoxMoment.TabIndex = 2;
			this.groupBoxMoment.TabStop = false;
			this.groupBoxMoment.Text = "Zeitraum";
			// 
			// checkBoxMo
			// 
			this.checkBoxMo.Location = new System.Drawing.Point(40, 72);
			this.checkBoxMo.Name = "checkBoxMo";
			this.checkBoxMo.Size = new System.Drawing.Size(48, 24);
			this.checkBoxMo.TabIndex = 13;
			this.checkBoxMo.Text = "Mo";
			// 
			// checkBoxDi
			// 
			this.checkBoxDi.Location = new System.Drawing.Point(88, 72);
			this.checkBoxDi.Name = "checkBoxDi";
			this.checkBoxDi.Size = new System.Drawing.Size(48, 24);
			this.checkBoxDi.TabIndex = 14;
			this.checkBoxDi.Text = "Di";
			// 
			// checkBoxMi
			// 
			this.checkBoxMi.Location = new System.Drawing.Point(136, 72);
			this.checkBoxMi.Name = "checkBoxMi";
			this.checkBoxMi.Size = new System.Drawing.Size(48, 24);
			this.checkBoxMi.TabIndex = 15;
			this.checkBoxMi.Text = "Mi";
			// 
			// checkBoxDo
			// 
			this.checkBoxDo.Location = new System.Drawing.Point(184, 72);
			this.checkBoxDo.Name = "checkBoxDo";
			this.checkBoxDo.Size = new System.Drawing.Size(48, 24);
			this.checkBoxDo.TabIndex = 16;
			this.checkBoxDo.Text = "Do";
			// 
			// checkBoxFr
			// 
			this.checkBoxFr.Location = new System.Drawing.Point(232, 72);
			this.checkBoxFr.Name = "checkBoxFr";
			this.checkBoxFr.Size = new System.Drawing.Size(48, 24);
			this.checkBoxFr.TabIndex = 17;
			this.checkBoxFr.Text = "Fr";
			// 
			// checkBoxSo
			// 
			this.checkBoxSo.Location = new System.Drawing.Point(328, 72);
			this.checkBoxSo.Name = "checkBoxSo";
			this.checkBoxSo.Size = new System.Drawing.Size(64, 24);
			this.checkBoxSo.TabIndex = 19;
			this.checkBoxSo.Text = "So";
			// 
			// checkBoxSa
			// 
			this.checkBoxSa.Location = new System.Drawing.Point(280, 72);
			this.checkBoxSa.Name = "checkBoxSa";
			this.checkBoxSa.Size = new System.Drawing.Size(48, 24);
			this.checkBoxSa.TabIndex = 18;
			this.checkBoxSa.Text = "Sa";
			// 
			// labelDays
			// 
			this.labelDays.Location = new System.Drawing.Point(16, 48);
			this.labelDays.Name = "labelDays";
			this.labelDays.Size = new System.Drawing.Size(400, 24);
			this.labelDays.TabIndex = 17;
			this.labelDays.Text = "nur an folgenden Wochentagen";
			this.labelDays.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelDateTo
			// 
			this.labelDateTo.Location = new System.Drawing.Point(216, 24);
			this.labelDateTo.Name = "labelDateTo";
			this.labelDateTo.Size = new System.Drawing.Size(88, 16);
			this.labelDateTo.TabIndex = 4;
			this.labelDateTo.Text = "bis";
			this.labelDateTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDateFrom
			// 
			this.labelDateFrom.Location = new System.Drawing.Point(16, 24);
			this.labelDateFrom.Name = "labelDateFrom";
			this.labelDateFrom.Size = new System.Drawing.Size(88, 16);
			this.labelDateFrom.TabIndex = 3;
			this.labelDateFrom.Text = "von";
			this.labelDateFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dateTimePickerDateTo
			// 
			this.dateTimePickerDateTo.Checked = false;
			this.dateTimePickerDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerDateTo.Location = new System.Drawing.Point(312, 24);
			this.dateTimePickerDateTo.Name = "dateTimePickerDateTo";
			this.dateTimePickerDateTo.ShowCheckBox = true;
			this.dateTimePickerDateTo.Size = new System.Drawing.Size(96, 20);
			this.dateTimePickerDateTo.TabIndex = 10;
			// 
			// dateTimePickerDateFrom
			// 
			this.dateTimePickerDateFrom.Checked = false;
			this.dateTimePickerDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerDateFrom.Location = new System.Drawing.Point(112, 24);
			this.dateTimePickerDateFrom.Name = "dateTimePickerDateFrom";
			this.dateTimePickerDateFrom.ShowCheckBox = true;
			this.dateTimePickerDateFrom.Size = new System.Drawing.Size(96, 20);
			this.dateTimePickerDateFrom.TabIndex = 9;
			this.dateTimePickerDateFrom.ValueChanged += new System.EventHandler(this.dateTimePickerDateFrom_ValueChanged);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(96, 400);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 20;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(272, 400);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 21;
			this.buttonCancel.Text = "Abbrechen";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// groupBoxTime
			// 
			this.groupBoxTime.Controls.Add(this.labelTimeTo);
			this.groupBoxTime.Controls.Add(this.labelTimeFrom);
			this.groupBoxTime.Controls.Add(this.dateTimePickerTimeTo);
			this.groupBoxTime.Controls.Add(this.dateTimePickerTimeFrom);
			this.groupBoxTime.Location = new System.Drawing.Point(8, 336);
			this.groupBoxTime.Name = "groupBoxTime";
			this.groupBoxTime.Size = new System.Drawing.Size(424, 48);
			this.groupBoxTime.TabIndex = 22;
			this.groupBoxTime.TabStop = false;
			this.groupBoxTime.Text = "groupBoxTime";
			// 
			// labelTimeTo
			// 
			this.labelTimeTo.Location = new System.Drawing.Point(224, 16);
			this.labelTimeTo.Name = "labelTimeTo";
			this.labelTimeTo.Size = new System.Drawing.Size(80, 16);
			this.labelTimeTo.TabIndex = 17;
			this.labelTimeTo.Text = "bis";
			this.labelTimeTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTimeFrom
			// 
			this.labelTimeFrom.Location = new System.Drawing.Point(32, 16);
			this.labelTimeFrom.Name = "labelTimeFrom";
			this.labelTimeFrom.Size = new System.Drawing.Size(72, 16);
			this.labelTimeFrom.TabIndex = 16;
			this.labelTimeFrom.Text = "von";
			this.labelTimeFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dateTimePickerTimeTo
			// 
			this.dateTimePickerTimeTo.Checked = false;
			this.dateTimePickerTimeTo.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dateTimePickerTimeTo.Location = new System.Drawing.Point(312, 14);
			this.dateTimePickerTimeTo.Name = "dateTimePickerTimeTo";
			this.dateTimePickerTimeTo.ShowCheckBox = true;
			this.dateTimePickerTimeTo.ShowUpDown = true;
			this.dateTimePickerTimeTo.Size = new System.Drawing.Size(96, 20);
			this.dateTimePickerTimeTo.TabIndex = 15;
			// 
			// dateTimePickerTimeFrom
			// 
			this.dateTimePickerTimeFrom.Checked = false;
			this.dateTimePickerTimeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dateTimePickerTimeFrom.Location = new System.Drawing.Point(112, 16);
			this.dateTimePickerTimeFrom.Name = "dateTimePickerTimeFrom";
			this.dateTimePickerTimeFrom.ShowCheckBox = true;
			this.dateTimePickerTimeFrom.ShowUpDown = true;
			this.dateTimePickerTimeFrom.Size = new System.Drawing.Size(96, 20);
			this.dateTimePickerTimeFrom.TabIndex = 14;
			// 
			// prefilterRule
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(441, 440);
			this.Controls.Add(this.groupBoxTime);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBoxMoment);
			this.Controls.Add(this.groupBoxISDN);
			this.Controls.Add(this.groupBoxGeneral);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "prefilterRule";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Bearbeiten einer Prefilter-Regel";
			this.Load += new System.EventHandler(this.prefilterRule_Load);
			this.groupBoxGeneral.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPercent)).EndInit();
			this.groupBoxISDN.ResumeLayout(false);
			this.groupBoxMoment.ResumeLayout(false);
			this.groupBoxTime.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion

		/// <summary>
		/// Replaces the designer's fixed captions with strings from L.sOf. Serialization later
		/// compares combo texts against these same strings, so the two must come from the same
		/// source.
		/// </summary>
		private void LocalizeComponent()
		{
			this.comboBoxDir.Items.Add(L.sOf(ResId.PREFILTER_COMBO_DIR_BI));
			this.comboBoxDir.Items.Add(L.sOf(ResId.PREFILTER_COMBO_DIR_IN));
			this.comboBoxDir.Items.Add(L.sOf(ResId.PREFILTER_COMBO_DIR_OUT));

			this.labelDir.Text = L.sOf(ResId.PREFILTER_LABEL_DIR);

			this.Text = L.sOf(ResId.PREFILTER_TITLE);
			
			this.groupBoxGeneral.Text = L.sOf(ResId.PREFILTER_GROUP_GEN);
			this.labelName.Text = L.sOf(ResId.PREFILTER_LABEL_NAME);
			this.labelPercent.Text = L.sOf(ResId.PREFILTER_LABEL_PERCENT);
			this.labelAction.Text = L.sOf(ResId.PREFILTER_LABEL_ACTION);
			// The Action combo starts with the overall text, which is not one of its items;
			// serialize maps any unmatched text to action code 1.
			this.comboBoxAction.Text = L.sOf(ResId.PREFILTER_COMBO_OVERALL);
			this.comboBoxAction.Items.Add(L.sOf(ResId.PREFILTER_COMBO_SENDFILE));
			this.comboBoxAction.Items.Add(L.sOf(ResId.PREFILTER_COMBO_DELETE));
			this.comboBoxAction.Items.Add(L.sOf(ResId.PREFILTER_COMBO_NOSERVE));
			
			this.groupBoxISDN.Text = L.sOf(ResId.PREFILTER_GROUP_ISDN);
			this.labelOAD.Text = L.sOf(ResId.PREFILTER_LABEL_OAD);
			this.checkBoxOADAnon.Text = L.sOf(ResId.PREFILTER_CHK_ANONYMOUS);
			this.labelDAD.Text = L.sOf(ResId.PREFILTER_LABEL_DAD);
			this.checkBoxDADAnon.Text = L.sOf(ResId.PREFILTER_CHK_ANONYMOUS);
			
			this.groupBoxMoment.Text = L.sOf(ResId.PREFILTER_GROUP_MOMENT);
			this.labelDateFrom.Text = L.sOf(ResId.PREFILTER_LABEL_DATE_FROM);
			this.labelDateTo.Text = L.sOf(ResId.PREFILTER_LABEL_DATE_TO);

			this.groupBoxTime.Text = L.sOf(ResId.PREFILTER_GROUP_TIME);
			this.labelTimeFrom.Text = L.sOf(ResId.PREFILTER_LABEL_TIME_FROM);
			this.labelTimeTo.Text = L.sOf(ResId.PREFILTER_LABEL_TIME_TO);

			this.labelDays.Text = L.sOf(ResId.PREFILTER_LABEL_WEEKDAYS);
			this.checkBoxMo.Text = L.sOf(ResId.WDAY_MONDAY);
			this.checkBoxDi.Text = L.sOf(ResId.WDAY_TUESDAY);
			this.checkBoxMi.Text = L.sOf(ResId.WDAY_WEDNESDAY);
			this.checkBoxDo.Text = L.sOf(ResId.WDAY_THURSDAY);
			this.checkBoxFr.Text = L.sOf(ResId.WDAY_FRIDAY);
			this.checkBoxSa.Text = L.sOf(ResId.WDAY_SATURDAY);
			this.checkBoxSo.Text = L.sOf(ResId.WDAY_SUNDAY);
		}




		/// <summary>
		/// Gives the rule name as the form's string form.
		/// </summary>
		public override string ToString()
		{
			return this.textBoxName.Text;
		}

		/// <summary>
		/// Clearing valid first means that closing the window any way other than a successful OK
		/// returns false.
		/// </summary>
		public bool Dialog()
		{
			this.valid = false;
			this.ShowDialog();
			return this.valid;
		}

		/// <summary>
		/// Shows the form modally with the name field locked, so an existing rule's name cannot
		/// change; the result is ignored and the field is re-enabled afterwards.
		/// </summary>
		public void Edit()
		{
			this.textBoxName.Enabled = false;
			this.ShowDialog();
			this.textBoxName.Enabled = true;
		}
		
		private void buttonOK_Click(object sender, System.EventArgs e)
        {
			if(this.validate())
 			{
				this.valid = true;
			}
			// The form closes even when validation fails; valid then stays false, so Dialog
			// reports the rule as not accepted.
			this.Close();
		}

		private bool validate()
		{
			return true;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
        {
			// The designer also gives this button DialogResult.Cancel; this handler additionally
			// clears valid.
			this.valid = false;
			this.Close();
		}



		/// <summary>
		/// Fields: 0 name, 1 originating number, 2 its flag, 3 destination number, 4 its flag, 5–6
		/// date from/to, 7–8 time from/to, 9 weekdays, 10 direction, 11 percent, 12 action.
		/// int.Parse and DateTime throw on malformed input, leaving the controls set so far already
		/// changed.
		/// </summary>
		public void deserialize(string value)
		{
			string[] fields = value.Split(',');
			// Any other field count leaves every control untouched and only refreshes the form.
			if(fields.Length == 13)
			{
				this.textBoxName.Text = fields[0];
				this.textBoxOAD.Text = fields[1];
				// Only an exact "A" checks the box; every other value unchecks it.
				if(0 == fields[2].CompareTo("A"))
				{
					this.checkBoxOADAnon.Checked = true;
				}
				else
				{
					this.checkBoxOADAnon.Checked = false;
				}
				this.textBoxDAD.Text = fields[3];
				if(0 == fields[4].CompareTo("A"))
				{
					this.checkBoxDADAnon.Checked = true;
				}
				else
				{
					this.checkBoxDADAnon.Checked = false;
				}
				int d = int.Parse(fields[5]);
				bool checkflag;
				// A leading minus marks the picker as unchecked, and the number is negated back to
				// its magnitude. "-0" also counts as unchecked, because the test looks at the text
				// rather than the sign of d.
				if(fields[5].StartsWith("-"))
				{
					checkflag = false;
					d = - d;
				}
				else
				{
					checkflag = true;
				}
				// Splits yyyymmdd by integer division: year = d/10000, then month and day from the
				// remaining four digits.
				int year = d / 10000;
				d = d - 10000 * year;
				int month = d / 100;
				d = d - 100 * month;
				int day = d;
				// An out-of-range month or day, such as 13 or 00, makes the DateTime constructor
				// throw.
				this.dateTimePickerDateFrom.Value = new DateTime(year, month, day);
				this.dateTimePickerDateFrom.ShowCheckBox = false;
				this.dateTimePickerDateFrom.Checked = checkflag;
				this.dateTimePickerDateFrom.ShowCheckBox = true;
				
				d = int.Parse(fields[6]);
				if(fields[6].StartsWith("-"))
				{
					d = - d;
					checkflag = false;
				}
				else
				{
					checkflag = true;
				}
				year = d / 10000;
				d = d - 10000 * year;
				month = d / 100;
				d = d - 100 * month;
				day = d;
				this.dateTimePickerDateTo.Value = new DateTime(year, month, day);
				this.dateTimePickerDateTo.ShowCheckBox = false;
				this.dateTimePickerDateTo.Checked = checkflag;
				this.dateTimePickerDateTo.ShowCheckBox = true;

				
				d = int.Parse(fields[7]);
				if(fields[7].StartsWith("-"))
				{
					d = - d;
					checkflag = false;
				}
				else
				{
					checkflag = true;
				}
				// Same split as the dates, as hhmmss. For example, "-073015" gives d = 73015, so
				// hour 7, min 30, sec 15 and the picker is unchecked.
				int hour = d / 10000;
				d = d - 10000 * hour;
				int min = d / 100;
				d = d - 100 * min;
				int sec = d;
				// A time picker needs a full DateTime, so a fixed date carries the time; serialize
				// writes back only hour, minute and second.
				this.dateTimePickerTimeFrom.Value = new DateTime(2005, 11, 01, hour, min, sec, 0);
				this.dateTimePickerTimeFrom.ShowCheckBox = false;
				this.dateTimePickerTimeFrom.Checked = checkflag;
				this.dateTimePickerTimeFrom.ShowCheckBox = true;
				
				d = int.Parse(fields[8]);
				if(fields[8].StartsWith("-"))
				{
					d = - d;
					checkflag = false;
				}
				else
				{
					checkflag = true;
				}
				hour = d / 10000;
				d = d - 10000 * hour;
				min = d / 100;
				d = d - 100 * min;
				sec = d;
				this.dateTimePickerTimeTo.Value = new DateTime(2005, 11, 01, hour, min, sec, 0);
				this.dateTimePickerTimeTo.ShowCheckBox = false;
				this.dateTimePickerTimeTo.Checked = checkflag;
				this.dateTimePickerTimeTo.ShowCheckBox = true;
				
				// A weekday field shorter than seven characters ends parsing here. Weekdays,
				// direction, percent and action keep their previous values, and the Refresh below
				// is skipped.
				if(fields[9].Length < 7)
				{
					return;
				}
				// Characters are read by position, Monday through Sunday, and only their case
				// matters. Lowercase clears the box; any other character, including a digit, sets
				// it.
				this.checkBoxMo.Checked = !Char.IsLower(fields[9], 0);
				this.checkBoxDi.Checked = !Char.IsLower(fields[9], 1);
				this.checkBoxMi.Checked = !Char.IsLower(fields[9], 2);
				this.checkBoxDo.Checked = !Char.IsLower(fields[9], 3);
				this.checkBoxFr.Checked = !Char.IsLower(fields[9], 4);
				this.checkBoxSa.Checked = !Char.IsLower(fields[9], 5);
				this.checkBoxSo.Checked = !Char.IsLower(fields[9], 6);
				
				
				// "I" is incoming and "O" is outgoing. Anything else, including the "A" that
				// serialize writes, selects both directions.
				switch(fields[10])
				{
					case "I":
						this.comboBoxDir.Text = L.sOf(ResId.PREFILTER_COMBO_DIR_IN);
						break;
					case "O":
						this.comboBoxDir.Text = L.sOf(ResId.PREFILTER_COMBO_DIR_OUT);
						break;
					default:
						this.comboBoxDir.Text = L.sOf(ResId.PREFILTER_COMBO_DIR_BI);
						break;
				}
				// The NumericUpDown throws if the value lies outside its Minimum and Maximum.
				this.numericUpDownPercent.Value = (decimal) int.Parse(fields[11]);
				// Action code 0 means delete and 2 means no-serve; every other number selects
				// send-file, which serialize writes as 1.
				if(int.Parse(fields[12]) == 0)
				{
					this.comboBoxAction.Text = L.sOf(ResId.PREFILTER_COMBO_DELETE);
				}
				else if(int.Parse(fields[12]) == 2)
				{
					this.comboBoxAction.Text = L.sOf(ResId.PREFILTER_COMBO_NOSERVE);
				}
				else
				{
					this.comboBoxAction.Text = L.sOf(ResId.PREFILTER_COMBO_SENDFILE);
				}

			}
			this.Refresh();
			
		}



		/// <summary>
		/// Writes the fields in the order deserialize reads them. The name and number texts are
		/// copied as typed, so a comma in them changes the field count and deserialize would then
		/// ignore the string.
		/// </summary>
		public string serialize()
		{
			string result;
			
			result = this.textBoxName.Text + ",";
			result = result + this.textBoxOAD.Text + ",";
			result = result + ((this.checkBoxOADAnon.Checked)?"A":"N") + ",";
			result = result + this.textBoxDAD.Text + ",";
			result = result + ((this.checkBoxDADAnon.Checked)?"A":"N") + ",";
			
			// An unchecked picker still writes its value, prefixed with a minus, so the date
			// survives a reload. The year is padded to four digits and the month and day to two.
			result = result
				+ ((this.dateTimePickerDateFrom.Checked)?"":"-")
				+ this.dateTimePickerDateFrom.Value.Year.ToString("d4")
				+ this.dateTimePickerDateFrom.Value.Month.ToString("d2")
				+ this.dateTimePickerDateFrom.Value.Day.ToString("d2")
				+ ",";
			result = result
				+ ((this.dateTimePickerDateTo.Checked)?"":"-")
				+ this.dateTimePickerDateTo.Value.Year.ToString("d4")
				+ this.dateTimePickerDateTo.Value.Month.ToString("d2")
				+ this.dateTimePickerDateTo.Value.Day.ToString("d2")
				+ ",";
	
			result = result
				+ ((this.dateTimePickerTimeFrom.Checked)?"":"-")
				+ this.dateTimePickerTimeFrom.Value.Hour.ToString("d2")
				+ this.dateTimePickerTimeFrom.Value.Minute.ToString("d2")
				+ this.dateTimePickerTimeFrom.Value.Second.ToString("d2")
				+ ",";
			result = result
				+ ((this.dateTimePickerTimeTo.Checked)?"":"-")
				+ this.dateTimePickerTimeTo.Value.Hour.ToString("d2")
				+ this.dateTimePickerTimeTo.Value.Minute.ToString("d2")
				+ this.dateTimePickerTimeTo.Value.Second.ToString("d2")
				+ ",";
			// One letter per day, uppercase when checked. Tuesday and Thursday share T and
			// Saturday and Sunday share S, since deserialize relies only on position and case.
			result = result
				+ ((this.checkBoxMo.Checked)?"M":"m")
				+ ((this.checkBoxDi.Checked)?"T":"t")
				+ ((this.checkBoxMi.Checked)?"W":"w")
				+ ((this.checkBoxDo.Checked)?"T":"t")
				+ ((this.checkBoxFr.Checked)?"F":"f")
				+ ((this.checkBoxSa.Checked)?"S":"s")
				+ ((this.checkBoxSo.Checked)?"S,":"s,");
			// The combo text starts as the designer text "comboBoxDir", which matches neither
			// string and therefore serializes as "A".
			if(0 == this.comboBoxDir.Text.CompareTo(L.sOf(ResId.PREFILTER_COMBO_DIR_IN)))
			{
				result = result + "I,";
			}
			else if(0 == this.comboBoxDir.Text.CompareTo(L.sOf(ResId.PREFILTER_COMBO_DIR_OUT)))
			{
				result = result + "O,";
			}
			else
			{
				result = result + "A,";
			}
			result = result + this.numericUpDownPercent.Value + ",";
			// Any text that is neither delete nor no-serve, including the initial overall caption,
			// becomes 1.
			if(0 == this.comboBoxAction.Text.CompareTo(L.sOf(ResId.PREFILTER_COMBO_DELETE)))
			{
				result = result + "0";
			}
			else if(0 == this.comboBoxAction.Text.CompareTo(L.sOf(ResId.PREFILTER_COMBO_NOSERVE)))
			{
				result = result + "2";
			}
			else
			{
				result = result + "1";
			}
			return result;
		}

		private void dateTimePickerDateFrom_ValueChanged(object sender, System.EventArgs e)
		{
		
		}

		private void prefilterRule_Load(object sender, System.EventArgs e)
		{
			// Pinning minimum and maximum size to the loaded size prevents any resizing, on top of
			// the fixed dialog border.
			this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;
		}
    }
}
