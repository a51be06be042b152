/*
 * A WinForms control that shows one call record's four party numbers, their editable names and a
 * comment, and writes edits back through the owner callback and the user dictionary. SetValues
 * loads a record, but first resolves any pending edits of the previous one through
 * ApplyOrDiscardChanges. Typing or clicking in the editable boxes recomputes UnsavedValues, which
 * enables or disables Apply and Discard. The Apply button, Enter, Discard, Escape and the close
 * button all route through ApplyChanges or DiscardChanges, and a failed save asks the owner to log
 * in again. Dictionary must be set before SetValues, which calls dict.GetName without a null
 * check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace com.selraren.CallBrowser
{
    public class RecordEditingControl : UserControl, ILocalizableComponent
    {
        /// <summary>
        /// Receives record saves, phone book refresh requests, show or hide requests and login
        /// requests.
        /// </summary>
        private IRecordEditingControlCallback owner;
        private UserDictionary dict;
        private ColumnDefinition colDefs;
        /// <summary>
        /// Baseline comment as last loaded or applied; comparing it with textBoxComment detects
        /// edits and decides whether a null comment is passed on save.
        /// </summary>
        private string comment = String.Empty;
        /// <summary>
        /// Filled by LocalizeComponent and shown as the save prompt; empty until localization runs.
        /// </summary>
        private string applyMessage = String.Empty;
        private string applyMessageTitle = String.Empty;
        private bool unsavedValues;
        /// <summary>
        /// Key of the record currently shown, handed to owner.ApplyRecordChanges on save.
        /// </summary>
        private ulong uid;
        private bool canModifyDictionary;
        private bool canModifyRecording;
        private Localization.AutoUpdater localizationUpdater;
        /// <summary>
        /// The four name boxes in a fixed order, walked together for change checks, Accept, Restore
        /// and phone book mode.
        /// </summary>
        private List<NameEntryTextBox> phoneBookTextBoxes = new List<NameEntryTextBox>();
        /// <summary>
        /// One group per distinct party number of the current record; cleared and rebuilt by every
        /// successful SetValues.
        /// </summary>
        private List<PhoneBookEntryGroup> phoneBookEntryGroups = new List<PhoneBookEntryGroup>();

        public RecordEditingControl()
        {
            // Must run before the cross references below, because it creates every control they
            // touch.
            InitializeComponent();

            // Cross reference PhoneBook text boxes for synchronized call text updates
            textBoxNameCallingParty.Image = pictureBoxCallingParty;
            phoneBookTextBoxes.Add(textBoxNameCallingParty);
            textBoxNameCalledParty.Image = pictureBoxCalledParty;
            phoneBookTextBoxes.Add(textBoxNameCalledParty);
            textBoxNameRedirectParty.Image = pictureBoxRedirectParty;
            phoneBookTextBoxes.Add(textBoxNameRedirectParty);
            textBoxNameConnectedParty.Image = pictureBoxConnectedParty;
            phoneBookTextBoxes.Add(textBoxNameConnectedParty);

            // Starts with Apply and Discard disabled. Turning CanModifyDictionary off also
            // unchecks the designer-checked box, whose CheckedChanged handler then sets
            // PhoneBookMode false on all four name boxes already in the list.
            UnsavedValues = false;
            CanModifyDictionary = false;

            localizationUpdater = new Localization.AutoUpdater(this);
        }

        /// <summary>
        /// UpdateLabelTexts runs last so column-definition headers replace the designer label
        /// texts.
        /// </summary>
        public void LocalizeComponent()
        {
            labelTitle.Text = Localization.SOf("Call information");
            buttonApply.Text = Localization.SOf("Apply");
            buttonDiscard.Text = Localization.SOf("Discard");
            applyMessage = Localization.SOf("There are unsaved call information changes. Do want to apply the changes to the database?");
            applyMessageTitle = Localization.SOf("Save changes");
            checkBoxUpdatePhoneBook.Text = Localization.SOf("Change Phone Book Item");

            UpdateLabelTexts();
        }


        public IRecordEditingControlCallback Owner
        {
            set
            {
                owner = value;
            }
        }


        public UserDictionary Dictionary
        {
            set
            {
                dict = value;
            }
        }


        public bool CanModifyDictionary
        {
            get
            {
                return canModifyDictionary;
            }
            set
            {
                // The check box is shown only while dictionary edits are allowed; unchecking it
                // when disallowed also switches the name boxes out of phone book mode.
                canModifyDictionary = checkBoxUpdatePhoneBook.Visible = value;
                if (!canModifyDictionary)
                {
                    checkBoxUpdatePhoneBook.Checked = false;
                }
            }
        }


        public bool CanModifyRecording
        {
            get
            {
                return canModifyRecording;
            }
            set
            {
                // One flag enables the comment box and all four name boxes; the number boxes are
                // read-only from the designer and are not affected.
                canModifyRecording =
                    textBoxComment.Enabled =
                    textBoxNameCalledParty.Enabled =
                    textBoxNameCallingParty.Enabled =
                    textBoxNameConnectedParty.Enabled =
                    textBoxNameRedirectParty.Enabled = value;
            }
        }


        public ColumnDefinition ColumnDefs
        {
            set
            {
                colDefs = value;
            }
        }


        /// <summary>
        /// Assigning true asks for a recomputation rather than forcing the flag; assigning false
        /// forces it clean. Example: type "x" into the comment and delete it again, with no name
        /// box Changed, and the result is false, so both buttons stay disabled.
        /// </summary>
        private bool UnsavedValues
        {
            get
            {
                return unsavedValues;
            }
            set
            {
                if (value)
                {
                    if (textBoxComment.Text != comment)
                    {
                        unsavedValues = true;
                    }
                    else
                    {
                        unsavedValues = false;

                        // Check PhoneBook text boxes
                        foreach (NameEntryTextBox textBox in phoneBookTextBoxes)
                        {
                            // Any single changed name box is enough to mark the record dirty.
                            if (textBox.Changed)
                            {
                                unsavedValues = true;
                            }
                        }
                    }
                }
                else
                {
                    unsavedValues = false;
                }

                // Set Apply and Discard buttons state
                buttonApply.Enabled = buttonDiscard.Enabled = unsavedValues;
            }
        }


        // Disable text boxes that have no contents
        private void UpdateTextBoxStates()
        {
            // A redirect or connected name box stays editable when either its number or its name
            // has text. Example: both empty makes it read-only and removes it from the tab order.
            // Calling and called party boxes are not touched here.
            if ((textBoxNumberRedirectParty.Text.Length == 0) && (textBoxNameRedirectParty.Text.Length == 0))
            {
                textBoxNameRedirectParty.ReadOnly = true;
                textBoxNameRedirectParty.TabStop = false;
            }
            else
            {
                textBoxNameRedirectParty.ReadOnly = false;
                textBoxNameRedirectParty.TabStop = true;
            }

            if ((textBoxNumberConnectedParty.Text.Length == 0) && (textBoxNameConnectedParty.Text.Length == 0))
            {
                textBoxNameConnectedParty.ReadOnly = true;
                textBoxNameConnectedParty.TabStop = false;
            }
            else
            {
                textBoxNameConnectedParty.ReadOnly = false;
                textBoxNameConnectedParty.TabStop = true;
            }
        }


        /// <summary>
        /// Returns true when nothing is pending, when the user declines the prompt (edits
        /// discarded), or when the save succeeds; false only when ApplyChanges fails, leaving the
        /// edits in place.
        /// </summary>
        private bool ApplyOrDiscardChanges()
        {
            bool success = true;

            // Check if there are any pending changes
            if (UnsavedValues)
            {

                // Display "Save changes?" message box
                DialogResult response = MessageSheet.Show(this.ParentForm, applyMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                // Any answer other than Yes discards the edits.
                if (response == DialogResult.Yes)
                {
                    // Yes selected - Save changes
                    success = ApplyChanges();
                }
                else
                {
                    // No selected - Discard changes
                    DiscardChanges();
                }
            }

            return success;
        }


        /// <summary>
        /// Dictionary writes happen first and are not undone if the record save then fails; the UI
        /// only accepts its new baseline after both steps report success.
        /// </summary>
        private bool ApplyChanges()
        {
            bool success = true;

            // Save PhoneBook changes to database
            if (checkBoxUpdatePhoneBook.Checked && CanModifyDictionary)
            {
                // One SetName per group, so a number shared by several parties is written once,
                // using the group's name.
                foreach (PhoneBookEntryGroup group in phoneBookEntryGroups)
                {
                    dict.SetName(group.Number, group.Name, true);
                }
            }

            // Save Recording changes to database
            if (CanModifyRecording)
            {
                // Apply all Recording changes to the database
                success = owner.ApplyRecordChanges(uid,
                                                   textBoxNameCallingParty.ChangedCallText,
                                                   textBoxNameCalledParty.ChangedCallText,
                                                   textBoxNameRedirectParty.ChangedCallText,
                                                   textBoxNameConnectedParty.ChangedCallText,
                                                   textBoxComment.Text == comment ? null : textBoxComment.Text);
            }
            else if ((textBoxNameCallingParty.ChangedCallText  != null) ||
                     (textBoxNameCalledParty.ChangedCallText   != null) ||
                     (textBoxNameRedirectParty.ChangedCallText != null) ||
                     (textBoxNameConnectedParty.ChangedCallText != null) ||
                     (textBoxComment.Text != comment))
            {
                success = false;
            }

            if (success)
            {
                // Update UI after changes have been successfully applied
                owner.ApplyPhoneBookChanges();
                foreach (NameEntryTextBox textBox in phoneBookTextBoxes)
                {
                    textBox.Accept();
                }
                comment = textBoxComment.Text;
                UpdateTextBoxStates();
                UnsavedValues = false;
            }

            return success;
        }


        /// <summary>
        /// Restores every name box and the comment from their baselines; setting the comment text
        /// raises TextChanged, so the flag is forced false afterwards.
        /// </summary>
        private void DiscardChanges()
        {
            foreach (NameEntryTextBox textBox in phoneBookTextBoxes)
            {
                textBox.Restore();
            }
            textBoxComment.Text = comment;
            UpdateTextBoxStates();
            UnsavedValues = false;
        }


        // Update displayed values
        public bool SetValues(
                ulong uid,
                string numberCallingParty,
                string nameCallingParty,
                string numberCalledParty,
                string nameCalledParty,
                string numberRedirectParty,
                string nameRedirectParty,
                string numberConnectedParty,
                string nameConnectedParty,
                string comment)
        {
            // Labels are refreshed first in case the column definitions changed since the last
            // record.
            UpdateLabelTexts();

            // Pending edits of the displayed record are resolved before it is overwritten; if that
            // save fails, the old record and its edits stay on screen and false is returned.
            bool success = ApplyOrDiscardChanges();

            if (success)
            {
                // Clear all phone book entry groups
                foreach (PhoneBookEntryGroup phoneBookEntryGroup in phoneBookEntryGroups)
                {
                    // Each group is cleared before the list is emptied, so no group keeps members
                    // from the previous record.
                    phoneBookEntryGroup.Clear();
                }
                phoneBookEntryGroups.Clear();

                this.uid = uid;

                textBoxNumberCallingParty.Text = numberCallingParty;
                // For each party: number, call text, dictionary name, then the box joins the group
                // for its number. Example: calling and connected both "100" create one group at
                // the calling party; the connected box is added to it.
                textBoxNameCallingParty.CallText = nameCallingParty;
                textBoxNameCallingParty.PhoneBookText = dict.GetName(numberCallingParty);
                GetPhoneBookEntryGroup(numberCallingParty, textBoxNameCallingParty.PhoneBookText).AddMember(textBoxNameCallingParty);

                textBoxNumberCalledParty.Text = numberCalledParty;
                textBoxNameCalledParty.CallText = nameCalledParty;
                textBoxNameCalledParty.PhoneBookText = dict.GetName(numberCalledParty);
                GetPhoneBookEntryGroup(numberCalledParty, textBoxNameCalledParty.PhoneBookText).AddMember(textBoxNameCalledParty);

                textBoxNumberRedirectParty.Text = numberRedirectParty;
                textBoxNameRedirectParty.CallText = nameRedirectParty;
                textBoxNameRedirectParty.PhoneBookText = dict.GetName(numberRedirectParty);
                GetPhoneBookEntryGroup(numberRedirectParty, textBoxNameRedirectParty.PhoneBookText).AddMember(textBoxNameRedirectParty);

                textBoxNumberConnectedParty.Text = numberConnectedParty;
                textBoxNameConnectedParty.CallText = nameConnectedParty;
                textBoxNameConnectedParty.PhoneBookText = dict.GetName(numberConnectedParty);
                GetPhoneBookEntryGroup(numberConnectedParty, textBoxNameConnectedParty.PhoneBookText).AddMember(textBoxNameConnectedParty);

                // The chained assignment sets the baseline before the box text, so the TextChanged
                // it raises already compares against the new comment.
                textBoxComment.Text = this.comment = comment;

                textBoxNameCallingParty.Focus();
                // Name box editability depends on the new numbers, so it is recomputed before the
                // flag is cleared.
                UpdateTextBoxStates();
                UnsavedValues = false;
            }

            return success;
        }


        private string GetColumnName(ColumnDefinition.ColumnNames col)
        {
            // A non-empty custom header wins; null or empty falls back to the default column text.
            string custom = colDefs.ColCustomText(col);

            return String.IsNullOrEmpty(custom) ? colDefs.ColText(col) : custom;
        }


        private void UpdateLabelTexts()
        {
            // Without column definitions the labels keep their current texts.
            if (colDefs != null)
            {
                labelNumberCallingParty.Text = GetColumnName(ColumnDefinition.ColumnNames.callingParty);
                labelNumberCalledParty.Text = GetColumnName(ColumnDefinition.ColumnNames.calledParty);
                labelNumberRedirectParty.Text = GetColumnName(ColumnDefinition.ColumnNames.redirectParty);
                labelNumberConnectedParty.Text = GetColumnName(ColumnDefinition.ColumnNames.connectedParty);

                labelNameCallingParty.Text = GetColumnName(ColumnDefinition.ColumnNames.callingPartyName);
                labelNameCalledParty.Text = GetColumnName(ColumnDefinition.ColumnNames.calledPartyName);
                labelNameRedirectParty.Text = GetColumnName(ColumnDefinition.ColumnNames.redirectPartyName);
                labelNameConnectedParty.Text = GetColumnName(ColumnDefinition.ColumnNames.connectedPartyName);

                labelComment.Text = GetColumnName(ColumnDefinition.ColumnNames.comment);
            }
        }


        /// <summary>
        /// Linear search by number; the name argument is used only when a new group is created, so
        /// the first party with a number fixes its group's name.
        /// </summary>
        private PhoneBookEntryGroup GetPhoneBookEntryGroup(string number, string name)
        {
            foreach (PhoneBookEntryGroup group in phoneBookEntryGroups)
            {
                if (group.Number.Equals(number))
                {
                    return group;
                }
            }

            PhoneBookEntryGroup newGroup = new PhoneBookEntryGroup(number, name);
            phoneBookEntryGroups.Add(newGroup);

            return newGroup;
        }


        /// <summary>
        /// The control is hidden only after edits are resolved; on a failed save it stays visible
        /// and a login is requested.
        /// </summary>
        private void toolStripButtonClose_Click(object sender, EventArgs e)
        {
            // Check for unsaved changes
            if (ApplyOrDiscardChanges())
            {
                // Hide call information
                owner.ShowRecordEditingControl(false);
            }
            else
            {
                // Changes could not be applied to database - Probably lost DB connection, invoke login
                owner.InvokeLogin();
            }
        }


        private void buttonDiscard_Click(object sender, EventArgs e)
        {
            DiscardChanges();
        }


        /// <summary>
        /// Unlike closing, applying leaves the control visible either way.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Apply changes to database
            if (!ApplyChanges())
            {
                // Changes could not be applied to database - Probably lost DB connection, invoke login
                owner.InvokeLogin();
            }
        }


        /// <summary>
        /// Also wired to the Click events of the name and comment boxes, so a click recomputes the
        /// flag too.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            // Call text changed, update GUI
            UnsavedValues = true;
        }


        /// <summary>
        /// Also wired to the Apply and Discard buttons. Key presses with Alt, Ctrl or Shift held
        /// are left to the focused control.
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            bool success = true;

            if (e.Alt || e.Control || e.Shift)
            {
                return;
            }

            switch (e.KeyCode)
            {
                // Save changes on Enter key pressed
                case Keys.Return:
                    success = ApplyChanges();
                    e.Handled = true;
                    break;

                // Check for unsaved changes on Escape key pressed, then hide call information
                case Keys.Escape:
                    success = ApplyOrDiscardChanges();
                    // Escape hides the control even when the save failed; the login request
                    // follows below.
                    owner.ShowRecordEditingControl(false);
                    e.Handled = true;
                    break;

                default:
                    break;
            }

            if (!success)
            {
                // Changes could not be applied to database - Probably lost DB connection, invoke login
                owner.InvokeLogin();
            }
        }


        /// <summary>
        /// Every name box's phone book mode follows the check box.
        /// </summary>
        private void checkBoxUpdatePhoneBook_CheckedChanged(object sender, EventArgs e)
        {
            foreach (NameEntryTextBox textBox in phoneBookTextBoxes)
            {
                textBox.PhoneBookMode = checkBoxUpdatePhoneBook.Checked;
            }
        }


        /// <summary>
        /// Disposes the designer container before the base control cleans up its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Lays out a seven by seven table: title and phone book check box on top, one row per
        /// party in rows 2 to 5, and the comment with Apply in row 6.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonApply = new ThemedButton();
            this.buttonDiscard = new ThemedButton();
            this.labelNumberConnectedParty = new System.Windows.Forms.Label();
            this.labelComment = new System.Windows.Forms.Label();
            this.textBoxNumberConnectedParty = new System.Windows.Forms.TextBox();
            this.labelNameConnectedParty = new System.Windows.Forms.Label();
            this.labelNameCallingParty = new System.Windows.Forms.Label();
            this.labelNumberCallingParty = new System.Windows.Forms.Label();
            this.textBoxNumberCalledParty = new System.Windows.Forms.TextBox();
            this.labelNameCalledParty = new System.Windows.Forms.Label();
            this.labelNumberCalledParty = new System.Windows.Forms.Label();
            this.textBoxNumberRedirectParty = new System.Windows.Forms.TextBox();
            this.labelNameRedirectParty = new System.Windows.Forms.Label();
            this.labelNumberRedirectParty = new System.Windows.Forms.Label();
            this.textBoxNumberCallingParty = new System.Windows.Forms.TextBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.tableLayoutPanelDialog = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBoxConnectedParty = new ThemedPictureBox();
            this.pictureBoxRedirectParty = new ThemedPictureBox();
            this.pictureBoxCalledParty = new ThemedPictureBox();
            this.pictureBoxCallingParty = new ThemedPictureBox();
            this.textBoxNameConnectedParty = new NameEntryTextBox();
            this.textBoxNameRedirectParty = new NameEntryTextBox();
            this.textBoxNameCalledParty = new NameEntryTextBox();
            this.textBoxNameCallingParty = new NameEntryTextBox();
            this.textBoxComment = new SilentTextBox();
            this.buttonClose = new ThemedButton();
            this.checkBoxUpdatePhoneBook = new ThemedCheckBox();
            this.tableLayoutPanelDialog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnectedParty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRedirectParty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCalledParty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCallingParty)).BeginInit();
            this.SuspendLayout();
            //
            // buttonApply
            //
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.AutoSize = true;
            this.buttonApply.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonApply.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanelDialog.SetColumnSpan(this.buttonApply, 2);
            this.buttonApply.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonApply.Image = null;
            this.buttonApply.Location = new System.Drawing.Point(655, 236);
            this.buttonApply.Margin = new System.Windows.Forms.Padding(3, 3, 9, 3);
            this.buttonApply.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(90, 27);
            this.buttonApply.TabIndex = 6;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = false;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            this.buttonApply.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            //
            // buttonDiscard
            //
            this.buttonDiscard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDiscard.AutoSize = true;
            this.buttonDiscard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonDiscard.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanelDialog.SetColumnSpan(this.buttonDiscard, 2);
            this.buttonDiscard.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonDiscard.Image = null;
            this.buttonDiscard.Location = new System.Drawing.Point(655, 174);
            this.buttonDiscard.Margin = new System.Windows.Forms.Padding(3, 3, 9, 3);
            this.buttonDiscard.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonDiscard.Name = "buttonDiscard";
            this.tableLayoutPanelDialog.SetRowSpan(this.buttonDiscard, 3);
            this.buttonDiscard.Size = new System.Drawing.Size(90, 27);
            this.buttonDiscard.TabIndex = 5;
            this.buttonDiscard.Text = "Discard";
            this.buttonDiscard.UseVisualStyleBackColor = false;
            this.buttonDiscard.Click += new System.EventHandler(this.buttonDiscard_Click);
            this.buttonDiscard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            //
            // labelNumberConnectedParty
            //
            this.labelNumberConnectedParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNumberConnectedParty.AutoSize = true;
            this.labelNumberConnectedParty.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelNumberConnectedParty.Location = new System.Drawing.Point(18, 211);
            this.labelNumberConnectedParty.Margin = new System.Windows.Forms.Padding(12, 0, 4, 0);
            this.labelNumberConnectedParty.Name = "labelNumberConnectedParty";
            this.labelNumberConnectedParty.Size = new System.Drawing.Size(126, 13);
            this.labelNumberConnectedParty.TabIndex = 7;
            this.labelNumberConnectedParty.Text = "Connected Party Number";
            this.labelNumberConnectedParty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // labelComment
            //
            this.labelComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelComment.AutoSize = true;
            this.labelComment.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelComment.Location = new System.Drawing.Point(18, 243);
            this.labelComment.Margin = new System.Windows.Forms.Padding(12, 0, 4, 0);
            this.labelComment.Name = "labelComment";
            this.labelComment.Size = new System.Drawing.Size(126, 13);
            this.labelComment.TabIndex = 8;
            this.labelComment.Text = "Comment";
            this.labelComment.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // textBoxNumberConnectedParty
            //
            this.textBoxNumberConnectedParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNumberConnectedParty.Location = new System.Drawing.Point(152, 208);
            this.textBoxNumberConnectedParty.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxNumberConnectedParty.Name = "textBoxNumberConnectedParty";
            this.textBoxNumberConnectedParty.ReadOnly = true;
            this.textBoxNumberConnectedParty.Size = new System.Drawing.Size(192, 20);
            this.textBoxNumberConnectedParty.TabIndex = 9;
            this.textBoxNumberConnectedParty.TabStop = false;
            //
            // labelNameConnectedParty
            //
            this.labelNameConnectedParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNameConnectedParty.AutoSize = true;
            this.labelNameConnectedParty.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelNameConnectedParty.Location = new System.Drawing.Point(370, 211);
            this.labelNameConnectedParty.Margin = new System.Windows.Forms.Padding(22, 0, 4, 0);
            this.labelNameConnectedParty.Name = "labelNameConnectedParty";
            this.labelNameConnectedParty.Size = new System.Drawing.Size(117, 13);
            this.labelNameConnectedParty.TabIndex = 8;
            this.labelNameConnectedParty.Text = "Connected Party Name";
            this.labelNameConnectedParty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // labelNameCallingParty
            //
            this.labelNameCallingParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNameCallingParty.AutoSize = true;
            this.labelNameCallingParty.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelNameCallingParty.Location = new System.Drawing.Point(370, 121);
            this.labelNameCallingParty.Margin = new System.Windows.Forms.Padding(22, 0, 4, 0);
            this.labelNameCallingParty.Name = "labelNameCallingParty";
            this.labelNameCallingParty.Size = new System.Drawing.Size(117, 13);
            this.labelNameCallingParty.TabIndex = 8;
            this.labelNameCallingParty.Text = "Calling Party Name";
            this.labelNameCallingParty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // labelNumberCallingParty
            //
            this.labelNumberCallingParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNumberCallingParty.AutoSize = true;
            this.labelNumberCallingParty.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelNumberCallingParty.Location = new System.Drawing.Point(18, 121);
            this.labelNumberCallingParty.Margin = new System.Windows.Forms.Padding(12, 0, 4, 0);
            this.labelNumberCallingParty.Name = "labelNumberCallingParty";
            this.labelNumberCallingParty.Size = new System.Drawing.Size(126, 13);
            this.labelNumberCallingParty.TabIndex = 7;
            this.labelNumberCallingParty.Text = "Calling Party Number";
            this.labelNumberCallingParty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // textBoxNumberCalledParty
            //
            this.textBoxNumberCalledParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNumberCalledParty.Location = new System.Drawing.Point(152, 148);
            this.textBoxNumberCalledParty.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxNumberCalledParty.Name = "textBoxNumberCalledParty";
            this.textBoxNumberCalledParty.ReadOnly = true;
            this.textBoxNumberCalledParty.Size = new System.Drawing.Size(192, 20);
            this.textBoxNumberCalledParty.TabIndex = 9;
            this.textBoxNumberCalledParty.TabStop = false;
            //
            // labelNameCalledParty
            //
            this.labelNameCalledParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNameCalledParty.AutoSize = true;
            this.labelNameCalledParty.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelNameCalledParty.Location = new System.Drawing.Point(370, 151);
            this.labelNameCalledParty.Margin = new System.Windows.Forms.Padding(22, 0, 4, 0);
            this.labelNameCalledParty.Name = "labelNameCalledParty";
            this.labelNameCalledParty.Size = new System.Drawing.Size(117, 13);
            this.labelNameCalledParty.TabIndex = 8;
            this.labelNameCalledParty.Text = "Called Party Name";
            this.labelNameCalledParty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // labelNumberCalledParty
            //
            this.labelNumberCalledParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNumberCalledParty.AutoSize = true;
            this.labelNumberCalledParty.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelNumberCalledParty.Location = new System.Drawing.Point(18, 151);
            this.labelNumberCalledParty.Margin = new System.Windows.Forms.Padding(12, 0, 4, 0);
            this.labelNumberCalledParty.Name = "labelNumberCalledParty";
            this.labelNumberCalledParty.Size = new System.Drawing.Size(126, 13);
            this.labelNumberCalledParty.TabIndex = 7;
            this.labelNumberCalledParty.Text = "Called Party Number";
            this.labelNumberCalledParty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // textBoxNumberRedirectParty
            //
            this.textBoxNumberRedirectParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNumberRedirectParty.Location = new System.Drawing.Point(152, 178);
            this.textBoxNumberRedirectParty.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxNumberRedirectParty.Name = "textBoxNumberRedirectParty";
            this.textBoxNumberRedirectParty.ReadOnly = true;
            this.textBoxNumberRedirectParty.Size = new System.Drawing.Size(192, 20);
            this.textBoxNumberRedirectParty.TabIndex = 9;
            this.textBoxNumberRedirectParty.TabStop = false;
            //
            // labelNameRedirectParty
            //
            this.labelNameRedirectParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNameRedirectParty.AutoSize = true;
            this.labelNameRedirectParty.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelNameRedirectParty.Location = new System.Drawing.Point(370, 181);
            this.labelNameRedirectParty.Margin = new System.Windows.Forms.Padding(22, 0, 4, 0);
            this.labelNameRedirectParty.Name = "labelNameRedirectParty";
            this.labelNameRedirectParty.Size = new System.Drawing.Size(117, 13);
            this.labelNameRedirectParty.TabIndex = 8;
            this.labelNameRedirectParty.Text = "Redirect Party Name";
            this.labelNameRedirectParty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // labelNumberRedirectParty
            //
            this.labelNumberRedirectParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNumberRedirectParty.AutoSize = true;
            this.labelNumberRedirectParty.ForeColor = System.Drawing.SystemColors.InfoText;
            this.labelNumberRedirectParty.Location = new System.Drawing.Point(18, 181);
            this.labelNumberRedirectParty.Margin = new System.Windows.Forms.Padding(12, 0, 4, 0);
            this.labelNumberRedirectParty.Name = "labelNumberRedirectParty";
            this.labelNumberRedirectParty.Size = new System.Drawing.Size(126, 13);
            this.labelNumberRedirectParty.TabIndex = 7;
            this.labelNumberRedirectParty.Text = "Redirect Party Number";
            this.labelNumberRedirectParty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // textBoxNumberCallingParty
            //
            this.textBoxNumberCallingParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNumberCallingParty.Location = new System.Drawing.Point(152, 118);
            this.textBoxNumberCallingParty.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxNumberCallingParty.Name = "textBoxNumberCallingParty";
            this.textBoxNumberCallingParty.ReadOnly = true;
            this.textBoxNumberCallingParty.Size = new System.Drawing.Size(192, 20);
            this.textBoxNumberCallingParty.TabIndex = 9;
            this.textBoxNumberCallingParty.TabStop = false;
            //
            // labelTitle
            //
            this.labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(10, 6);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTitle.Name = "labelTitle";
            this.tableLayoutPanelDialog.SetRowSpan(this.labelTitle, 2);
            this.labelTitle.Size = new System.Drawing.Size(134, 17);
            this.labelTitle.TabIndex = 15;
            this.labelTitle.Text = "Call information";
            //
            // tableLayoutPanelDialog
            //
            this.tableLayoutPanelDialog.AutoSize = true;
            this.tableLayoutPanelDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDialog.ColumnCount = 7;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDialog.Controls.Add(this.labelTitle, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxConnectedParty, 4, 5);
            this.tableLayoutPanelDialog.Controls.Add(this.buttonApply, 5, 6);
            this.tableLayoutPanelDialog.Controls.Add(this.labelNumberCallingParty, 0, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxRedirectParty, 4, 4);
            this.tableLayoutPanelDialog.Controls.Add(this.labelNumberCalledParty, 0, 3);
            this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxCalledParty, 4, 3);
            this.tableLayoutPanelDialog.Controls.Add(this.labelNumberRedirectParty, 0, 4);
            this.tableLayoutPanelDialog.Controls.Add(this.pictureBoxCallingParty, 4, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.labelNumberConnectedParty, 0, 5);
            this.tableLayoutPanelDialog.Controls.Add(this.labelComment, 0, 6);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxNameConnectedParty, 3, 5);
            this.tableLayoutPanelDialog.Controls.Add(this.labelNameConnectedParty, 2, 5);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxNameRedirectParty, 3, 4);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxNumberCallingParty, 1, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxNameCalledParty, 3, 3);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxNameCallingParty, 3, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxNumberCalledParty, 1, 3);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxNumberRedirectParty, 1, 4);
            this.tableLayoutPanelDialog.Controls.Add(this.labelNameRedirectParty, 2, 4);
            this.tableLayoutPanelDialog.Controls.Add(this.labelNameCallingParty, 2, 2);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxNumberConnectedParty, 1, 5);
            this.tableLayoutPanelDialog.Controls.Add(this.textBoxComment, 1, 6);
            this.tableLayoutPanelDialog.Controls.Add(this.labelNameCalledParty, 2, 3);
            this.tableLayoutPanelDialog.Controls.Add(this.buttonDiscard, 5, 3);
            this.tableLayoutPanelDialog.Controls.Add(this.buttonClose, 6, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.checkBoxUpdatePhoneBook, 3, 0);
            this.tableLayoutPanelDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDialog.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDialog.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new System.Windows.Forms.Padding(6);
            this.tableLayoutPanelDialog.RowCount = 7;
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDialog.Size = new System.Drawing.Size(760, 272);
            this.tableLayoutPanelDialog.TabIndex = 16;
            //
            // pictureBoxConnectedParty
            //
            this.pictureBoxConnectedParty.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxConnectedParty.Image = DefaultResources.edit_phonebook;
            this.pictureBoxConnectedParty.Location = new System.Drawing.Point(617, 208);
            this.pictureBoxConnectedParty.Margin = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.pictureBoxConnectedParty.Name = "pictureBoxConnectedParty";
            this.pictureBoxConnectedParty.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxConnectedParty.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxConnectedParty.TabIndex = 14;
            this.pictureBoxConnectedParty.TabStop = false;
            this.pictureBoxConnectedParty.Visible = false;
            //
            // pictureBoxRedirectParty
            //
            this.pictureBoxRedirectParty.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxRedirectParty.Image = DefaultResources.edit_phonebook;
            this.pictureBoxRedirectParty.Location = new System.Drawing.Point(617, 178);
            this.pictureBoxRedirectParty.Margin = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.pictureBoxRedirectParty.Name = "pictureBoxRedirectParty";
            this.pictureBoxRedirectParty.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxRedirectParty.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxRedirectParty.TabIndex = 13;
            this.pictureBoxRedirectParty.TabStop = false;
            this.pictureBoxRedirectParty.Visible = false;
            //
            // pictureBoxCalledParty
            //
            this.pictureBoxCalledParty.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxCalledParty.Image = DefaultResources.edit_phonebook;
            this.pictureBoxCalledParty.Location = new System.Drawing.Point(617, 148);
            this.pictureBoxCalledParty.Margin = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.pictureBoxCalledParty.Name = "pictureBoxCalledParty";
            this.pictureBoxCalledParty.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxCalledParty.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxCalledParty.TabIndex = 12;
            this.pictureBoxCalledParty.TabStop = false;
            this.pictureBoxCalledParty.Visible = false;
            //
            // pictureBoxCallingParty
            //
            this.pictureBoxCallingParty.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxCallingParty.Image = DefaultResources.edit_phonebook;
            this.pictureBoxCallingParty.Location = new System.Drawing.Point(617, 118);
            this.pictureBoxCallingParty.Margin = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.pictureBoxCallingParty.Name = "pictureBoxCallingParty";
            this.pictureBoxCallingParty.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxCallingParty.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxCallingParty.TabIndex = 11;
            this.pictureBoxCallingParty.TabStop = false;
            this.pictureBoxCallingParty.Visible = false;
            //
            // textBoxNameConnectedParty
            //
            this.textBoxNameConnectedParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNameConnectedParty.CallText = "";
            this.textBoxNameConnectedParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.textBoxNameConnectedParty.Image = null;
            this.textBoxNameConnectedParty.Location = new System.Drawing.Point(495, 208);
            this.textBoxNameConnectedParty.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxNameConnectedParty.Name = "textBoxNameConnectedParty";
            this.textBoxNameConnectedParty.PhoneBookText = "";
            this.textBoxNameConnectedParty.Size = new System.Drawing.Size(118, 20);
            this.textBoxNameConnectedParty.TabIndex = 3;
            this.textBoxNameConnectedParty.Click += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxNameConnectedParty.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxNameConnectedParty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            //
            // textBoxNameRedirectParty
            //
            this.textBoxNameRedirectParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNameRedirectParty.CallText = "";
            this.textBoxNameRedirectParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.textBoxNameRedirectParty.Image = null;
            this.textBoxNameRedirectParty.Location = new System.Drawing.Point(495, 178);
            this.textBoxNameRedirectParty.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxNameRedirectParty.Name = "textBoxNameRedirectParty";
            this.textBoxNameRedirectParty.PhoneBookText = "";
            this.textBoxNameRedirectParty.Size = new System.Drawing.Size(118, 20);
            this.textBoxNameRedirectParty.TabIndex = 2;
            this.textBoxNameRedirectParty.Click += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxNameRedirectParty.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxNameRedirectParty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            //
            // textBoxNameCalledParty
            //
            this.textBoxNameCalledParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNameCalledParty.CallText = "";
            this.textBoxNameCalledParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.textBoxNameCalledParty.Image = null;
            this.textBoxNameCalledParty.Location = new System.Drawing.Point(495, 148);
            this.textBoxNameCalledParty.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxNameCalledParty.Name = "textBoxNameCalledParty";
            this.textBoxNameCalledParty.PhoneBookText = "";
            this.textBoxNameCalledParty.Size = new System.Drawing.Size(118, 20);
            this.textBoxNameCalledParty.TabIndex = 1;
            this.textBoxNameCalledParty.Click += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxNameCalledParty.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxNameCalledParty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            //
            // textBoxNameCallingParty
            //
            this.textBoxNameCallingParty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNameCallingParty.CallText = "";
            this.textBoxNameCallingParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.textBoxNameCallingParty.Image = null;
            this.textBoxNameCallingParty.Location = new System.Drawing.Point(495, 118);
            this.textBoxNameCallingParty.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxNameCallingParty.Name = "textBoxNameCallingParty";
            this.textBoxNameCallingParty.PhoneBookText = "";
            this.textBoxNameCallingParty.Size = new System.Drawing.Size(118, 20);
            this.textBoxNameCallingParty.TabIndex = 0;
            this.textBoxNameCallingParty.Click += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxNameCallingParty.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxNameCallingParty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            //
            // textBoxComment
            //
            this.textBoxComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelDialog.SetColumnSpan(this.textBoxComment, 3);
            this.textBoxComment.Location = new System.Drawing.Point(152, 239);
            this.textBoxComment.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxComment.Size = new System.Drawing.Size(461, 20);
            this.textBoxComment.TabIndex = 4;
            this.textBoxComment.Click += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxComment.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxComment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            //
            // buttonClose
            //
            this.buttonClose.AutoSize = true;
            this.buttonClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.Image = DefaultResources.window_close_11x10;
            this.buttonClose.Location = new System.Drawing.Point(737, 6);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(0);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(17, 16);
            this.buttonClose.TabIndex = 16;
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.toolStripButtonClose_Click);
            //
            // checkBoxUpdatePhoneBook
            //
            this.checkBoxUpdatePhoneBook.AutoSize = true;
            this.checkBoxUpdatePhoneBook.Checked = true;
            this.checkBoxUpdatePhoneBook.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanelDialog.SetColumnSpan(this.checkBoxUpdatePhoneBook, 3);
            this.checkBoxUpdatePhoneBook.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxUpdatePhoneBook.Image = DefaultResources.edit_phonebook;
            this.checkBoxUpdatePhoneBook.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxUpdatePhoneBook.ImageSize = new System.Drawing.Size(20, 20);
            this.checkBoxUpdatePhoneBook.Location = new System.Drawing.Point(495, 6);
            this.checkBoxUpdatePhoneBook.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.checkBoxUpdatePhoneBook.Name = "checkBoxUpdatePhoneBook";
            this.checkBoxUpdatePhoneBook.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tableLayoutPanelDialog.SetRowSpan(this.checkBoxUpdatePhoneBook, 2);
            this.checkBoxUpdatePhoneBook.Size = new System.Drawing.Size(238, 107);
            this.checkBoxUpdatePhoneBook.TabIndex = 10;
            this.checkBoxUpdatePhoneBook.Text = "Update Phone Book";
            this.checkBoxUpdatePhoneBook.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.checkBoxUpdatePhoneBook.UseVisualStyleBackColor = true;
            this.checkBoxUpdatePhoneBook.CheckedChanged += new System.EventHandler(this.checkBoxUpdatePhoneBook_CheckedChanged);
            //
            // RecordEditingControl
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.ForeColor = System.Drawing.SystemColors.InfoText;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RecordEditingControl";
            this.Size = new System.Drawing.Size(760, 272);
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnectedParty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRedirectParty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCalledParty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCallingParty)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Controls created by InitializeComponent; the four name boxes are also held in
        /// phoneBookTextBoxes.
        /// </summary>
        private SilentTextBox textBoxComment;
        private ThemedButton buttonApply;
        private ThemedButton buttonDiscard;
        private System.Windows.Forms.Label labelNumberConnectedParty;
        private System.Windows.Forms.Label labelComment;
        private System.Windows.Forms.Label labelNameConnectedParty;
        private NameEntryTextBox textBoxNameConnectedParty;
        private System.Windows.Forms.TextBox textBoxNumberConnectedParty;
        private NameEntryTextBox textBoxNameCallingParty;
        private System.Windows.Forms.Label labelNameCallingParty;
        private System.Windows.Forms.Label labelNumberCallingParty;
        private NameEntryTextBox textBoxNameCalledParty;
        private System.Windows.Forms.TextBox textBoxNumberCalledParty;
        private System.Windows.Forms.Label labelNameCalledParty;
        private System.Windows.Forms.Label labelNumberCalledParty;
        private NameEntryTextBox textBoxNameRedirectParty;
        private System.Windows.Forms.TextBox textBoxNumberRedirectParty;
        private System.Windows.Forms.Label labelNameRedirectParty;
        private System.Windows.Forms.Label labelNumberRedirectParty;
        private System.Windows.Forms.TextBox textBoxNumberCallingParty;
        private ThemedCheckBox checkBoxUpdatePhoneBook;
        private ThemedPictureBox pictureBoxCallingParty;
        private ThemedPictureBox pictureBoxCalledParty;
        private ThemedPictureBox pictureBoxRedirectParty;
        private ThemedPictureBox pictureBoxConnectedParty;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDialog;
        private ThemedButton buttonClose;
    }
}
