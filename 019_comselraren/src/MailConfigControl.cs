/*
 * Edits the SMTP, error-report and recording-mail settings held in a MailSettingsModel. The
 * settings are loaded from persistence into the controls by ApplyModelToControls and read back by
 * ReadModelFromControls. Modified compares a freshly read model with the stored one, and nearly
 * every change handler ends in SetApplyDiscardButtonStates, so Apply and Discard are enabled only
 * while the controls differ from the stored model. Below parameter schema 12, addresses are typed
 * as text. From schema 12 on, they are chosen as object indices through EmailAddressManagerForm,
 * and the read-only text boxes show that form's Summary.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren {
	/// <summary>
	/// Config control for SMTP, error report and file content report email settings
	/// </summary>
	public partial class MailConfigControl : ConfigControlBase, ILocalizableComponent {
		/// <summary>
		/// Set when the placeholder tooltip has been shown, so the next click on the link hides it
		/// instead of showing it again.
		/// </summary>
		private bool showToolTip;

		// objectidx of the selected admin mail address object
		private int adminAddressIdx;

		// objectidx of the selected sender mail address object
		private int senderIdx;

		private L.AutoUpdater localizationUpdater;

		/// <summary>
		/// Baseline settings, last loaded or saved; Modified compares against it and Discard
		/// restores it.
		/// </summary>
		private MailSettingsModel model;

		/// <summary>
		/// True while ApplyModelToControls fills the controls, so the change events it raises do
		/// not recompute button states against a half-applied model.
		/// </summary>
		private bool applyingModel;

		/// <summary>
		/// <see cref="ConfigControlBase.ConfigControlBase(Form, HelpBrowser, IConfigPersistence, IRecordingServiceControl, IRemoteFileAccess, ServerVersionModel, LoginModel)"/>
		/// </summary>
		public MailConfigControl(Form parent, HelpBrowser helpBrowser, IConfigPersistence persistence, IRecordingServiceControl recordingServiceControl, IRemoteFileAccess remoteFileAccess, ServerVersionModel serverVersion, LoginModel loginModel)
			: base(parent, helpBrowser, persistence, recordingServiceControl, remoteFileAccess, serverVersion, loginModel) {

			InitializeComponent();

			this.localizationUpdater = new L.AutoUpdater(this);

			// The same schema check appears in ApplyModelToControls and ReadModelFromControls; all
			// three must agree on whether addresses are text or indices.
			if (this.serverVersion.ParamsSchema < 12) {
				// objects not supported
				this.buttonBrowseAdminAddress.Visible = false;
				this.buttonBrowseSender.Visible = false;
				this.textBoxAdminAddress.ReadOnly = false;
				this.textBoxSender.ReadOnly = false;
			} else {
				// objects supported
				this.buttonBrowseAdminAddress.Visible = true;
				this.buttonBrowseSender.Visible = true;
				this.textBoxAdminAddress.ReadOnly = true;
				this.textBoxSender.ReadOnly = true;
			}

			this.model = this.persistence.MailSettings;
			// Loads the stored settings into the controls; once loaded, the controls normally
			// equal the model, so Apply and Discard start disabled.
			this.ApplyModelToControls(this.model);

			this.SetApplyDiscardButtonStates();
		}

		/// <summary>
		/// Localizes fixed GUI text. <see cref="ILocalizableComponent"/>
		/// </summary>
		public void LocalizeComponent() {
			this.Text = L.SOf("Configure Mail Settings");

			this.groupBoxServer.Text = L.SOf("Mail Server");
			this.groupBoxSecurity.Text = L.SOf("Security");
			this.groupBoxErrorReport.Text = L.SOf("Parameters for Sending Error Reports by E-Mail");
			this.groupBoxContent.Text = L.SOf("Parameters for Sending Recordings by E-Mail");

			this.buttonDiscard.Text = L.SOf("Discard");
			this.buttonApply.Text = L.SOf("Apply");
			this.buttonNoRelay.Text = L.SOf("No Relay");

			this.labelServer.Text = L.SOf("Server");
			this.labelPort.Text = L.SOf("Port number");
			this.labelUser.Text = L.SOf("User Name");
			this.labelPassword.Text = L.SOf("Password");
			this.labelTLS.Text = L.SOf("Connection security");

			this.labelAdminAddress.Text = L.SOf("Admin Mail Address");
			this.labelMinInterval.Text = L.SOf("Min. Report Interval");

			this.labelSender.Text = L.SOf("Sender");
			this.labelSubject.Text = L.SOf("Subject");
			this.labelMsg.Text = L.SOf("mail settings", "Message");

			// Clear drops the selection, so the index is saved and restored to keep the TLS choice
			// across relocalization. Item order is the stored SmtpTls value: 0 insecure, 1 try
			// TLS, 2 use TLS.
			int selectedIndexTLS = this.comboBoxTLS.SelectedIndex;
			this.comboBoxTLS.Items.Clear();
			this.comboBoxTLS.Items.Add(L.SOf("Insecure connection"));
			this.comboBoxTLS.Items.Add(L.SOf("Try TLS"));
			this.comboBoxTLS.Items.Add(L.SOf("Use TLS"));
			this.comboBoxTLS.SelectedIndex = selectedIndexTLS;

			this.AdjustControlWidth(new Control[] { this.labelServer, this.labelPort, this.labelUser,
				this.labelPassword, this.labelTLS, this.labelAdminAddress, this.labelMinInterval,
				this.labelSender, this.labelSubject, this.labelMsg });
		}

		/// <summary>
		/// <see cref="ConfigControlBase.Modified"/>
		/// </summary>
		public override bool Modified {
			// Builds a complete model from the controls on every call and uses Equals against the
			// baseline; with no baseline it reports unmodified.
			get {
				if (this.model != null) {
					MailSettingsModel currentSettings = this.ReadModelFromControls();
					if (currentSettings != null) {
						return !currentSettings.Equals(this.model);
					}
				}

				return false;
			}
		}

		/// <summary>
		/// <see cref="ConfigControlBase.Save()"/>
		/// </summary>
		/// <exception cref="MailException">error setting smtp params</exception>
		public override void Save() {
			// The baseline is replaced first, so after saving, Modified sees controls equal to the
			// model.
			this.model = this.ReadModelFromControls();
			this.persistence.MailSettings = this.model;
		}

		/// <summary>
		/// Sets a mail model to the GUI components
		/// </summary>
		/// <param name="model">mail model for SMTP, error report and file content report email parameters</param>
		private void ApplyModelToControls(MailSettingsModel model) {
			this.applyingModel = true;

			this.textBoxServer.Text = model.SmtpHost;
			// Called right after the host is set, so port, user and password are enabled only when
			// a host is present.
			this.SetServerSettingsState();
			// NumericUpDown rejects values outside its 1 to 65535 range with an exception.
			this.numericUpDownPort.Value = model.SmtpPort;
			this.textBoxUser.Text = model.SmtpUser;
			this.textBoxPassword.Text = model.SmtpPass;
			// SmtpTls is used directly as the combo index, which needs the three items to be
			// present already.
			this.comboBoxTLS.SelectedIndex = model.SmtpTls;
			// The interval is stored in seconds and shown as an offset from the picker's MinDate;
			// for example, 5400 appears as 01:30.
			this.dateTimePickerMinInterval.Value = this.dateTimePickerMinInterval.MinDate.AddSeconds(model.AdminAlertMinInterval);
			this.textBoxSubject.Text = model.RecordingMailSubjectTemplate;
			// The stored template uses CRLF line breaks; ReadModelFromControls converts them back.
			this.textBoxMsg.Text = model.RecordingMailMsgTemplate.Replace("\r\n", Environment.NewLine);

			if (this.serverVersion.ParamsSchema < 12) {
				// objects not supported
				this.textBoxAdminAddress.Text = model.AdminAddress;
				this.textBoxSender.Text = model.From;
			} else {
				// objects supported
				this.adminAddressIdx = model.AdminAddressIdx;
				this.senderIdx = model.FromIdx;

				// The form is never shown here; it only turns each stored index into its Summary
				// text.
				using (EmailAddressManagerForm form = new EmailAddressManagerForm(
					this.helpBrowser, this.persistence, null, this.serverVersion)) {

					form.SelectedIndex = this.adminAddressIdx;
					this.textBoxAdminAddress.Text = form.Summary;

					form.SelectedIndex = this.senderIdx;
					this.textBoxSender.Text = form.Summary;
				}
			}

			// The flag is cleared before the final state updates, so the Apply and Discard buttons
			// are computed once against the fully applied controls.
			this.applyingModel = false;
			this.SetApplyDiscardButtonStates();
			this.SetTestButtonState();
		}

		/// <summary>
		/// Reads a mail model from the GUI components
		/// </summary>
		/// <returns>mail model with current values from the GUI components</returns>
		private MailSettingsModel ReadModelFromControls() {
			MailSettingsModel settings = new MailSettingsModel();

			settings.SmtpHost = this.textBoxServer.Text;
			settings.SmtpPort = (int)this.numericUpDownPort.Value;
			settings.SmtpUser = this.textBoxUser.Text;
			settings.SmtpPass = this.textBoxPassword.Text;
			settings.SmtpTls = this.comboBoxTLS.SelectedIndex;
			// Reverses the MinDate offset: 01:30:00 gives 1*3600 + 30*60 + 0 = 5400 seconds. Days
			// are ignored, and the designer's MaxDate limits the picker to one day.
			settings.AdminAlertMinInterval = this.dateTimePickerMinInterval.Value.Hour * 3600
				+ this.dateTimePickerMinInterval.Value.Minute * 60 + this.dateTimePickerMinInterval.Value.Second;
			settings.RecordingMailSubjectTemplate = this.textBoxSubject.Text;
			settings.RecordingMailMsgTemplate = this.textBoxMsg.Text.Replace(Environment.NewLine, "\r\n");

			if (this.serverVersion.ParamsSchema < 12) {
				// objects not supported
				settings.AdminAddress = this.textBoxAdminAddress.Text;
				settings.From = this.textBoxSender.Text;
			} else {
				// objects supported
				settings.AdminAddressIdx = this.adminAddressIdx;
				settings.FromIdx = this.senderIdx;
			}

			return settings;
		}

		/// <summary>
		/// Ensures GUI components are in a proper state depending on SMTP server setting
		/// </summary>
		private void SetServerSettingsState() {
			// An empty host means no relay server, so the port and credential fields are disabled
			// rather than cleared.
			if (string.IsNullOrEmpty(this.textBoxServer.Text)) {
				this.labelPort.Enabled = this.numericUpDownPort.Enabled = false;
				this.labelUser.Enabled = this.textBoxUser.Enabled = false;
				this.labelPassword.Enabled = this.textBoxPassword.Enabled = false;
				this.textBoxServer.Text = "";
			} else {
				this.labelPort.Enabled = this.numericUpDownPort.Enabled = true;
				this.labelUser.Enabled = this.textBoxUser.Enabled = true;
				this.labelPassword.Enabled = this.textBoxPassword.Enabled = true;
			}
		}

		private void textBoxServer_TextChanged(object sender, EventArgs e) {
			this.SetServerSettingsState();
			this.SetApplyDiscardButtonStates();
		}

		/// <summary>
		/// Test needs both a recipient and a sender, each given either as typed text or as a
		/// nonzero index. Index 0 means none selected, as the delete handlers set it.
		/// </summary>
		private void SetTestButtonState() {
			this.buttonTest.Enabled = (!string.IsNullOrEmpty(this.textBoxAdminAddress.Text) || this.adminAddressIdx != 0)
				&& (!string.IsNullOrEmpty(this.textBoxSender.Text) || this.senderIdx != 0);
		}

		private void SetApplyDiscardButtonStates() {
			if (!this.applyingModel) {
				// Both buttons always share one state, based on Modified.
				this.buttonApply.Enabled = this.buttonDiscard.Enabled = this.Modified;
			}
		}

		private void textBoxAdminAddress_TextChanged(object sender, EventArgs e) {
			this.SetTestButtonState();
			this.SetApplyDiscardButtonStates();
		}

		private void textBoxSender_TextChanged(object sender, EventArgs e) {
			this.SetTestButtonState();
			this.SetApplyDiscardButtonStates();
		}

		private void buttonNoRelay_Click(object sender, EventArgs e) {
			// If the text actually changes, TextChanged also runs these updates; the explicit
			// calls cover a host that was already empty.
			this.textBoxServer.Text = string.Empty;
			this.SetServerSettingsState();
			this.SetApplyDiscardButtonStates();
		}

		private void buttonTest_Click(object sender, EventArgs e) {
			// The test uses the current, possibly unsaved control values, not the stored model.
			using (TestMailForm testMailForm = new TestMailForm(this.ReadModelFromControls(), this.serverVersion, this.persistence)) {
				testMailForm.ShowDialog(this.parentForm);
			}
		}

		private void linkLabelMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			// The x position starts from this control's screen origin minus its Location, then
			// adds the content group box and subject box offsets, the subject box width and a
			// 10-pixel gap. The y position uses the same offsets without the width.
			if (!this.showToolTip) {
				// screen position of this control
				Point screenOrigin = this.PointToScreen(new Point(0, 0));
				this.toolTipPlaceholder.Show(L.SOf(
					"You can use following placeholders for the mail subject and message:\n\n" +
					"      %f: calling party number,\n" +
					"      %t: called party number,\n" +
					"      %d: device name,\n" +
					"      %T: recording time.").Replace("\n", "\r\n"),
					 this, screenOrigin.X - this.Location.X + this.groupBoxContent.Location.X + this.textBoxSubject.Location.X
					+ this.textBoxSubject.Width + 10,
					screenOrigin.Y - this.Location.Y + this.groupBoxContent.Location.Y + this.textBoxSubject.Location.Y);
			} else {
				this.toolTipPlaceholder.Hide(this);
			}
			// Flipped after every click, so clicks alternate between showing and hiding the
			// tooltip.
			this.showToolTip = !this.showToolTip;
		}

		private void buttonBrowseAdminAddress_Click(object sender, EventArgs e) {
			using (EmailAddressManagerForm form = new EmailAddressManagerForm(
				this.helpBrowser, this.persistence, null, this.serverVersion)) {

				// Preselects the current admin address; a cancelled dialog leaves both the text
				// and the index unchanged.
				form.SelectedIndex = this.adminAddressIdx;

				if (form.ShowDialog(this.parentForm) == DialogResult.OK) {
					this.textBoxAdminAddress.Text = form.Summary;
					// Setting Text already fired TextChanged with the old index, so the states are
					// recomputed after the index is updated.
					this.adminAddressIdx = form.SelectedIndex;
					this.SetApplyDiscardButtonStates();
				}
			}
		}

		private void buttonBrowseSender_Click(object sender, EventArgs e) {
			using (EmailAddressManagerForm form = new EmailAddressManagerForm(
				this.helpBrowser, this.persistence, null, this.serverVersion)) {

				// Same flow as the admin address browse, applied to the sender index.
				form.SelectedIndex = this.senderIdx;

				if (form.ShowDialog(this.parentForm) == DialogResult.OK) {
					this.textBoxSender.Text = form.Summary;
					this.senderIdx = form.SelectedIndex;
					this.SetApplyDiscardButtonStates();
				}
			}
		}

		private void buttonDeleteAdminAddress_Click(object sender, EventArgs e) {
			this.textBoxAdminAddress.Text = "";
			// Index 0 stands for no selected object; the text is cleared first, so the final call
			// sees both values reset.
			this.adminAddressIdx = 0;
			this.SetApplyDiscardButtonStates();
		}

		private void buttonDeleteSender_Click(object sender, EventArgs e) {
			this.textBoxSender.Text = "";
			this.senderIdx = 0;
			this.SetApplyDiscardButtonStates();
		}

		private void buttonApply_Click(object sender, EventArgs e) {
			// After saving, the controls equal the new baseline, so recomputing disables Apply and
			// Discard.
			this.Save();
			this.SetApplyDiscardButtonStates();
		}

		private void buttonDiscard_Click(object sender, EventArgs e) {
			// Reloading the baseline also recomputes Apply, Discard and Test at its end.
			this.ApplyModelToControls(this.model);
		}

		/// <summary>
		/// This and the remaining value-change handlers only refresh Apply and Discard, because
		/// these fields do not affect Test or server field enablement.
		/// </summary>
		private void dateTimePickerMinInterval_ValueChanged(object sender, EventArgs e) {
			this.SetApplyDiscardButtonStates();
		}

		private void textBoxSubject_TextChanged(object sender, EventArgs e) {
			this.SetApplyDiscardButtonStates();
		}

		private void textBoxMsg_TextChanged(object sender, EventArgs e) {
			this.SetApplyDiscardButtonStates();
		}

		private void comboBoxTLS_SelectedIndexChanged(object sender, EventArgs e) {
			this.SetApplyDiscardButtonStates();
		}

		private void textBoxPassword_TextChanged(object sender, EventArgs e) {
			this.SetApplyDiscardButtonStates();
		}

		private void textBoxUser_TextChanged(object sender, EventArgs e) {
			this.SetApplyDiscardButtonStates();
		}

		private void numericUpDownPort_ValueChanged(object sender, EventArgs e) {
			this.SetApplyDiscardButtonStates();
		}
	}
}
