/*
 * Edits the speech-to-text server and transcription settings. The constructor loads the stored
 * settings from persistence and pushes them into the controls. Every control change then compares
 * a model rebuilt from the controls with that stored copy, and enables or disables Apply and
 * Discard. Apply writes the control values back to persistence. Discard pushes the stored copy
 * into the controls again. Check connection tests whatever the controls hold right now, even if it
 * is not saved.
 */
using com.selraren.ServiceAPI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace com.selraren
{
    public partial class SpeechToTextConfigControl : ConfigControlBase, ILocalizableComponent
    {
        /// <summary>
        /// Pairs a localized display name with the language code that ends up in the model's
        /// Language. The combo box shows Name and binds to Value.
        /// </summary>
        private class LanguageItem
        {
            public LanguageItem(string name, string value)
            {
                Name = name;
                Value = value;
            }

            public string Name { get; set; }
            public string Value { get; set; }
        }

        private L.AutoUpdater localizationUpdater;
        /// <summary>
        /// Holds the settings last loaded or saved. It is the baseline that Modified compares
        /// against and the state that Discard restores.
        /// </summary>
        private SpeechToTextConfigModel model;
        /// <summary>
        /// Set while ApplyModelToControls writes the controls. The change events fired by each
        /// assignment then skip the button update until every field has been written.
        /// </summary>
        private bool applyingModel;

        public SpeechToTextConfigControl(Form parent, HelpBrowser helpBrowser, IConfigPersistence persistence, IRecordingServiceControl recordingServiceControl, IRemoteFileAccess remoteFileAccess, ServerVersionModel serverVersion, LoginModel loginModel)
            : base(parent, helpBrowser, persistence, recordingServiceControl, remoteFileAccess, serverVersion, loginModel)
        {
            InitializeComponent();
            localizationUpdater = new L.AutoUpdater(this);
            // ApplyModelToControls reads this without a null check, so persistence must return a
            // non-null model here.
            model = this.persistence.SpeechToTextSettings;
            // The language combo box gets its items only in LocalizeComponent, so selecting a
            // language here depends on that list already being bound.
            ApplyModelToControls(model);
            SetApplyDiscardButtonStates();
        }

        public void LocalizeComponent()
        {
            buttonApply.Text = L.SOf("Apply");
            buttonCheckConnection.Text = L.SOf("Check connection");
            buttonDiscard.Text = L.SOf("Discard");
            groupBoxSpeechAiServer.Text = L.SOf("Speech AI Server");
            groupBoxSpeechToTextParameters.Text = L.SOf("Speech-to-text Parameters");
            groupBoxLicenseInfo.Text = L.SOf("License Information");
            labelSpeechAiHost.Text = L.SOf("Host");
            labelSpeechAiPort.Text = L.SOf("Port");
            checkBoxSpeechAiTls.Text = L.SOf("TLS");
            checkBoxSpeechAiStrictCertificateCheck.Text = L.SOf("Strict Certificate Check");
            labelSpeechAiApiKey.Text = L.SOf("API Key");
            labelSpeechToTextLanguage.Text = L.SOf("Language");
            // The list is rebuilt on each localization so the display names follow the current UI
            // language. The values "auto", "de" and "en" stay fixed, because those are what the
            // model stores.
            List<LanguageItem> languages = new List<LanguageItem>
            {
                new LanguageItem(L.SOf(Lang.LangID, "Automatic"), "auto"),
                new LanguageItem(L.SOf(Lang.LangID, "German"), "de"),
                new LanguageItem(L.SOf(Lang.English, "English"), "en"),
            };

            comboBoxSpeechToTextLanguage.DataSource = languages;
            comboBoxSpeechToTextLanguage.DisplayMember = "Name";
            comboBoxSpeechToTextLanguage.ValueMember = "Value";
            labelSpeechToTextLimit.Text = L.SOf("max. Seconds");
            checkBoxSpeechToTextSummary.Text = L.SOf("Generate Summary");

            AdjustControlWidth(new Control[]
                {
                labelSpeechAiHost,
                labelSpeechAiPort,
                labelSpeechAiApiKey,
                labelSpeechToTextLanguage,
                labelSpeechToTextLimit,
                });
        }

        /// <summary>
        /// Builds a fresh model from the controls and compares it with the baseline through the
        /// model's Equals. With no baseline loaded it reports no changes.
        /// </summary>
        public override bool Modified
        {
            get
            {
                if (model != null)
                {
                    SpeechToTextConfigModel root = ReadModelFromControls();
                    if (root != null)
                    {
                        return !root.Equals(model);
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Replaces the baseline with the control values, so Modified reads false right after a
        /// save.
        /// </summary>
        public override void Save()
        {
            model = ReadModelFromControls();
            persistence.SpeechToTextSettings = model;
        }

        private void ApplyModelToControls(SpeechToTextConfigModel model)
        {
            applyingModel = true;
            textBoxSpeechAiHost.Text = model.Host;
            // NumericUpDown throws if a value lies outside its range. A stored port must be
            // 1–65535 and MaxSeconds 1–3600.
            numericUpDownSpeechAiPort.Value = model.Port;
            checkBoxSpeechAiTls.Checked = model.Tls;
            checkBoxSpeechAiStrictCertificateCheck.Checked = model.StrictCertificateCheck;
            textBoxSpeechAiApiKey.Text = model.ApiKey;
            // A null Language selects "auto". A code that matches no item, such as "fr", leaves
            // the selection empty, and the next check then falls back to "auto". The controls then
            // read back "auto", which differs from the stored "fr".
            comboBoxSpeechToTextLanguage.SelectedValue = model.Language ?? "auto";

            if (comboBoxSpeechToTextLanguage.SelectedValue == null)
            {
                comboBoxSpeechToTextLanguage.SelectedValue = "auto";
            }

            numericUpDownSpeechToTextLimit.Value = model.MaxSeconds;
            checkBoxSpeechToTextSummary.Checked = model.Summary;

            applyingModel = false;
            SetApplyDiscardButtonStates();
        }

        private SpeechToTextConfigModel ReadModelFromControls()
        {
            SpeechToTextConfigModel model = new SpeechToTextConfigModel
            {
                Host = textBoxSpeechAiHost.Text,
                Port = (int)numericUpDownSpeechAiPort.Value,
                Tls = checkBoxSpeechAiTls.Checked,
                StrictCertificateCheck = checkBoxSpeechAiStrictCertificateCheck.Checked,
                ApiKey = textBoxSpeechAiApiKey.Text,
                Language = comboBoxSpeechToTextLanguage.SelectedValue?.ToString() ?? "auto",
                MaxSeconds = (int)numericUpDownSpeechToTextLimit.Value,
                Summary = checkBoxSpeechToTextSummary.Checked
            };

            return model;
        }

        /// <summary>
        /// Apply and Discard are always enabled together, and only when the controls differ from
        /// the baseline.
        /// </summary>
        private void SetApplyDiscardButtonStates()
        {
            if (!applyingModel)
            {
                buttonApply.Enabled = buttonDiscard.Enabled = Modified;
            }
        }

        /// <summary>
        /// Uses the live control values rather than the saved model, so the connection can be
        /// tested before applying. Any exception counts as failure: the license box is then
        /// disabled and cleared by passing null.
        /// </summary>
        private void CheckSpeechAiServerConnection()
        {
            try
            {
                SpeechAiLicenseInfo info = recordingServiceControl.CheckSpeechAiConnection(
                    textBoxSpeechAiHost.Text,
                    (int)numericUpDownSpeechAiPort.Value,
                    checkBoxSpeechAiTls.Checked,
                    checkBoxSpeechAiStrictCertificateCheck.Checked,
                    textBoxSpeechAiApiKey.Text);
                MessageSheet.Show(ParentForm, L.SOf("Successfully established a connection to Speech AI server."), MessageBoxButtons.OK);
                groupBoxLicenseInfo.Enabled = true;
                speechToTextLicenseInfoControl.Update(info);
            }
            catch
            {
                MessageSheet.Show(ParentForm, L.SOf("Could not establish a connection to Speech AI server"), MessageBoxButtons.OK);
                groupBoxLicenseInfo.Enabled = false;
                speechToTextLicenseInfoControl.Update(null);
            }
        }

        /// <summary>
        /// This handler and the other change handlers below only re-evaluate the Apply and Discard
        /// state.
        /// </summary>
        private void textBoxSpeechAiHost_TextChanged(object sender, EventArgs e)
        {
            SetApplyDiscardButtonStates();
        }

        private void numericUpDownSpeechAiPort_ValueChanged(object sender, EventArgs e)
        {
            SetApplyDiscardButtonStates();
        }

        private void checkBoxSpeechAiTls_CheckedChanged(object sender, EventArgs e)
        {
            SetApplyDiscardButtonStates();
        }

        private void checkBoxSpeechAiStrictCertificateCheck_CheckedChanged(object sender, EventArgs e)
        {
            SetApplyDiscardButtonStates();
        }

        private void textBoxSpeechAiApiKey_TextChanged(object sender, EventArgs e)
        {
            SetApplyDiscardButtonStates();
        }

        private void buttonCheckConnection_Click(object sender, EventArgs e)
        {
            CheckSpeechAiServerConnection();
        }

        private void comboBoxSpeechToTextLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetApplyDiscardButtonStates();
        }

        private void numericUpDownSpeechToTextLimit_ValueChanged(object sender, EventArgs e)
        {
            SetApplyDiscardButtonStates();
        }

        private void checkBoxSpeechToTextSummary_CheckedChanged(object sender, EventArgs e)
        {
            SetApplyDiscardButtonStates();
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // After Save the controls equal the baseline, so this call disables both buttons.
            Save();
            SetApplyDiscardButtonStates();
        }

        private void buttonDiscard_Click(object sender, EventArgs e)
        {
            // Writes the baseline back into the controls. ApplyModelToControls re-evaluates the
            // buttons once it finishes.
            ApplyModelToControls(model);
        }
    }
}
