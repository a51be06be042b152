/*
 * Dialog for choosing how audio is played: an internal player, a system-wide player, or an
 * external program given by path. The caller seeds it through ExternalPlayer and PlayerType, whose
 * setters also push the values into the text box and radio buttons. OK copies the controls back
 * into the private fields and Cancel reloads the controls from those fields, so the properties
 * always hold the last accepted choice. The radio and text handlers keep OK disabled while
 * external mode has an empty path.
 */
using System;
using System.Windows.Forms;

namespace com.selraren.CallBrowser
{
    public partial class AudioPlayerConfigForm : SheetForm, ILocalizableComponent
    {
        Localization.AutoUpdater localizationUpdater = null;

        public AudioPlayerConfigForm(CallBrowser.Persistence P)
        {
            InitializeComponent();
            localizationUpdater = new Localization.AutoUpdater(this);
        }

        public string ExternalPlayer
        {
            get
            {
                return externalPlayer;
            }

            set
            {
                // Setting the text fires textBoxPath_TextChanged, which re-checks whether OK may
                // be enabled.
                textBoxPath.Text = externalPlayer = value;
            }
        }

        public PlayerTypes PlayerType
        {
            get
            {
                return playerType;
            }

            set
            {
                playerType = value;
                // Checking a radio button fires its CheckedChanged handler, which updates the
                // enabled state of the path controls and OK. A value outside the three cases is
                // stored but leaves the radio buttons as they are.
                switch (value)
                {
                    case PlayerTypes.External:
                        radioButtonExternalPlayer.Checked = true;
                        break;
                    case PlayerTypes.Internal:
                        radioButtonInternalPlayer.Checked = true;
                        break;
                    case PlayerTypes.System:
                        radioButtonSystemPlayer.Checked = true;
                        break;
                }
            }
        }

        public void LocalizeComponent()
        {
            // Replaces the placeholder texts set in InitializeComponent with localized strings.
            this.Text = Localization.SOf("Configure Audio Playback");

            radioButtonExternalPlayer.Text = Localization.SOf("specify path to audio player");
            radioButtonInternalPlayer.Text = Localization.SOf("use internal audio player");
            radioButtonSystemPlayer.Text = Localization.SOf("use sytem wide audio player");

            buttonCancel.Text = Localization.SOf("Cancel");
            buttonOK.Text = Localization.SOf("OK");
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The path is kept even when another mode is chosen, so switching back to external
            // later restores it.
            externalPlayer = textBoxPath.Text;

            if (radioButtonInternalPlayer.Checked)
            {
                playerType = PlayerTypes.Internal;
            }
            else if (radioButtonSystemPlayer.Checked)
            {
                playerType = PlayerTypes.System;
            }
            else
            {
                // Reached when neither of the other two buttons is checked, including when no
                // radio button is checked at all.
                playerType = PlayerTypes.External;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Going through the setters undoes any edits made since the last OK, so the next
            // showing starts from the accepted values.
            this.ExternalPlayer = externalPlayer;
            this.PlayerType = playerType;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog d = new OpenFileDialog();
            d.AddExtension = false;
            d.CheckFileExists = true;
            d.CheckPathExists = true;
            d.DefaultExt = ".exe";
            d.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
            d.Multiselect = false;
            d.RestoreDirectory = true;
            d.Title = "Select Audio Player";

            DialogResult r = d.ShowDialog(this);
            if (DialogResult.OK == r)
            {
                // Assigning the chosen file fires TextChanged, which enables OK when external mode
                // is on.
                textBoxPath.Text = d.FileName;
            }
        }

        public enum PlayerTypes
        {
            Internal,
            System,
            External
        }

        private string externalPlayer = null;
        private PlayerTypes playerType = PlayerTypes.Internal;

        private void radioButtonExternalPlayer_CheckedChanged(object sender, EventArgs e)
        {
            textBoxPath.Enabled = buttonBrowse.Enabled = true;
            // External mode needs a path, so OK stays disabled until the box has text.
            buttonOK.Enabled = string.IsNullOrEmpty(textBoxPath.Text) == false;
        }

        private void radioButtonSystemPlayer_CheckedChanged(object sender, EventArgs e)
        {
            textBoxPath.Enabled = buttonBrowse.Enabled = false;
            buttonOK.Enabled = true;
        }

        private void radioButtonInternalPlayer_CheckedChanged(object sender, EventArgs e)
        {
            textBoxPath.Enabled = buttonBrowse.Enabled = false;
            buttonOK.Enabled = true;
        }

        private void textBoxPath_TextChanged(object sender, EventArgs e)
        {
            // Only external mode depends on the path; in the other modes OK stays enabled whatever
            // the box holds.
            if (radioButtonExternalPlayer.Checked)
            {
                buttonOK.Enabled = string.IsNullOrEmpty(textBoxPath.Text) == false;
            }
        }
    }
}
