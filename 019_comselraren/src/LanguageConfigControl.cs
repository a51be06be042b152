/*
 * Builds a language picker page for the configuration dialog. The constructor fills the label and
 * combo box with one entry per language, each shown in that language, and preselects the current
 * one. Picking an entry switches and stores the language at once, so the page saves nothing later.
 */
using L = com.selraren.L;
using System;
using System.Windows.Forms;

namespace com.selraren
{
    /// <summary>
    /// Language settings (culture)
    /// </summary>
    public partial class LanguageConfigControl : ConfigControlBase, ILocalizableComponent
    {
        L.AutoUpdater localizationUpdater;
        public LanguageConfigControl(Form parent, HelpBrowser helpBrowser, IConfigPersistence persistence,
            IRecordingServiceControl recordingServiceControl, IRemoteFileAccess remoteFileAccess, ServerVersionModel serverVersion,
            LoginModel loginModel)
            : base(parent, helpBrowser, persistence, recordingServiceControl, remoteFileAccess, serverVersion, loginModel)
        {
            InitializeComponent();
            localizationUpdater = new L.AutoUpdater(this);
            // The label starts empty because one line per language is appended to it below.
            labelLanguage.Text = "";
            comboBoxLanguage.Items.Clear();
            // Skips LangID and stops before Max; each item is named in its own
            // language.
            for (var l = Lang.LangID+1; l < Lang.Max; l++)
            {
                labelLanguage.Text += L.SOf(l,"Select &Language") + "\r\n";
                comboBoxLanguage.Items.Add(L.SOf(l, "English"));
                if (l == L.GetLanguage())
                {
                    // Sets the text of the item just added, which is the entry for the current
                    // language.
                    comboBoxLanguage.Text = comboBoxLanguage.Items[comboBoxLanguage.Items.Count - 1].ToString();
                }
            }
        }

        public override bool Modified
        {
            get
            {
                // Always false, because each choice is already stored when it is made.
                return false;
            }
        }

        public new void LocalizeComponent()
        {
        }

        public override void Save()
        {
        }

        private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            Lang currentLang = L.GetLanguage();
            // The chosen display name is mapped back to a language, with the current language
            // passed in too.
            L.SetLanguage(L.FindLanguage((string)comboBoxLanguage.SelectedItem, currentLang));
            L.StoreLanguage();
        }
    }
}
