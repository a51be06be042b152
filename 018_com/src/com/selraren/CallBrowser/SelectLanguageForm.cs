/*
 * Offers every value of Lang except the first and the last, each shown in its own language. On OK,
 * it makes the chosen one current and stores it. List position i stands for enum position i + 1,
 * so the constructor's loop and buttonOK_Click must skip the same first value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren.CallBrowser
{
    /// <summary>
    /// Lets the user choose the language of the user interface. OK makes the chosen language the
    /// current one and stores it for the next start.
    /// </summary>
    public class SelectLanguageForm : SheetForm, ILocalizableComponent
    {
        #region Instance Var.

        Localization.AutoUpdater localizationUpdater;
        readonly string title;

        private ComboBox comboBoxLanguage;
        private ThemedButton buttonCancel;
        private ThemedButton buttonOK;
        private TableLayoutPanel tableLayoutPanelDialog;
        private FlowLayoutPanel flowLayoutPanelOkCancel;
        private Label labelLanguage;

        #endregion

        #region Constructors

        public SelectLanguageForm(string title)
        {
            this.title = title;
            InitializeComponent();

            // Each language is named in itself, and the prompt is repeated in every language, so
            // the list can be read whatever language is current.
            labelLanguage.Text = "";
            Lang current = Localization.GetLanguage();
            var languages = (Lang[])Enum.GetValues(typeof(Lang));
            // The first and the last value are no languages: the default and the count.
            for (int i = 1; i < languages.Length - 1; i++)
            {
                // Appends one line per listed language, so the label holds the prompt in every
                // language.
                labelLanguage.Text += Localization.SOf(languages[i], "Select &Language") + "\r\n";
                comboBoxLanguage.Items.Add(Localization.SOf(languages[i], "English"));
                if (languages[i] == current)
                {
                    // The current language is selected as it is added. If the current value is one
                    // the loop skips, nothing is selected and OK changes nothing.
                    comboBoxLanguage.SelectedIndex = comboBoxLanguage.Items.Count - 1;
                }
            }

            localizationUpdater = new Localization.AutoUpdater(this);
        }
        #endregion

        #region ILocalizableComponent Members

        public void LocalizeComponent()
        {
            // The title comes from the caller and is not translated here.
            Text = title;
            buttonCancel.Text = Localization.SOf("Cancel");
            buttonOK.Text = Localization.SOf("OK");
        }
        #endregion

        /// <summary>
        /// The list holds the languages in their order, so the chosen position names the language
        /// even where two languages show the same name (no translation installed).
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (comboBoxLanguage.SelectedIndex >= 0)
            {
                // The offset reverses the loop's skip: index 0 maps to languages[1], index 2 to
                // languages[3].
                Localization.SetLanguage(((Lang[])Enum.GetValues(typeof(Lang)))[comboBoxLanguage.SelectedIndex + 1]);
                // Only a language actually chosen is stored, because this sits inside the
                // SelectedIndex check.
                Localization.StoreLanguage();
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelLanguage = new Label();
            this.comboBoxLanguage = new ComboBox();
            this.buttonOK = new ThemedButton();
            this.buttonCancel = new ThemedButton();
            this.tableLayoutPanelDialog = new TableLayoutPanel();
            this.flowLayoutPanelOkCancel = new FlowLayoutPanel();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.flowLayoutPanelOkCancel.SuspendLayout();
            this.SuspendLayout();
            //
            // labelLanguage
            //
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Margin = new Padding(3, 3, 3, 6);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.TabIndex = 0;
            //
            // comboBoxLanguage
            //
            this.comboBoxLanguage.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new Size(250, 22);
            this.comboBoxLanguage.TabIndex = 1;
            //
            // buttonOK
            //
            this.buttonOK.AutoSize = true;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            //
            // flowLayoutPanelOkCancel
            //
            this.flowLayoutPanelOkCancel.Anchor = AnchorStyles.Right;
            this.flowLayoutPanelOkCancel.AutoSize = true;
            this.flowLayoutPanelOkCancel.Controls.Add(this.buttonCancel);
            this.flowLayoutPanelOkCancel.Controls.Add(this.buttonOK);
            this.flowLayoutPanelOkCancel.FlowDirection = FlowDirection.RightToLeft;
            this.flowLayoutPanelOkCancel.Name = "flowLayoutPanelOkCancel";
            //
            // tableLayoutPanelDialog
            //
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.Controls.Add(this.labelLanguage, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.comboBoxLanguage, 0, 1);
            this.tableLayoutPanelDialog.Controls.Add(this.flowLayoutPanelOkCancel, 0, 2);
            this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new Padding(9);
            this.tableLayoutPanelDialog.RowCount = 3;
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            //
            // SelectLanguageForm
            //
            this.AcceptButton = this.buttonOK;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(290, 160);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectLanguageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.flowLayoutPanelOkCancel.ResumeLayout(false);
            this.flowLayoutPanelOkCancel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
