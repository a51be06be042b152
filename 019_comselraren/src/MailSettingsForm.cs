/*
 * Edits mail settings: the SMTP server, port, credentials and TLS mode, the admin and sender
 * addresses, the minimum report interval, and the recording subject and message. Callers set the
 * Smtp* properties after construction and read them back when the dialog closes, and each property
 * maps straight onto a control. The constructor shows or hides controls according to
 * serverParamsSchemaVersion. Addresses are either typed in or chosen by index through
 * EmailAddressManagerForm, and the text box then shows that form's Summary. setServerSettingsState
 * and setTestButtonState keep control enablement in step with field contents.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren {
  using L=Localization;

  public partial class MailSettingsForm : SheetForm, Localization.ILocalizableComponent {
    /// <summary>
    /// The helpBrowser, reg, rel and serverParamsSchemaVersion fields are kept only to construct
    /// EmailAddressManagerForm instances for address lookup and browsing.
    /// </summary>
    HelpBrowser helpBrowser;
    IRegistry reg;
    Release rel;
    int serverParamsSchemaVersion;
    /// <summary>
    /// Tracks whether the placeholder tooltip is currently shown, so the link toggles it.
    /// </summary>
    bool showToolTip = false;
    /// <summary>
    /// These indexes come from EmailAddressManagerForm. An index of 0 counts as no selection for
    /// the Test button and is what the delete buttons reset to.
    /// </summary>
    int adminAddressIdx = 0;
    int senderIdx = 0;

    private L.AutoUpdater localizationUpdater;
    
    public MailSettingsForm(Form parent, HelpBrowser helpBrowser, IRegistry reg, Release rel, int serverParamsSchemaVersion) {
      InitializeComponent();
      this.Icon = parent.Icon;
      localizationUpdater = new L.AutoUpdater(this);
      // Below version 3 the error report group is hidden and the form shrinks by the gap between
      // it and the content group; with the designer positions that is 298 - 210 = 88 pixels.
      if (serverParamsSchemaVersion < 3) {
        this.groupBoxErrorReport.Visible = false;
        textBoxAdminAddress.Visible = false;
        dateTimePickerMinInterval.Visible = false;
        this.Size = new System.Drawing.Size(Size.Width, Size.Height - (groupBoxContent.Location.Y - groupBoxErrorReport.Location.Y));
      }
      // From version 12 on, addresses are picked with the browse buttons and the boxes are
      // read-only; below that, they are typed in directly.
      if (serverParamsSchemaVersion < 12) {
        buttonBrowseAdminAddress.Visible = false;
        buttonBrowseSender.Visible = false;
        textBoxAdminAddress.ReadOnly = false;
        textBoxSender.ReadOnly = false;
      }
      else {
        buttonBrowseAdminAddress.Visible = true;
        buttonBrowseSender.Visible = true;
        textBoxAdminAddress.ReadOnly = true;
        textBoxSender.ReadOnly = true;
      }
      this.helpBrowser = helpBrowser;
      this.reg = reg;
      this.rel = rel;
      this.serverParamsSchemaVersion = serverParamsSchemaVersion;
    }

    public void LocalizeComponent() {
      this.Text = L.sOf("Configure Mail Settings");

      this.groupBoxServer.Text = L.sOf("Mail Server");
      this.groupBoxSecurity.Text = L.sOf("Security");
      this.groupBoxErrorReport.Text = L.sOf("Parameters for Sending Error Reports by E-Mail");
      this.groupBoxContent.Text = L.sOf("Parameters for Sending Recordings by E-Mail");

      this.buttonCancel.Text = L.sOf("Cancel");
      this.buttonApply.Text = L.sOf("Apply");
      this.buttonNoRelay.Text = L.sOf("No Relay");

      this.labelServer.Text = L.sOf("Server");
      this.labelPort.Text = L.sOf("Port number");
      this.labelUser.Text = L.sOf("User Name");
      this.labelPassword.Text = L.sOf("Password");
      this.labelTLS.Text = L.sOf("Connection security");
      this.labelAdminAddress.Text = L.sOf("Admin Mail Address");
      this.labelMinInterval.Text = L.sOf("Min. Report Interval");

      this.labelSender.Text = L.sOf("Sender");
      this.labelSubject.Text = L.sOf("Subject");
      this.labelMsg.Text = L.sOf("mail settings", "Message");

      // Clearing the items resets SelectedIndex, so the old index is saved and reapplied to the
      // three rebuilt entries. If the old index was -1, nothing stays selected.
      int idx = this.comboBoxTLS.SelectedIndex;
      this.comboBoxTLS.Items.Clear();
      this.comboBoxTLS.Items.Add(L.sOf("Insecure connection"));
      this.comboBoxTLS.Items.Add(L.sOf("Try TLS"));
      this.comboBoxTLS.Items.Add(L.sOf("Use TLS"));
      this.comboBoxTLS.SelectedIndex = idx;

      // All labels get the widest preferred width, so the value columns line up across the group
      // boxes after translation.
      adjustControlWidth(new Control[] { labelServer, labelPort, labelUser, labelPassword, labelTLS, labelAdminAddress, labelMinInterval, labelSender, labelSubject, labelMsg });
    }

    /// <summary>
    /// The first pass finds the largest preferred width and the second applies it to every control.
    /// </summary>
    private void adjustControlWidth(Control[] controls) {
      int w = 0;
      foreach (Control c in controls) {
        if (w < c.PreferredSize.Width) { w = c.PreferredSize.Width; }
      }
      foreach (Control c in controls) {
        c.Width = w;
      }
    }

    public enum UseTls { No = 0, Try, Always };
    /// <summary>
    /// Maps a combo index to its label. Any value outside 0..2, such as -1 when nothing is
    /// selected, matches no case and returns an empty string.
    /// </summary>
    private string printTls(int tls) {
      switch ((UseTls)Enum.ToObject(typeof(UseTls), tls)) {
      case UseTls.No: return L.sOf("Insecure connection");
      case UseTls.Try: return L.sOf("Try TLS");
      case UseTls.Always: return L.sOf("Use TLS");
      }
      return "";
    }

    public string Summary {
      get {
        if (string.IsNullOrEmpty(textBoxServer.Text)) {
          return L.sOf("Direct delivery") + ", " + printTls(SmtpTls);
        }
        else {
          return L.sOf("Use mail relay") + " '" + SmtpUser + "'@" + SmtpHost + ":" + SmtpPort + ", " + printTls(SmtpTls);
        }
      }
    }

    public int SmtpPort {
      get {
        return (int)numericUpDownPort.Value;
      }
      // NumericUpDown throws if the value lies outside 1..65535.
      set {
        numericUpDownPort.Value = value;
      }
    }
    public string SmtpHost {
      get {
        return textBoxServer.Text;
      }
      set {
        textBoxServer.Text = value;
        setServerSettingsState();
      }
    }
    public string SmtpUser {
      get {
        return textBoxUser.Text;
      }
      set {
        textBoxUser.Text = value;
      }
    }
    public string SmtpPass {
      get {
        return textBoxPassword.Text;
      }
      set {
        textBoxPassword.Text = value;
      }
    }

    public int SmtpTls {
      get {
        return comboBoxTLS.SelectedIndex;
      }
      // The items are filled only in LocalizeComponent, so an index at or beyond the current item
      // count throws.
      set {
        comboBoxTLS.SelectedIndex = value;
      }
    }

    public string SmtpAdminAddress {
      get {
        return textBoxAdminAddress.Text;
      }
      set {
        textBoxAdminAddress.Text = value;
        setTestButtonState();
      }
    }

    public int SmtpAdminAddressIdx {
      get {
        return adminAddressIdx;
      }
      // A manager form is created but never shown; it only turns the index into its Summary text,
      // and it is disposed right after.
      set {
        adminAddressIdx = value;
        using (EmailAddressManagerForm frm = new EmailAddressManagerForm(helpBrowser, reg, null, rel, serverParamsSchemaVersion)) {
          frm.Idx = adminAddressIdx;
          textBoxAdminAddress.Text = frm.Summary;
        }
        setTestButtonState();
      }
    }

    public int SmtpMinInterval {
      get {
        // The interval is stored as seconds from midnight; for example, 01:30 gives 3600 + 1800 =
        // 5400.
        DateTime dt = dateTimePickerMinInterval.Value;
        return ((dt.Hour * 3600) + (dateTimePickerMinInterval.Value.Minute * 60) + dateTimePickerMinInterval.Value.Second);
      }
      set {
        // The picker starts at its default MinDate and allows at most one day, so 3600 shows
        // 01:00. Values above 86400 pass MaxDate and the picker throws.
        dateTimePickerMinInterval.Value = (dateTimePickerMinInterval.MinDate).AddSeconds(value);
      }
    }

    public string SmtpFrom {
      get {
        return textBoxSender.Text;
      }
      set {
        textBoxSender.Text = value;
        setTestButtonState();
      }
    }
    public int SmtpFromIdx {
      get {
        return senderIdx;
      }
      set {
        senderIdx = value;
        using (EmailAddressManagerForm frm = new EmailAddressManagerForm(helpBrowser, reg, null, rel, serverParamsSchemaVersion)) {
          frm.Idx = senderIdx;
          textBoxSender.Text = frm.Summary;
        }
        setTestButtonState();
      }
    }
    public string SmtpSubject {
      get {
        return textBoxSubject.Text;
      }
      set {
        textBoxSubject.Text = value;
      }
    }
    public string SmtpMsg {
      get {
        // Line breaks are converted between Environment.NewLine and CRLF in both directions.
        return textBoxMsg.Text.Replace(Environment.NewLine, "\r\n");
      }
      set {
        textBoxMsg.Text = value.Replace("\r\n", Environment.NewLine);
      }
    }

    private void setServerSettingsState() {
      // With no server set, port, user and password are disabled, since they apply only when a
      // relay is used.
      if (string.IsNullOrEmpty(textBoxServer.Text)) {
        labelPort.Enabled = numericUpDownPort.Enabled = false;
        labelUser.Enabled = textBoxUser.Enabled = false;
        labelPassword.Enabled = textBoxPassword.Enabled = false;
        textBoxServer.Text = "";
      }
      else {
        labelPort.Enabled = numericUpDownPort.Enabled = true;
        labelUser.Enabled = textBoxUser.Enabled = true;
        labelPassword.Enabled = textBoxPassword.Enabled = true;
      }
    }

    private void textBoxServer_TextChanged(object sender, EventArgs e) {
      setServerSettingsState();
    }

    private void setTestButtonState() {
      // Test is enabled only when both the admin and sender addresses are present, each either as
      // text or as a nonzero index. For example, an admin text with an empty sender and senderIdx
      // 0 leaves it disabled.
      buttonTest.Enabled = (!(string.IsNullOrEmpty(textBoxAdminAddress.Text)) || adminAddressIdx != 0) && (!string.IsNullOrEmpty(textBoxSender.Text) || senderIdx != 0);
    }

    private void textBoxAdminAddress_TextChanged(object sender, EventArgs e) {
      setTestButtonState();
    }

    private void textBoxSender_TextChanged(object sender, EventArgs e) {
      setTestButtonState();
    }

    private void buttonNoRelay_Click(object sender, EventArgs e) {
      textBoxServer.Text = string.Empty;
      setServerSettingsState();
    }

    private void buttonTest_Click(object sender, EventArgs e) {
      using (TestMailForm frm = new TestMailForm(this)) {
        frm.ShowDialog(this);
      }
    }

    private void linkLabelMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
      if (!showToolTip) {
        var screenPoint = this.PointToScreen(new Point(0, 0));
        // The position starts from the screen point of the client origin, minus the form location
        // (the border and title offset), plus the group box and subject box offsets. This places
        // the tooltip 10 pixels right of the subject box. The \n breaks are widened to \r\n.
        toolTipPlaceholder.Show(L.sOf("You can use following placeholders for the mail subject and message:\n\n      %f: calling party number,\n      %t: called party number,\n      %d: device name,\n      %T: recording time.").Replace("\n", "\r\n"), this, screenPoint.X - this.Location.X + groupBoxContent.Location.X + textBoxSubject.Location.X + textBoxSubject.Width + 10, screenPoint.Y - this.Location.Y + groupBoxContent.Location.Y + textBoxSubject.Location.Y);
      }
      else {
        toolTipPlaceholder.Hide(this);
      }
      showToolTip = !showToolTip;
    }

    private void buttonBrowseAdminAddress_Click(object sender, EventArgs e) {
      using (EmailAddressManagerForm frm = new EmailAddressManagerForm(helpBrowser, reg, null, rel, serverParamsSchemaVersion)) {
        frm.Idx = adminAddressIdx;
        // Text and index change only on OK; Cancel keeps the previous selection.
        if (frm.ShowDialog(this) == DialogResult.OK) {
          textBoxAdminAddress.Text = frm.Summary;
          adminAddressIdx = frm.Idx;
        }
      }
    }

    private void buttonBrowseSender_Click(object sender, EventArgs e) {
      using (EmailAddressManagerForm frm = new EmailAddressManagerForm(helpBrowser, reg, null, rel, serverParamsSchemaVersion)) {
        frm.Idx = senderIdx;
        if (frm.ShowDialog(this) == DialogResult.OK) {
          textBoxSender.Text = frm.Summary;
          senderIdx = frm.Idx;
        }
      }
    }

    private void buttonDeleteAdminAddress_Click(object sender, EventArgs e) {
      // Clearing the text and resetting the index to 0 is what the Test button rule treats as no
      // address.
      textBoxAdminAddress.Text = "";
      adminAddressIdx = 0;
      setTestButtonState();
    }

    private void buttonDeleteSender_Click(object sender, EventArgs e) {
      textBoxSender.Text = "";
      senderIdx = 0;
      setTestButtonState();
    }
  }
}
