/*
 * Edits the names and comment of one call record. setValues loads four parties, each with a
 * read-only number box and an editable NameEntryTextBox. Name boxes that share a number are bound
 * into one PhoneBookEntryGroup. Each edit re-evaluates UnsavedValues, which enables or disables
 * Apply and Discard. Applying writes group names to the dictionary when the checkbox is ticked,
 * then hands the record changes to the owner; if the owner reports failure, owner.invokeLogin is
 * called. Dictionary must be set before setValues, because dict is used there without a null
 * check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    public partial class RecordEditingControl : UserControl, ILocalizableComponent
    {
        /// <summary>
        /// Receives applied changes and show/hide requests, and is asked to invokeLogin whenever
        /// applying fails.
        /// </summary>
        private IRecordEditingControlCallback owner = null;
        private userDictionary dict = null;
        private columnDefinition colDefs = null;
        /// <summary>
        /// Baseline comment from the last setValues or successful apply; textBoxComment is compared
        /// against it to detect an unsaved comment edit.
        /// </summary>
        private string comment = string.Empty;
        /// <summary>
        /// Backing field for UnsavedValues; write it only through the property so the Apply and
        /// Discard buttons stay in step.
        /// </summary>
        private bool unsavedValues;
        private string applyMessage = string.Empty;
        private string applyMessageTitle = string.Empty;

        /// <summary>
        /// Identifies the record currently shown; it is passed back to owner.applyRecordChanges.
        /// </summary>
        private ulong uid;
        private L.AutoUpdater localizationUpdater;
        /// <summary>
        /// The four name boxes in calling, called, redirect, connected order; every change check,
        /// accept, restore and mode switch iterates this list.
        /// </summary>
        private List<NameEntryTextBox> phoneBookTextBoxes = new List<NameEntryTextBox>();
        /// <summary>
        /// One group per distinct number in the current record, rebuilt from scratch by each
        /// setValues.
        /// </summary>
        private List<PhoneBookEntryGroup> phoneBookEntryGroups = new List<PhoneBookEntryGroup>();

        public RecordEditingControl()
        {
            InitializeComponent();

            // Each name box gets its phone-book icon, which the designer creates hidden.
            this.textBoxNameCallingParty.Image = this.pictureBoxCallingParty;
            phoneBookTextBoxes.Add(this.textBoxNameCallingParty);
            this.textBoxNameCalledParty.Image = this.pictureBoxCalledParty;
            phoneBookTextBoxes.Add(this.textBoxNameCalledParty);
            this.textBoxNameRedirectParty.Image = this.pictureBoxRedirectParty;
            phoneBookTextBoxes.Add(this.textBoxNameRedirectParty);
            this.textBoxNameConnectedParty.Image = this.pictureBoxConnectedParty;
            phoneBookTextBoxes.Add(this.textBoxNameConnectedParty);

            // Starts with Apply and Discard disabled until something is edited.
            UnsavedValues = false;

            localizationUpdater = new L.AutoUpdater(this);
        }


        public void LocalizeComponent()
        {
            // Fixed texts are re-translated here, and updateLabelTexts then overrides the party
            // and comment labels when column definitions are available.
            labelTitle.Text = L.sOf("Call information");
            buttonApply.Text = L.sOf("Apply");
            buttonDiscard.Text = L.sOf("Discard");
            applyMessage =  L.sOf("There are unsaved call information changes. Do want to apply the changes to the database?");
            applyMessageTitle = L.sOf("Save changes");

            this.checkBoxUpdatePhoneBook.Text = L.sOf("Change Phone Book Item");

            updateLabelTexts();
        }

        public IRecordEditingControlCallback Owner
        {
            set { owner = value; }
        }

        public userDictionary Dictionary
        {
            set { dict = value; }
        }

        public columnDefinition ColumnDefs
        {
            set { colDefs = value; }
        }

        /// <summary>
        /// Setting true is only a request to re-check, and the stored result is true only if the
        /// comment differs from the baseline or some name box reports Changed. For example, typing
        /// "x" into the comment and deleting it again leaves the text equal to the baseline, so
        /// with no changed name box the flag ends false. Setting false always clears it.
        /// </summary>
        bool UnsavedValues
        {
            get
            {
                return unsavedValues; 
            }
            set
            {
                // Only compare the comment state if the value shall be set to true. 
                if (value == true)
                {
                    if (textBoxComment.Text != comment)
                    {
                        unsavedValues = true;
                    }
                    else 
                    {
                        unsavedValues = false;
                        foreach (NameEntryTextBox netb in phoneBookTextBoxes)
                        {
                            if (netb.Changed)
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
                this.buttonApply.Enabled = this.buttonDiscard.Enabled = unsavedValues;
            }
        }

        /// <summary>
        /// The calling and called name boxes stay editable, but the redirect and connected name
        /// boxes are editable and tabbable only when their number or name is non-empty.
        /// </summary>
        private void updateTextBoxStates()
        {
            if (this.textBoxNumberRedirectParty.Text.Length == 0 && this.textBoxNameRedirectParty.Text.Length == 0)
            {
                this.textBoxNameRedirectParty.ReadOnly = true;
                this.textBoxNameRedirectParty.TabStop = false;
            }
            else
            {
                this.textBoxNameRedirectParty.ReadOnly = false;
                this.textBoxNameRedirectParty.TabStop = true;
            }
            
            if (this.textBoxNumberConnectedParty.Text.Length == 0 && this.textBoxNameConnectedParty.Text.Length == 0)
            {
                this.textBoxNameConnectedParty.ReadOnly = true;
                this.textBoxNameConnectedParty.TabStop = false;
            }
            else
            {
                this.textBoxNameConnectedParty.ReadOnly = false;
                this.textBoxNameConnectedParty.TabStop = true;
            }
        }

        /// <summary>
        /// Returns false only when the user answers Yes and applyChanges fails. Answering No
        /// discards, and having no unsaved edits returns true without asking.
        /// </summary>
        private bool applyOrDiscardChanges()
        {
            bool retVal = true;
            if (UnsavedValues)
            {
                if (MessageSheet.Show(this.ParentForm, applyMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    retVal = applyChanges();
                }
                else
                {
                    discardChanges();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Phone-book names are written to dict before the owner is asked, so those writes happen
        /// whatever the owner returns. Only on success are the name boxes accepted, the comment
        /// baseline moved and the flag cleared; on failure the edits remain on screen.
        /// </summary>
        private bool applyChanges()
        {
            bool retVal = true;
            if (this.checkBoxUpdatePhoneBook.Checked)
            {
                foreach (PhoneBookEntryGroup pbeg in phoneBookEntryGroups)
                {
                    dict.setName(pbeg.Number, pbeg.Name, true);
                }
            }
            // The comment is passed as null when it equals the baseline, so the owner can tell
            // "unchanged" from "cleared to empty".
            retVal = owner.applyRecordChanges(uid, this.textBoxNameCallingParty.ChangedCallText, this.textBoxNameCalledParty.ChangedCallText, this.textBoxNameRedirectParty.ChangedCallText, this.textBoxNameConnectedParty.ChangedCallText, this.textBoxComment.Text != comment ? this.textBoxComment.Text : null);
            if (retVal)
            {
                owner.applyPhoneBookChanges();
                foreach (NameEntryTextBox netb in phoneBookTextBoxes)
                {
                    netb.Accept();
                }
                this.comment = this.textBoxComment.Text;
                updateTextBoxStates();
                UnsavedValues = false;
            }
            return retVal;
        }

        /// <summary>
        /// Each name box restores its own prior state; the comment is reset from the stored
        /// baseline.
        /// </summary>
        private void discardChanges()
        {
            foreach (NameEntryTextBox netb in phoneBookTextBoxes)
            {
                netb.Restore();
            }
            this.textBoxComment.Text = comment;
            updateTextBoxStates();
            UnsavedValues = false;
        }

        /// <summary>
        /// Pending edits on the previous record are resolved first. If the user chooses to apply
        /// and that fails, this returns false and leaves the old record and its edits in place.
        /// </summary>
        public bool setValues(ulong uid, string numberCallingParty, string nameCallingParty, string numberCalledParty, string nameCalledParty, string numberRedirectParty, string nameRedirectParty, string numberConnectedParty, string nameConnectedParty, string comment)
        {
            updateLabelTexts();
            bool retVal = applyOrDiscardChanges();
            if (retVal)
            {
                // Old groups are cleared before the list is emptied, releasing their member boxes
                // from the previous record.
                foreach (PhoneBookEntryGroup pbeg in phoneBookEntryGroups)
                {
                    pbeg.Clear();
                }
                phoneBookEntryGroups.Clear();

                this.uid = uid;

                this.textBoxNumberCallingParty.Text = numberCallingParty;
                this.textBoxNameCallingParty.CallText = nameCallingParty;
                this.textBoxNameCallingParty.PhoneBookText = dict.getName(numberCallingParty);
                // Parties with equal numbers share a group; for example, if calling and connected
                // are both "100", the second call returns the first group and it gains two
                // members.
                PhoneBookEntryGroup pbegCalling = getPhoneBookEntryGroup(numberCallingParty, textBoxNameCallingParty.PhoneBookText);
                pbegCalling.AddMember(textBoxNameCallingParty);

                this.textBoxNumberCalledParty.Text = numberCalledParty;
                this.textBoxNameCalledParty.CallText = nameCalledParty;
                this.textBoxNameCalledParty.PhoneBookText = dict.getName(numberCalledParty);
                PhoneBookEntryGroup pbegCalled = getPhoneBookEntryGroup(numberCalledParty, textBoxNameCalledParty.PhoneBookText);
                pbegCalled.AddMember(textBoxNameCalledParty);

                this.textBoxNumberRedirectParty.Text = numberRedirectParty;
                this.textBoxNameRedirectParty.CallText = nameRedirectParty;
                this.textBoxNameRedirectParty.PhoneBookText = dict.getName(numberRedirectParty);
                PhoneBookEntryGroup pbegRedirect = getPhoneBookEntryGroup(numberRedirectParty, textBoxNameRedirectParty.PhoneBookText);
                pbegRedirect.AddMember(textBoxNameRedirectParty);

                this.textBoxNumberConnectedParty.Text = numberConnectedParty;
                this.textBoxNameConnectedParty.CallText = nameConnectedParty;
                this.textBoxNameConnectedParty.PhoneBookText = dict.getName(numberConnectedParty);
                PhoneBookEntryGroup pbegConnected = getPhoneBookEntryGroup(numberConnectedParty, textBoxNameConnectedParty.PhoneBookText);
                pbegConnected.AddMember(textBoxNameConnectedParty);

                // The baseline is assigned before the box text, so both hold the same value.
                this.textBoxComment.Text = this.comment = comment;
                
                this.textBoxNameCallingParty.Focus();
                updateTextBoxStates();
                // Clears the flag last, so the record starts unmodified regardless of change
                // events raised while the boxes were filled.
                UnsavedValues = false;
            }
            return retVal;
        }

        /// <summary>
        /// A non-empty custom column text wins; otherwise the default column text is used.
        /// </summary>
        private string getColumnName(columnDefinition.columnNames col)
        {
            string retVal = colDefs.colCustomText(col);
            if (!string.IsNullOrEmpty(retVal))
            {
                return retVal;
            }
            return colDefs.colText(col);
        }

        private void updateLabelTexts()
        {
            // Without column definitions the labels keep their designer or localized texts.
            if (colDefs != null)
            {
                this.labelNumberCallingParty.Text = getColumnName(columnDefinition.columnNames.callingParty);
                this.labelNumberCalledParty.Text = getColumnName(columnDefinition.columnNames.calledParty);
                this.labelNumberRedirectParty.Text = getColumnName(columnDefinition.columnNames.redirectParty);
                this.labelNumberConnectedParty.Text = getColumnName(columnDefinition.columnNames.connectedParty);
                this.labelNameCallingParty.Text = getColumnName(columnDefinition.columnNames.callingPartyName);
                this.labelNameCalledParty.Text = getColumnName(columnDefinition.columnNames.calledPartyName);
                this.labelNameRedirectParty.Text = getColumnName(columnDefinition.columnNames.redirectPartyName);
                this.labelNameConnectedParty.Text = getColumnName(columnDefinition.columnNames.connectedPartyName);
                this.labelComment.Text = getColumnName(columnDefinition.columnNames.comment);
            }
        }

        /// <summary>
        /// Matching is by number only, first match wins, and the name is used only when a new group
        /// is created.
        /// </summary>
        private PhoneBookEntryGroup getPhoneBookEntryGroup(string number, string name)
        {
            foreach (PhoneBookEntryGroup pbeg in phoneBookEntryGroups)
            {
                if (pbeg.Number.Equals(number))
                {
                    return pbeg;
                }
            }
            PhoneBookEntryGroup newPbeg = new PhoneBookEntryGroup(number, name);
            phoneBookEntryGroups.Add(newPbeg);
            return newPbeg;
        }

        /// <summary>
        /// If applying fails, the owner is asked to log in and the control stays open; otherwise it
        /// is hidden.
        /// </summary>
        private void toolStripButtonClose_Click(object sender, EventArgs e)
        {
            if (!applyOrDiscardChanges())
            {
                owner.invokeLogin();
                return;
            }
            owner.showRecordEditingControl(false);
        }

        private void buttonDiscard_Click(object sender, EventArgs e)
        {
            discardChanges();
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            if (!applyChanges())
            {
                owner.invokeLogin();
            }
        }

        /// <summary>
        /// Also wired to the boxes' Click events, so a click re-evaluates the unsaved state too.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            UnsavedValues = true;
        }

        /// <summary>
        /// Shared by the name boxes, the comment box and both buttons. Any Alt, Ctrl or Shift
        /// combination is ignored. Return applies without a prompt, while Escape prompts, hides the
        /// control even if applying failed, and then asks the owner to log in.
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            bool retVal = true;
            if (e.Alt || e.Control || e.Shift)
            {
                return;
            }
            switch (e.KeyCode)
            {
                case Keys.Return:
                    retVal = applyChanges();
                    e.Handled = true;
                    break;
                case Keys.Escape:
                    retVal = applyOrDiscardChanges();
                    owner.showRecordEditingControl(false);
                    e.Handled = true;
                    break;
                default:
                    break;
            }
            if (!retVal)
            {
                owner.invokeLogin();
            }
        }

        /// <summary>
        /// Pushes the checkbox state into every name box's PhoneBookMode.
        /// </summary>
        private void checkBoxUpdatePhoneBook_CheckedChanged(object sender, EventArgs e)
        {
            foreach (NameEntryTextBox netb in phoneBookTextBoxes)
            {
                netb.PhoneBookMode = checkBoxUpdatePhoneBook.Checked;
            }
        }

    }
}
