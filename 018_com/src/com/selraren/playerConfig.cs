/*
 * Dialog for choosing how audio is played: an internal player, a system wide one, or an external
 * program whose path is typed or browsed to. The properties hold the accepted values, and setting
 * them also fills the path box or checks the matching radio button. OK copies the controls into
 * the fields; Cancel pushes the stored fields back into the controls, so the next showing starts
 * from the last accepted state. The radio and text handlers keep OK disabled while the external
 * option is chosen with an empty path.
 */
using System;
using System.Windows.Forms;

namespace com.selraren
{
    public partial class playerConfig : com.selraren.SheetForm, ILocalizableComponent
    {
        mainParams P;
        string externalPlayer;
        PlayerTypes playerType;
        /// <summary>
        /// Each member maps to one radio button in the PlayerType setter and in buttonOK_Click.
        /// </summary>
        public enum PlayerTypes  { Internal /*0*/, System /*1*/, External /*2*/ };
        L.AutoUpdater localizationUpdater;

        // construction
        public playerConfig(mainParams P)
        {
            this.P = P;
            this.InitializeComponent();
            // Created after InitializeComponent, once the controls whose text LocalizeComponent
            // sets exist.
            localizationUpdater = new L.AutoUpdater(this);
        }

        // properties
        public string ExternalPlayer { get { return this.externalPlayer; } set { this.externalPlayer = this.textBoxPath.Text = value; } }        
        /// <summary>
        /// Checks the matching radio button so the dialog shows the stored choice; a value outside
        /// the enum only updates the field.
        /// </summary>
        public PlayerTypes PlayerType { get { return playerType; } set { playerType = value; 
                        switch (value)
                        {
                            case PlayerTypes.External: this.radioButtonExternalPlayer.Checked = true; break;
                            case PlayerTypes.Internal: this.radioButtonInternalPlayer.Checked = true; break;
                            case PlayerTypes.System: this.radioButtonSystemPlayer.Checked = true; break;
                            default: break;
                        } } 
        }

        
        // localization
        public void LocalizeComponent()
        {
            // Replaces the designer captions; the browse button keeps "..." and the file dialog
            // gets its title in buttonBrowse_Click.
            this.Text = L.sOf("Configure Audio Playback");
            this.radioButtonExternalPlayer.Text = L.sOf("specify path to audio player");
            this.radioButtonInternalPlayer.Text = L.sOf("use internal audio player");
            this.radioButtonSystemPlayer.Text = L.sOf("use sytem wide audio player");
            this.buttonCancel.Text = L.sOf("Cancel");
            this.buttonOK.Text = L.sOf("OK");
        }

        // events
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The radio buttons are tested in order, so External is the fallback whenever neither
            // of the other two is checked.
            this.externalPlayer = textBoxPath.Text;
            if (this.radioButtonInternalPlayer.Checked) this.playerType = PlayerTypes.Internal;
            else if (this.radioButtonSystemPlayer.Checked) this.playerType = PlayerTypes.System;
            else this.playerType = PlayerTypes.External;
        }
        
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Writing through the properties rather than the fields restores the path box and
            // radio buttons to the last accepted values, discarding edits made since.
            this.ExternalPlayer = this.externalPlayer;
            this.PlayerType = this.playerType;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // setup open file dialog
            OpenFileDialog OpenFileDialog = new OpenFileDialog();
            OpenFileDialog.AddExtension = false; // do not add ".exe" extensions to extensionless file names when they are entered
            OpenFileDialog.CheckFileExists = true;
            OpenFileDialog.CheckPathExists = true;
            OpenFileDialog.DefaultExt = ".exe";
            OpenFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles); // start at program files directory
            OpenFileDialog.Multiselect = false;
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            OpenFileDialog.RestoreDirectory = true;
            OpenFileDialog.Title = "Select Audio Player";

            // show file dialog
            DialogResult res = OpenFileDialog.ShowDialog(this);
            // Only an OK result takes the path; setting the text then runs
            // textBoxPath_TextChanged, which re-enables OK if the external option is selected.
            if (DialogResult.OK == res)
            {
                // take over selected player path
                this.textBoxPath.Text = OpenFileDialog.FileName;
            }           
        }

        /// <summary>
        /// Enables path entry and ties OK to a non-empty path, the same rule
        /// textBoxPath_TextChanged applies while this option is selected.
        /// </summary>
        private void radioButtonExternalPlayer_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxPath.Enabled = this.buttonBrowse.Enabled = true;
            this.buttonOK.Enabled = !string.IsNullOrEmpty(this.textBoxPath.Text);
        }

        private void radioButtonSystemPlayer_CheckedChanged(object sender, EventArgs e)
        {
            // This choice needs no path, so the path controls are disabled and OK is always
            // allowed.
            this.textBoxPath.Enabled = this.buttonBrowse.Enabled = false;
            this.buttonOK.Enabled = true;
        }

        private void radioButtonInternalPlayer_CheckedChanged(object sender, EventArgs e)
        {
            this.textBoxPath.Enabled = this.buttonBrowse.Enabled = false;
            this.buttonOK.Enabled = true;
        }

        private void textBoxPath_TextChanged(object sender, EventArgs e)
        {
            // Ignored while another option is selected, so clearing the path then leaves OK
            // enabled.
            if (this.radioButtonExternalPlayer.Checked) this.buttonOK.Enabled = !string.IsNullOrEmpty(this.textBoxPath.Text);
        }
    }
}
