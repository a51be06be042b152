/*
 * Lets the user edit a comma-separated list of server entries as list box items. The Summary
 * setter splits and trims the text into the list and records it as originalValue, and the getter
 * joins the items back with ", ". Add, Change and Remove edit the list, and every edit, selection
 * change or text change re-runs UpdateButtonStates. Apply stores the current summary as the new
 * originalValue, while Cancel rebuilds the list from it.
 */
using System;
using System.Windows.Forms;

namespace com.selraren
{
    public partial class EditSipServerListForm : SheetForm, ILocalizableComponent
    {
        private L.AutoUpdater localizationUpdater = null;
        
        //
        //  The original value
        //
        //      The original value in order to determine whether the value was changed
        //      after showing the dialog:  On cancel, the original value is restored.
        //
        private string originalValue = "";
        
        public EditSipServerListForm(string originalValue)
        {
            InitializeComponent();
            localizationUpdater = new L.AutoUpdater(this);
            // Must follow InitializeComponent because the setter fills listBoxServer and reads
            // textBoxServer, which exist only afterwards.
            Summary = originalValue;
        }

        public void LocalizeComponent()
        {
            Text                   = L.SOf("Configure SIP Inbound Servers");
            labelServer.Text       = L.SOf("Server");
            buttonAdd.Text         = L.SOf("Add");
            buttonChange.Text      = L.SOf("Change");
            buttonRemove.Text      = L.SOf("Remove");
            buttonApply.Text       = L.SOf("Apply");
            buttonCancel.Text      = L.SOf("Cancel");
        }

        //
        //  The configuration summary
        //
        //      Comma-separated list of server values
        //
        public string Summary
        {
            // Items "a" and "b" give "a, b"; an empty list gives "".
            get
            {
                string summary = "";
                
                foreach (String item in listBoxServer.Items)
                {
                    if (summary.Length > 0)
                    {
                        summary += ", ";
                    }
                    summary += item;
                }
                return summary;
            }
            set
            {
                originalValue = value;
                
                // Splitting "a, b,,c" gives "a", " b" and "c", since the empty entry is dropped.
                // After trimming, the list holds "a", "b" and "c", and the getter returns "a, b,
                // c".
                String[] split = value.Split(new Char [] {','}, StringSplitOptions.RemoveEmptyEntries);
                listBoxServer.Items.Clear();
                foreach (String s in split)
                {
                    listBoxServer.Items.Add(s.Trim());
                }
                UpdateButtonStates();
            }
        }
        
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            listBoxServer.Items.Add(textBoxServer.Text);
            UpdateButtonStates();
        }

        private void buttonChange_Click(object sender, EventArgs e)
        {
            // The edited entry is appended at the end rather than kept in place, so it moves to
            // the bottom of the list. Remove drops the first equal item, and IsUniqueServer keeps
            // the entries distinct.
            listBoxServer.Items.Remove(listBoxServer.SelectedItem);
            listBoxServer.Items.Add(textBoxServer.Text);
            UpdateButtonStates();
        }
        
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            listBoxServer.Items.Remove(listBoxServer.SelectedItem);
            UpdateButtonStates();
        }
        
        private void buttonApply_Click(object sender, EventArgs e)
        {
            // A later Cancel then restores this state rather than the value passed to the
            // constructor.
            originalValue = Summary;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Assigning through the setter rebuilds the list box from the saved text and refreshes
            // the buttons.
            Summary = originalValue;
        }

        /// <summary>
        /// Copying the selection into the text box makes the text equal to an existing item.
        /// IsUniqueServer then fails, so Add and Change stay disabled until the text is edited.
        /// </summary>
        private void listBoxServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedItem = listBoxServer.SelectedItem as String;
            if (selectedItem != null)
            {
                String text = selectedItem as String;
                if (!String.IsNullOrEmpty(text))
                {
                    textBoxServer.Text = text;
                }
            }
            UpdateButtonStates();
         }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            UpdateButtonStates();
        }
        
        private void UpdateButtonStates()
        {
            // Input counts only if it is non-empty, has no comma (which would split it apart in
            // Summary) and is not already listed.
            bool serverInputValid = IsValidServer(textBoxServer.Text) && IsUniqueServer(textBoxServer.Text);
            buttonAdd.Enabled = serverInputValid && IsSipServerCountWithinLimit();
            buttonRemove.Enabled = IsItemSelected();
            // Change needs both valid input and a selected item.
            buttonChange.Enabled = serverInputValid && buttonRemove.Enabled;
        }

        private bool IsSipServerCountWithinLimit()
        {
            // Add is disabled once the list holds 10 items. The Summary setter does not check this
            // limit.
            return listBoxServer.Items.Count < 10;
        }

        private bool IsItemSelected()
        {
            bool itemIsSelected = false;
            
            var selectedItem = listBoxServer.SelectedItem as String;
            if (selectedItem != null)
            {
                itemIsSelected = !String.IsNullOrEmpty(selectedItem);
            }
            return itemIsSelected;
        }
        
        private bool IsValidServer(String s)
        {
            bool isValid = false;
            
            if (!String.IsNullOrEmpty(s))
            {
                isValid = !s.Contains(",");
            }
            return isValid;
        }
        
        private bool IsUniqueServer(String s)
        {
            // Empty input is never unique. String.Equals compares ordinally, so "Host" and "host"
            // count as different entries.
            bool isUnique = !String.IsNullOrEmpty(s);
            
            foreach (var o in listBoxServer.Items)
            {
                String sipServer = o as String;
                if ((!String.IsNullOrEmpty(sipServer)) && sipServer.Equals(s))
                {
                    isUnique = false;
                    break;
                }
            }
            return isUnique;
        }
    }
}
