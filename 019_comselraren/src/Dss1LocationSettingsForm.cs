/*
 * A dialog for editing three dial prefixes: international, national and subscriber. The
 * constructor puts the caller's values into both the public properties and the text boxes. While
 * the user types, each box accepts only digits, A–D, '+', '*', '#' and control keys. Apply passes
 * each box's text through FilterIllegalChars, stores the results in the properties and closes the
 * dialog. Cancel or closing the window leaves the properties at the values passed in, so the
 * caller can read them after the dialog closes either way.
 */
using System;
using System.Windows.Forms;
using L = com.selraren.L;

namespace com.selraren
{
    public class Dss1LocationSettingsForm : SheetForm, ILocalizableComponent
    {
        private HelpBrowser helpBrowser;
        private L.AutoUpdater localizationUpdater;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private ThemedButton buttonApply;
        private ThemedButton buttonCancel;
        private Label labelInternationalPrefix;
        private Label labelNationalPrefix;
        private TextBox textBoxInternationalPrefix;
        private TextBox textBoxNationalPrefix;
        private TextBox textBoxSubscriberPrefix;
        private Label labelSubscriberPrefix;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelApplyCancel;
        private TableLayoutPanel tableLayoutPanelInputControls;

        /// <summary>
        /// The properties are set before InitializeComponent, so a cancelled dialog reports the
        /// values passed in unchanged. parent must not be null, because its Icon is read.
        /// </summary>
        public Dss1LocationSettingsForm(Form parent, String internationalPrefix, String nationalPrefix, String subscriberPrefix, HelpBrowser helpBrowser)
		{
            this.InternationalPrefix = internationalPrefix;
            this.NationalPrefix = nationalPrefix;
            this.SubscriberPrefix = subscriberPrefix;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            this.Icon = parent.Icon;

            this.localizationUpdater = new L.AutoUpdater(this);
            this.helpBrowser = helpBrowser;

            this.textBoxInternationalPrefix.Text = internationalPrefix;
            this.textBoxNationalPrefix.Text = nationalPrefix;
            this.textBoxSubscriberPrefix.Text = subscriberPrefix;
        }

        /// <summary>
        /// Localizes the UI.
        /// </summary>
        public void LocalizeComponent()
        {
            // These strings are lookup keys for L.SOf. They replace the designer captions, so the
            // subscriber label changes from "Local Subscriber Dial Prefix" to the text for
            // "Subscriber Dial Prefix".
            this.Text = L.SOf("Location dependent ISDN Settings");
            this.labelInternationalPrefix.Text = L.SOf("International Dial Prefix");
            this.labelNationalPrefix.Text = L.SOf("National Dial Prefix");
            this.labelSubscriberPrefix.Text = L.SOf("Subscriber Dial Prefix");
            this.buttonCancel.Text = L.SOf("Cancel");
            this.buttonApply.Text = L.SOf("Apply");
        }

        /// <summary>
        /// Gets the international prefix.
        /// </summary>
        /// <value>The international prefix.</value>
        public String InternationalPrefix { get; private set; }
        /// <summary>
        /// Gets the national prefix.
        /// </summary>
        /// <value>The national prefix.</value>
        public String NationalPrefix { get; private set; }
        /// <summary>
        /// Gets the subscriber prefix.
        /// </summary>
        /// <value>The subscriber prefix.</value>
        public String SubscriberPrefix { get; private set; }

        private void dss1LocationSettings_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
            // F1 anywhere on the form opens the same help page, whichever control has focus.
            this.helpBrowser.Navigate("index.html");
		}

        /// <summary>
        /// Keeps only the characters listed in illegalChars, upper-casing each one first. For
        /// example, "00 49-a" gives "0049A": the space and '-' are dropped and 'a' becomes 'A'.
        /// Empty input gives "". A null src throws.
        /// </summary>
        private static String FilterIllegalChars(String src)
        {
            String illegalChars = "0123456789ABCD+*#";
            String outstring = "";

            foreach (char ch in src.ToCharArray())
            {
                foreach (char legal in illegalChars.ToCharArray())
                {
                    if (char.ToUpper(ch) == legal)
                    {
                        outstring += char.ToUpper(ch);
                        break;
                    }
                }
            }
            return outstring;
        }

        /// <summary>
        /// The text is filtered again because text pasted into a box does not pass through
        /// PhoneNumberKeypress, so it can still hold other characters. DialogResult OK comes from
        /// the button's designer setting.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            this.InternationalPrefix = FilterIllegalChars(this.textBoxInternationalPrefix.Text);
            this.NationalPrefix = FilterIllegalChars(this.textBoxNationalPrefix.Text);
            this.SubscriberPrefix = FilterIllegalChars(this.textBoxSubscriberPrefix.Text);

            this.Close();
        }

        private void dss1LocationSettings_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Closing is never vetoed, whether through Apply, Cancel or the window's close box.
            e.Cancel = false;
        }

        /// <summary>
        /// Control characters pass through so that Backspace and clipboard shortcuts keep working.
        /// Lowercase a–d are accepted and rewritten to uppercase, so typing 'b' inserts 'B'.
        /// Setting Handled to true drops any other key.
        /// </summary>
        private void PhoneNumberKeypress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') ||
                (e.KeyChar >= 'A' && e.KeyChar <= 'D') ||
                (e.KeyChar == '#' || e.KeyChar == '*' || e.KeyChar == '+' || char.IsControl(e.KeyChar)))
            {
                e.Handled = false;
            }
            else if (e.KeyChar >= 'a' && e.KeyChar <= 'd')
            {
                e.Handled = false;
                e.KeyChar = char.ToUpper(e.KeyChar);
            }
            else
            {
                e.Handled = true;
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is only disposed on an explicit Dispose call, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonApply = new ThemedButton();
			this.buttonCancel = new ThemedButton();
			this.labelInternationalPrefix = new System.Windows.Forms.Label();
			this.labelNationalPrefix = new System.Windows.Forms.Label();
			this.textBoxInternationalPrefix = new System.Windows.Forms.TextBox();
			this.textBoxNationalPrefix = new System.Windows.Forms.TextBox();
			this.textBoxSubscriberPrefix = new System.Windows.Forms.TextBox();
            this.labelSubscriberPrefix = new System.Windows.Forms.Label();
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
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.AutoSize = true;
            this.buttonApply.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonApply.Location = new System.Drawing.Point(115, 18);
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
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(211, 18);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelInternationalPrefix
            // 
            this.labelInternationalPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInternationalPrefix.AutoSize = true;
            this.labelInternationalPrefix.Location = new System.Drawing.Point(3, 7);
            this.labelInternationalPrefix.Name = "labelInternationalPrefix";
            this.labelInternationalPrefix.Size = new System.Drawing.Size(144, 13);
            this.labelInternationalPrefix.TabIndex = 2;
            this.labelInternationalPrefix.Text = "International Dial Prefix";
            this.labelInternationalPrefix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelNationalPrefix
            // 
            this.labelNationalPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNationalPrefix.AutoSize = true;
            this.labelNationalPrefix.Location = new System.Drawing.Point(3, 35);
            this.labelNationalPrefix.Name = "labelNationalPrefix";
            this.labelNationalPrefix.Size = new System.Drawing.Size(144, 13);
            this.labelNationalPrefix.TabIndex = 3;
            this.labelNationalPrefix.Text = "National Dial Prefix";
            this.labelNationalPrefix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxInternationalPrefix
            // 
            this.textBoxInternationalPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxInternationalPrefix.Location = new System.Drawing.Point(153, 3);
            this.textBoxInternationalPrefix.Name = "textBoxInternationalPrefix";
            this.textBoxInternationalPrefix.Size = new System.Drawing.Size(148, 22);
            this.textBoxInternationalPrefix.TabIndex = 4;
            this.textBoxInternationalPrefix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PhoneNumberKeypress);
            // 
            // textBoxNationalPrefix
            // 
            this.textBoxNationalPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNationalPrefix.Location = new System.Drawing.Point(153, 31);
            this.textBoxNationalPrefix.Name = "textBoxNationalPrefix";
            this.textBoxNationalPrefix.Size = new System.Drawing.Size(148, 22);
            this.textBoxNationalPrefix.TabIndex = 5;
            this.textBoxNationalPrefix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PhoneNumberKeypress);
            // 
            // textBoxSubscriberPrefix
            // 
            this.textBoxSubscriberPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSubscriberPrefix.Location = new System.Drawing.Point(153, 59);
            this.textBoxSubscriberPrefix.Name = "textBoxSubscriberPrefix";
            this.textBoxSubscriberPrefix.Size = new System.Drawing.Size(148, 22);
            this.textBoxSubscriberPrefix.TabIndex = 6;
            this.textBoxSubscriberPrefix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PhoneNumberKeypress);
            // 
            // labelSubscriberPrefix
            // 
            this.labelSubscriberPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSubscriberPrefix.AutoSize = true;
            this.labelSubscriberPrefix.Location = new System.Drawing.Point(3, 63);
            this.labelSubscriberPrefix.Name = "labelSubscriberPrefix";
            this.labelSubscriberPrefix.Size = new System.Drawing.Size(144, 13);
            this.labelSubscriberPrefix.TabIndex = 7;
            this.labelSubscriberPrefix.Text = "Local Subscriber Dial Prefix";
            this.labelSubscriberPrefix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(328, 162);
            this.tableLayoutPanelDialog.TabIndex = 8;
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
            this.tableLayoutPanelApplyCancel.Location = new System.Drawing.Point(12, 102);
            this.tableLayoutPanelApplyCancel.Name = "tableLayoutPanelApplyCancel";
            this.tableLayoutPanelApplyCancel.RowCount = 1;
            this.tableLayoutPanelApplyCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelApplyCancel.Size = new System.Drawing.Size(304, 48);
            this.tableLayoutPanelApplyCancel.TabIndex = 0;
            // 
            // tableLayoutPanelInputControls
            // 
            this.tableLayoutPanelInputControls.AutoSize = true;
            this.tableLayoutPanelInputControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelInputControls.ColumnCount = 2;
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelInputControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelInputControls.Controls.Add(this.labelInternationalPrefix, 0, 0);
            this.tableLayoutPanelInputControls.Controls.Add(this.textBoxSubscriberPrefix, 1, 2);
            this.tableLayoutPanelInputControls.Controls.Add(this.labelSubscriberPrefix, 0, 2);
            this.tableLayoutPanelInputControls.Controls.Add(this.textBoxNationalPrefix, 1, 1);
            this.tableLayoutPanelInputControls.Controls.Add(this.labelNationalPrefix, 0, 1);
            this.tableLayoutPanelInputControls.Controls.Add(this.textBoxInternationalPrefix, 1, 0);
            this.tableLayoutPanelInputControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelInputControls.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanelInputControls.Name = "tableLayoutPanelInputControls";
            this.tableLayoutPanelInputControls.RowCount = 3;
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInputControls.Size = new System.Drawing.Size(304, 84);
            this.tableLayoutPanelInputControls.TabIndex = 1;
            // 
            // dss1LocationSettings
            // 
            this.AcceptButton = this.buttonApply;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(328, 162);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "dss1LocationSettings";
            this.Text = "dss1LocationSettings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.dss1LocationSettings_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.dss1LocationSettings_HelpRequested);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.tableLayoutPanelApplyCancel.ResumeLayout(false);
            this.tableLayoutPanelApplyCancel.PerformLayout();
            this.tableLayoutPanelInputControls.ResumeLayout(false);
            this.tableLayoutPanelInputControls.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
