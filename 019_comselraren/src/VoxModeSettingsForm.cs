/*
 * Edits two voice-activation values in a dialog: a linear signal level shown as whole dBFS from 0
 * to -60, and a silence delay from 20 down to 1. The constructor stores the incoming values, fills
 * both up-down lists and selects the matching items. Validating handlers hold each box to a listed
 * integer, and Apply converts the chosen dBFS back to a linear level and writes both properties
 * for the public getters. Cancel skips validation and leaves the properties at their incoming
 * values.
 */
namespace com.selraren
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;

    public class VoxModeSettingsForm : SheetForm, ILocalizableComponent
    {
        private HelpBrowser helpBrowser;
        private L.AutoUpdater localizationUpdater;
        private System.ComponentModel.IContainer components;
        private ThemedButton buttonApply;
        private ThemedButton buttonCancel;
        private System.Windows.Forms.Label labelActivationSignalLevel;
        private System.Windows.Forms.Label labelSilencePeriod;
        private System.Windows.Forms.DomainUpDown domainUpDownSignalLevel;
        private System.Windows.Forms.DomainUpDown domainUpDownSilenceDuration;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelApplyCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInputControls;

        /// <summary>
        /// The properties are set first, so they hold the incoming values if the dialog is
        /// cancelled; parent must be non-null because its Icon is read.
        /// </summary>
        public VoxModeSettingsForm(Form parent, int a2VoxLevel, int a2VoxDelay, HelpBrowser helpBrowser)
        {
            this.A2VoxLevel = a2VoxLevel;
            this.A2VoxDelay = a2VoxDelay;
            this.InitializeComponent();
            this.Icon = parent.Icon;
            this.localizationUpdater = new L.AutoUpdater(this);
            this.helpBrowser = helpBrowser;

            // Listed from 0 down to -60 (61 items); DomainUpDown's up arrow shows the previous
            // item, so it raises the level.
            for (int dbfs = 0; dbfs >= -60; dbfs--)
            {
                this.domainUpDownSignalLevel.Items.Add(dbfs);
            }
            for (int i = 20; i >= 1; i--)
            {
                this.domainUpDownSilenceDuration.Items.Add(i);
            }
            // The linear level is converted to dBFS so it can match a boxed int item; for example
            // 16384 gives -6.
            this.domainUpDownSignalLevel.SelectedItem = this.Level2Dbfs(a2VoxLevel);
            this.domainUpDownSilenceDuration.SelectedItem = a2VoxDelay;
            this.domainUpDownSignalLevel.Validating += new System.ComponentModel.CancelEventHandler(this.domainUpDownVoiceLevel_Validating);
            this.domainUpDownSilenceDuration.Validating += new System.ComponentModel.CancelEventHandler(this.domainUpDownSilenceDuration_Validating);
        }

        #region Localization

        public void LocalizeComponent()
        {
            this.Text = L.SOf("Voice Activation Settings");
            this.labelActivationSignalLevel.Text = L.SOf("Activation signal level (dBFS)");
            this.labelSilencePeriod.Text = L.SOf("Turn-off silence period (s)");
            this.buttonCancel.Text = L.SOf("Cancel");
            this.buttonApply.Text = L.SOf("Apply");
        }

        #endregion

        #region Properties

        public int A2VoxLevel
        {
            get; private set;
        }

        public int A2VoxDelay
        {
            get; private set;
        }
        #endregion Properties

        #region Private

        /// <summary>
        /// Computes 20·log10(level / 32767), truncated toward zero: 16384 gives about -6.02, so -6;
        /// 32767 gives 0; 40000 gives about 1.73, so 1, which is not a listed item.
        /// </summary>
        private int Level2Dbfs(int level)
        {
            return (int)(20 * Math.Log10((double)level / 32767.0));
        }

        /// <summary>
        /// Inverse of Level2Dbfs, but truncation prevents a round trip: -6 gives 10^-0.3 · 32767 ≈
        /// 16422.4, so 16422 rather than the 16384 that produced -6.
        /// </summary>
        private int Dbfs2Level(int dbfs)
        {
            return (int)(Math.Pow(10, dbfs / 20.0) * 32767.0);
        }

        private void voxModeSettings_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.helpBrowser.Navigate("index.html");
        }


        /// <summary>
        /// Reads the text rather than SelectedItem. The Validating handlers allow only a listed
        /// integer, but a stored level that no item matches leaves the level text empty.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            try
            {
                this.A2VoxLevel = this.Dbfs2Level(int.Parse(this.domainUpDownSignalLevel.Text));
            }
            catch (FormatException)
            {
                // No listed level was chosen; the stored level is kept.
            }
            this.A2VoxDelay = int.Parse(this.domainUpDownSilenceDuration.Text);

            this.Close();
        }

        /// <summary>
        /// Cancels when the text is not an integer (int.Parse throws) or is an integer outside the
        /// list, which keeps focus in the box; the Cancel button has CausesValidation off, so it
        /// can still be pressed.
        /// </summary>
        private void domainUpDownVoiceLevel_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (!this.domainUpDownSignalLevel.Items.Contains(int.Parse(this.domainUpDownSignalLevel.Text)))
                {
                    e.Cancel = true;
                }
            }
            catch
            {
                e.Cancel = true;
            }
        }

        private void domainUpDownSilenceDuration_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (!this.domainUpDownSilenceDuration.Items.Contains(int.Parse(this.domainUpDownSilenceDuration.Text)))
                {
                    e.Cancel = true;
                }
            }
            catch
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Clears any Cancel set for this close, such as one left by a failed validation, so
        /// invalid input does not block closing here.
        /// </summary>
        private void voxModeSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = false;
        }
        #endregion Private

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonApply = new ThemedButton();
            this.buttonCancel = new ThemedButton();
            this.labelActivationSignalLevel = new System.Windows.Forms.Label();
            this.labelSilencePeriod = new System.Windows.Forms.Label();
            this.domainUpDownSignalLevel = new System.Windows.Forms.DomainUpDown();
            this.domainUpDownSilenceDuration = new System.Windows.Forms.DomainUpDown();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelApplyCancel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelInputControls = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelApplyCancel.SuspendLayout();
            this.tableLayoutPanelInputControls.SuspendLayout();
            this.SuspendLayout();
            //
            // buttonApply
            //
            this.buttonApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonApply.AutoSize = true;
            this.buttonApply.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonApply.Location = new System.Drawing.Point(59, 19);
            this.buttonApply.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonApply.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(90, 27);
            this.buttonApply.TabIndex = 3;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(155, 19);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // labelActivationSignalLevel
            //
            this.labelActivationSignalLevel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelActivationSignalLevel.AutoSize = true;
            this.labelActivationSignalLevel.Location = new System.Drawing.Point(3, 7);
            this.labelActivationSignalLevel.Name = "labelActivationSignalLevel";
            this.labelActivationSignalLevel.Size = new System.Drawing.Size(172, 13);
            this.labelActivationSignalLevel.TabIndex = 2;
            this.labelActivationSignalLevel.Text = "Activation signal level (dBFS)";
            this.labelActivationSignalLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // labelSilencePeriod
            //
            this.labelSilencePeriod.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelSilencePeriod.AutoSize = true;
            this.labelSilencePeriod.Location = new System.Drawing.Point(3, 35);
            this.labelSilencePeriod.Name = "labelSilencePeriod";
            this.labelSilencePeriod.Size = new System.Drawing.Size(172, 13);
            this.labelSilencePeriod.TabIndex = 3;
            this.labelSilencePeriod.Text = "Turn-off silence period (s)";
            this.labelSilencePeriod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // domainUpDownSignalLevel
            //
            this.domainUpDownSignalLevel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.domainUpDownSignalLevel.Location = new System.Drawing.Point(181, 3);
            this.domainUpDownSignalLevel.Name = "domainUpDownSignalLevel";
            this.domainUpDownSignalLevel.Size = new System.Drawing.Size(64, 22);
            this.domainUpDownSignalLevel.TabIndex = 0;
            this.domainUpDownSignalLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // domainUpDownSilenceDuration
            //
            this.domainUpDownSilenceDuration.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.domainUpDownSilenceDuration.Location = new System.Drawing.Point(181, 31);
            this.domainUpDownSilenceDuration.Name = "domainUpDownSilenceDuration";
            this.domainUpDownSilenceDuration.Size = new System.Drawing.Size(64, 22);
            this.domainUpDownSilenceDuration.TabIndex = 1;
            this.domainUpDownSilenceDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // tableLayoutPanelDialog
            //
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelApplyCancel, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelInputControls, 0, 0);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(9);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(272, 135);
            this.tableLayoutPanelDialog.TabIndex = 4;
            //
            // tableLayoutPanelApplyCancel
            //
            this.tableLayoutPanelApplyCancel.AutoSize = true;
            this.tableLayoutPanelApplyCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelApplyCancel.ColumnCount = 3;
            this.tableLayoutPanelApplyCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelApplyCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelApplyCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonApply, 1, 0);
            this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonCancel, 2, 0);
            this.tableLayoutPanelApplyCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelApplyCancel.Location = new System.Drawing.Point(12, 74);
            this.tableLayoutPanelApplyCancel.Name = "tableLayoutPanelApplyCancel";
            this.tableLayoutPanelApplyCancel.RowCount = 1;
            this.tableLayoutPanelApplyCancel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelApplyCancel.Size = new System.Drawing.Size(248, 49);
            this.tableLayoutPanelApplyCancel.TabIndex = 0;
            //
            // tableLayoutPanelInputControls
            //
            this.tableLayoutPanelInputControls.AutoSize = true;
            this.tableLayoutPanelInputControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelInputControls.ColumnCount = 2;
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelInputControls.Controls.Add(this.labelActivationSignalLevel, 0, 0);
            this.tableLayoutPanelInputControls.Controls.Add(this.domainUpDownSilenceDuration, 1, 1);
            this.tableLayoutPanelInputControls.Controls.Add(this.labelSilencePeriod, 0, 1);
            this.tableLayoutPanelInputControls.Controls.Add(this.domainUpDownSignalLevel, 1, 0);
            this.tableLayoutPanelInputControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelInputControls.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanelInputControls.Name = "tableLayoutPanelInputControls";
            this.tableLayoutPanelInputControls.RowCount = 2;
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.Size = new System.Drawing.Size(248, 56);
            this.tableLayoutPanelInputControls.TabIndex = 1;
            //
            // voxModeSettings
            //
            this.AcceptButton = this.buttonApply;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(272, 135);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "voxModeSettings";
            this.Text = "voxModeSettings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.voxModeSettings_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.voxModeSettings_HelpRequested);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelApplyCancel.ResumeLayout(false);
            this.tableLayoutPanelApplyCancel.PerformLayout();
            this.tableLayoutPanelInputControls.ResumeLayout(false);
            this.tableLayoutPanelInputControls.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer
    }
}
