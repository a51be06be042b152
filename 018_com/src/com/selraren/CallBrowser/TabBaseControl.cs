using System;
using System.IO;
using System.Windows.Forms;

namespace com.selraren.CallBrowser
{
  /// <summary>
  /// Base of the tabs of the main window. The main window hands each tab its session through Init
  /// and drives it through the virtual members; a tab forwards its menu clicks to the main window
  /// and shares the dialogs that more than one tab needs.
  /// </summary>
  public class TabBaseControl : UserControl
  {
    protected CallBrowserForm cb;
    protected CallBrowserForm.Session session;
    private int numberOfVendorNotifications;

    protected enum PlayStopAction
    {
      play = 0,
      stop = 1,
      pause = 2,
      cancel = 3,
    }

    protected delegate void ResetButtonOpenDelegate();
    protected delegate void ShowMailDialogDelegate(string file, string subject);
    protected delegate void ShowArchiveDialogDelegate(string file, string archiveFile, ulong uid, EnumAndFlagsValue<ColumnDefinition.Obift, ColumnDefinition.ObiftFlags> obift);

    #region Called by the main window
    /// <summary>
    /// Takes the current session of the main window and fills the databases box of the tab.
    /// </summary>
    internal virtual bool Init(CallBrowserForm cb)
    {
      this.cb = cb;
      this.session = cb.CurrentSession;
      if (session == null)
      {
        return false;
      }
      cb.InitDatabasesComboBox(DatabasesComboBox);
      return true;
    }

    internal virtual void Deinit()
    {
    }

    internal virtual void Activate()
    {
    }

    internal virtual void Deactivate()
    {
    }

    internal virtual MenuStrip MenuStrip
    {
      get { return null; }
    }

    internal virtual StatusStrip StatusStrip
    {
      get { return null; }
    }

    internal virtual ToolStripComboBox DatabasesComboBox
    {
      get { return null; }
    }

    internal virtual bool InitView()
    {
      return true;
    }

    internal virtual bool UpdateView(bool force)
    {
      return true;
    }

    internal virtual bool UpdateTimer()
    {
      return true;
    }

    internal virtual bool HelpAvailable
    {
      set { }
    }

    internal virtual int NumberOfVendorNotifications
    {
      get { return numberOfVendorNotifications; }
      set { numberOfVendorNotifications = value; }
    }

    internal virtual void PrepareLanguageChange()
    {
    }

    internal virtual void LanguageChanged()
    {
    }

    internal virtual void ApplyPermissionsToControls()
    {
    }

    /// <summary>
    /// The page that holds this tab while the main window shows tab headers.
    /// </summary>
    internal ThemedTabPage OwnerPage { get; set; }

    /// <summary>
    /// Order of the tab among the pages of the main window.
    /// </summary>
    internal int Position { get; set; }
    #endregion

    #region Shared helpers
    protected void InvokeLogin()
    {
      cb?.InvokeLogin();
    }

    protected string GetVendorNotificationsToolTip(int numberOfNotifications)
    {
      return numberOfNotifications == 1 ? Localization.SOf("There is a new notification from the vendor")
        : string.Format(Localization.SOf("There are {0} new notifications from the vendor"), numberOfNotifications);
    }

    protected void ShowMessageBoxMissingFile()
    {
      if (InvokeRequired)
      {
        Invoke(new MethodInvoker(ShowMessageBoxMissingFile));
      }
      else
      {
        MessageSheet.Show(cb, Localization.SOf("File not found.\n"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
    }

    /// <summary>
    /// Tells that the audio tool ended with an error and asks the question; Yes takes the file as
    /// it was before the conversion.
    /// </summary>
    protected DialogResult ShowMessageBoxAudioToolFailure(int exitCode, string question)
    {
      if (InvokeRequired)
      {
        return (DialogResult)Invoke(new Func<int, string, DialogResult>(ShowMessageBoxAudioToolFailure), exitCode, question);
      }
      return MessageSheet.Show(cb, string.Format(Localization.SOf("The audio file could not be converted (error {0})."), exitCode) + "\n" + question,
        MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// Sends the file as an attachment of a new mail, which the mail program shows before it is
    /// sent. The file stays in the download folder, which is removed when the program ends.
    /// </summary>
    protected void ShowMailDialog(string file, string subject)
    {
      Mapi mapi = new Mapi();
      if (mapi.Logon(Handle))
      {
        mapi.Attach(file);
        if (!mapi.Send(subject, ""))
        {
          MessageSheet.Show(cb, Localization.SOf("The recording could not be sent by e-mail."), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        mapi.Logoff();
      }
    }

    /// <summary>
    /// Asks where to save a downloaded recording and moves it there. Innovaphone RTP files are
    /// decoded into the chosen file by the audio tool; if that fails the undecoded file may be
    /// saved instead.
    /// </summary>
    protected void ShowArchiveDialog(string file, string archiveFile, ulong uid, EnumAndFlagsValue<ColumnDefinition.Obift, ColumnDefinition.ObiftFlags> obift)
    {
      try
      {
        using (var saveDialog = new PersistentSaveFileDialog(cb.Store, "archiveRecording"))
        {
          var extension = Path.GetExtension(archiveFile).TrimStart('.');
          saveDialog.AddExtension = true;
          saveDialog.CheckPathExists = true;
          saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
          saveDialog.DefaultExt = extension;
          saveDialog.FileName = archiveFile;
          saveDialog.Filter = string.Format(Localization.SOf("Recordings (*.{0})|*.{0}|All Files (*.*)|*.*"), extension);
          saveDialog.Title = Localization.SOf("Save recording");
          if (saveDialog.ShowDialog() != DialogResult.OK)
          {
            return;
          }

          var destination = saveDialog.FileName;
          var format = (ColumnDefinition.Obift)obift;
          if (format == ColumnDefinition.Obift.VAW_RTP || format == ColumnDefinition.Obift.RTP) // Innovaphone RTP-File
          {
            var options = "-i \"" + file + "\" -F \"" + destination + "\"";
            if (G729License.HaveValidG729License())
            {
              options += " -l " + G729License.GetHash(G729License.HashTime.Now);
            }
            var retcode = new ExternalProcess(cb.Store.AudioToolExecutable, options, true).WaitForExit(-1);
            if (retcode != 0 && ShowMessageBoxAudioToolFailure(retcode, Localization.SOf("Do you want to save the undecoded audio file instead?")) == DialogResult.Yes)
            {
              File.Copy(file, destination, true);
            }
          }
          else
          {
            File.Copy(file, destination, true);
          }
        }
      }
      catch (Exception x)
      {
        MessageSheet.Show(cb, x.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      finally
      {
        try
        {
          File.Delete(file);
        }
        catch
        {
        }
      }
    }
    #endregion

    #region Menu items the tabs share with the main window
    protected void menuFileLiveMonitor_Click(object sender, EventArgs e)
    {
      cb.menuFileLiveMonitor_Click(sender, e);
    }

    protected void menuFileExit_Click(object sender, EventArgs e)
    {
      cb.menuFileExit_Click(sender, e);
    }

    protected void menuFileLogout_Click(object sender, EventArgs e)
    {
      cb.menuFileLogout_Click(sender, e);
    }

    protected void menuEditPhonebook_Click(object sender, EventArgs e)
    {
      cb.menuEditPhonebook_Click(sender, e);
    }

    protected void menuSettingsDevice_Click(object sender, EventArgs e)
    {
      cb.menuSettingsDevice_Click(sender, e);
    }

    protected void menuSettingsLanguage_Click(object sender, EventArgs e)
    {
      cb.menuSettingsLanguage_Click(sender, e);
    }

    protected void menuSettingsRestrictedUI_Click(object sender, EventArgs e)
    {
      cb.menuSettingsRestrictedUI_Click(sender, e);
    }

    protected void menuSettingsUnrestrictUI_Click(object sender, EventArgs e)
    {
      cb.menuSettingsUnrestrictUI_Click(sender, e);
    }

    protected void menuSettingsDefinePassword_Click(object sender, EventArgs e)
    {
      cb.menuSettingsDefinePassword_Click(sender, e);
    }

    protected void menuHelpContent_Click(object sender, EventArgs e)
    {
      cb.menuHelpContent_Click(sender, e);
    }

    protected void menuHelpAbout_Click(object sender, EventArgs e)
    {
      cb.menuHelpAbout_Click(sender, e);
    }

    protected void menuHelpWebsite_Click(object sender, EventArgs e)
    {
      cb.menuHelpWebsite_Click(sender, e);
    }

    protected void menuDatabases_SelectedIndexChanged(object sender, EventArgs e)
    {
      cb.menuDatabases_SelectedIndexChanged(sender, e);
    }
    #endregion
  }
}
