/*
 * Runs a phone book editor dialog for one host: it waits for the host's phone book connection,
 * loads the whole phone book into a grid sorted by number, and shows the selected entry's person,
 * description and comments. Every server call except reading a single person runs as a
 * BackgroundOperation behind a ModalProgressBar, and its result counts only when the dialog
 * returns OK. After each write the form fetches the phone book or person again and selects a row
 * by entry Id. The disableSelectionChangedHandler flag stops the grid's SelectionChanged handler
 * while code rebinds or fills the grid. Editing or removing anything that has comments asks for
 * the administrator password when a password hash is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using L = com.selraren.L;
using com.selraren.Data;

namespace com.selraren
{
    public partial class PhoneBookManager : BaseForm, ILocalizableComponent
    {
        /// <summary>
        /// The host's name is copied into hostName once, so HostName keeps the name from
        /// construction time. passwordHash decides in askForPassword whether a prompt is shown at
        /// all.
        /// </summary>
        public PhoneBookManager(Host host, string passwordHash)
        {
            this.host = host;
            this.hostName = host.Name;
            this.passwordHash = passwordHash;
            InitializeComponent();

            localizationUpdater = new L.AutoUpdater(this);
            Icon = DefaultResources.app_callpopup;

            // ReadOnly is a static property that returns false, so all editing buttons and Close
            // stay visible.
            buttonAddPhoneBookEntry.Visible = !ReadOnly;
            buttonRemovePhoneBookEntry.Visible = !ReadOnly;
            buttonAddComment.Visible = !ReadOnly;
            buttonRemoveComment.Visible = !ReadOnly;
            buttonClose.Visible = !ReadOnly;
        }

        #region Operations

        /// <summary>
        /// Polls CallWatcher.PhoneBookConnectionOf(host) until it returns a connection, for at most
        /// 60 checks with 500 ms between them. Result is true only when a connection showed up
        /// before abort was set or the checks ran out.
        /// </summary>
        class WaitForConnectOperation : BackgroundOperation
        {
            bool result;

            public WaitForConnectOperation(Host host)
                : base(null, null)
            {
                operationDelegate = delegate
                {
                    result = waitForConnect(host);
                };
                abortDelegate = null;
                MainTitle = L.sOf("Connecting to server ...");
                SubTitle = "";
            }

            public bool Result { get { return result; } }

            bool waitForConnect(Host host)
            {
                bool connected = false;

                // Worst case is 60 × 500 ms = 30 s. If the connection appears on the fifth check
                // (i = 4), four sleeps have passed, which is about 2 s.
                for (int i = 0; i < 60; i++)
                {
                    // abort comes from BackgroundOperation and is checked before each poll, so an
                    // abort ends the wait with connected still false.
                    if (abort)
                    {
                        break;
                    }
                    else if (CallWatcher.PhoneBookConnectionOf(host) != null)
                    {
                        connected = true;
                        break;
                    }

                    System.Threading.Thread.Sleep(500);
                }

                return connected;
            }
        }

        /// <summary>
        /// Loads the full phone book on the worker thread. The form treats a null Result as a
        /// failed load.
        /// </summary>
        class GetPhoneBookOperation : BackgroundOperation
        {
            PhoneBook phoneBook;

            public GetPhoneBookOperation(PhoneBookConnection phoneBookConnection)
                : base(null, null)
            {
                operationDelegate = delegate
                {
                    getPhoneBook(phoneBookConnection);
                };
                abortDelegate = null;
                MainTitle = L.sOf("Loading phone book …");
                SubTitle = "";
            }

            public PhoneBook Result { get { return phoneBook; } }

            void getPhoneBook(PhoneBookConnection phoneBookConnection)
            {
                // abort is passed by ref, so the connection reads the live field and can see an
                // abort raised while the load is running.
                phoneBook = phoneBookConnection.getPhoneBook(ref abort);
            }
        }

        /// <summary>
        /// Adds one entry and stores the entry id that the connection returns.
        /// </summary>
        class AddEntryOperation : BackgroundOperation
        {
            /// <summary>
            /// Starts at -1, so the form reads a negative id as "no entry added", including when
            /// the operation never ran.
            /// </summary>
            int entryId = -1;

            public AddEntryOperation(PhoneBookConnection phoneBookConnection, string number, Person person)
                : base(null, null)
            {
                operationDelegate = delegate
                {
                    addEntry(phoneBookConnection, number, person);
                };
                abortDelegate = null;
                MainTitle = L.sOf("Writing phone book …");
                SubTitle = "";
            }

            public int Result { get { return entryId; } }

            void addEntry(PhoneBookConnection phoneBookConnection, string number, Person person)
            {
                entryId = phoneBookConnection.addEntry(number, person);
            }
        }

        /// <summary>
        /// Overwrites the number and person of entry id. result stays false unless the connection
        /// reports success.
        /// </summary>
        class SetEntryOperation : BackgroundOperation
        {
            bool result;

            public SetEntryOperation(PhoneBookConnection phoneBookConnection, int id, string number, Person person)
                : base(null, null)
            {
                operationDelegate = delegate
                {
                    setEntry(phoneBookConnection, id, number, person);
                };
                abortDelegate = null;
                MainTitle = L.sOf("Writing phone book …");
                SubTitle = "";
            }

            public bool Result { get { return result; } }

            void setEntry(PhoneBookConnection phoneBookConnection, int id, string number, Person person)
            {
                result = phoneBookConnection.setEntry(id, number, person);
            }
        }

        /// <summary>
        /// Deletes entry id on the server. result defaults to false.
        /// </summary>
        class DeleteEntryOperation : BackgroundOperation
        {
            bool result;

            public DeleteEntryOperation(PhoneBookConnection phoneBookConnection, int id)
                : base(null, null)
            {
                operationDelegate = delegate
                {
                    deleteEntry(phoneBookConnection, id);
                };
                abortDelegate = null;
                MainTitle = L.sOf("Writing phone book …");
                SubTitle = "";
            }

            public bool Result { get { return result; } }

            void deleteEntry(PhoneBookConnection phoneBookConnection, int id)
            {
                result = phoneBookConnection.deleteEntry(id);
            }
        }

        /// <summary>
        /// Attaches a new comment to the person with personId. result reports whether the
        /// connection accepted it.
        /// </summary>
        class AddCommentOperation : BackgroundOperation
        {
            bool result;

            public AddCommentOperation(PhoneBookConnection phoneBookConnection, int personId, PhoneBookComment comment)
                : base(null, null)
            {
                operationDelegate = delegate
                {
                    addComment(phoneBookConnection, personId, comment);
                };
                abortDelegate = null;
                MainTitle = L.sOf("Writing phone book …");
                SubTitle = "";
            }

            public bool Result { get { return result; } }

            void addComment(PhoneBookConnection phoneBookConnection, int personId, PhoneBookComment comment)
            {
                result = phoneBookConnection.addComment(personId, comment);
            }
        }

        /// <summary>
        /// Writes an existing comment back, identified by the comment object itself.
        /// </summary>
        class SetCommentOperation : BackgroundOperation
        {
            bool result;

            public SetCommentOperation(PhoneBookConnection phoneBookConnection, PhoneBookComment comment)
                : base(null, null)
            {
                operationDelegate = delegate
                {
                    setComment(phoneBookConnection, comment);
                };
                abortDelegate = null;
                MainTitle = L.sOf("Writing phone book …");
                SubTitle = "";
            }

            public bool Result { get { return result; } }

            void setComment(PhoneBookConnection phoneBookConnection, PhoneBookComment comment)
            {
                result = phoneBookConnection.setComment(comment);
            }
        }

        /// <summary>
        /// Removes one comment by its id. result defaults to false.
        /// </summary>
        class DeleteCommentOperation : BackgroundOperation
        {
            bool result;

            public DeleteCommentOperation(PhoneBookConnection phoneBookConnection, int id)
                : base(null, null)
            {
                operationDelegate = delegate
                {
                    deleteComment(phoneBookConnection, id);
                };
                abortDelegate = null;
                MainTitle = L.sOf("Writing phone book …");
                SubTitle = "";
            }

            public bool Result { get { return result; } }

            void deleteComment(PhoneBookConnection phoneBookConnection, int id)
            {
                result = phoneBookConnection.deleteComment(id);
            }
        }

        /// <summary>
        /// Reads a single person by id on the worker thread. Result is null until the operation has
        /// run.
        /// </summary>
        class GetPersonOperation : BackgroundOperation
        {
            Person person;

            public GetPersonOperation(PhoneBookConnection phoneBookConnection, int id)
                : base(null, null)
            {
                operationDelegate = delegate
                {
                    getPerson(phoneBookConnection, id);
                };
                abortDelegate = null;
                MainTitle = L.sOf("Reading phone book …");
                SubTitle = "";
            }

            public Person Result { get { return person; } }

            void getPerson(PhoneBookConnection phoneBookConnection, int id)
            {
                person = phoneBookConnection.getPerson(id);
            }
        }

        #endregion


        /// <summary>
        /// Sets every visible caption through L.sOf, so the dialog's text follows the current
        /// language.
        /// </summary>
        public void LocalizeComponent()
        {
            Text = L.sOf("Phone book");
            groupBoxPhoneBook.Text = L.sOf("Phone book entries");
            groupBoxRecord.Text = L.sOf("Details");
            labelNumber.Text = L.sOf("Number");
            labelName.Text = L.sOf("name");
            labelDescription.Text = L.sOf("Description");
            labelComments.Text = L.sOf("Comments");
            columnNumber.HeaderText = L.sOf("Number");
            columnName.HeaderText = L.sOf("party name", "Name");
            columnTimestamp.HeaderText = L.sOf("Date");
            columnText.HeaderText = L.sOf("Comment");
            buttonClose.Text = L.sOf("Close");
        }

        Host host;
        /// <summary>
        /// Stays null until the Shown handler gets it from CallWatcher. Every operation and
        /// getPerson dereference it.
        /// </summary>
        PhoneBookConnection phoneBookConnection;
        string hostName;
        string passwordHash;

        /// <summary>
        /// Bound as the DataSource of dataGridViewPhoneBook by getPhoneBook and replaced on every
        /// reload.
        /// </summary>
        PhoneBook phoneBook;
        /// <summary>
        /// The person whose details are on screen. The comment handlers and the edit handlers act
        /// only when it is non-null.
        /// </summary>
        Person activePerson;
        /// <summary>
        /// Set while code rebinds or fills the grid, so SelectionChanged does not fetch the person
        /// again in the middle of that work. The handler also sets it for its own duration to block
        /// re-entry.
        /// </summary>
        bool disableSelectionChangedHandler;
        L.AutoUpdater localizationUpdater;

        public static bool ReadOnly { get { return false; } }
        public string HostName { get { return hostName; } }

        /// <summary>
        /// Returns true only when the progress dialog ends with OK and the result is non-null. On a
        /// null result it shows an error. On a cancelled dialog it fails without a message.
        /// </summary>
        bool getPhoneBook()
        {
            bool success = false;

            // Assigning the DataSource and sorting both change the selection, so the handler is
            // suppressed until the grid has settled.
            disableSelectionChangedHandler = true;

            GetPhoneBookOperation operation = new GetPhoneBookOperation(phoneBookConnection);

            using (ModalProgressBar progressBar = new ModalProgressBar(operation))
            {
                if (progressBar.ShowDialog(this) == DialogResult.OK)
                {
                    phoneBook = operation.Result;

                    if (phoneBook != null)
                    {
                        dataGridViewPhoneBook.DataSource = phoneBook;
                        // Sorting ascending by number sets the row order that getNextEntryId and
                        // getPreviousEntryId walk.
                        dataGridViewPhoneBook.Sort(dataGridViewPhoneBook.Columns["columnNumber"], System.ComponentModel.ListSortDirection.Ascending);
                        success = true;
                    }
                    else
                    {
                        MessageSheet.Show(this, L.sOf("Could not load phone book from server."), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            disableSelectionChangedHandler = false;

            return success;
        }

        /// <summary>
        /// Makes the current preferred width the minimum width, then connects and loads. An aborted
        /// wait, a missing connection and a failed load each close the form.
        /// </summary>
        private void PhoneBookManager_Shown(object sender, EventArgs e)
        {
            MinimumSize = new Size(PreferredSize.Width, MinimumSize.Height);

            WaitForConnectOperation operation = new WaitForConnectOperation(host);

            using (ModalProgressBar progressBar = new ModalProgressBar(operation))
            {
                if (progressBar.ShowDialog(this) == DialogResult.OK)
                {
                    // The wait operation reports only a bool, so the connection is looked up again
                    // here.
                    phoneBookConnection = CallWatcher.PhoneBookConnectionOf(host);

                    if (phoneBookConnection != null)
                    {
                        if (!getPhoneBook())
                        {
                            Close();
                        }
                        else
                        {
                            // getPhoneBook kept SelectionChanged quiet while binding, so the row
                            // that was selected first has not filled the details yet. This call
                            // fills them.
                            PhoneBookEntry entry = getActiveEntry();

                            if (entry != null)
                            {
                                disableSelectionChangedHandler = true;
                                updateActivePerson(entry.Number, getPerson(entry));
                                disableSelectionChangedHandler = false;
                            }
                        }
                    }
                    else
                    {
                        MessageSheet.Show(this, L.sOf("Could not connect to server."), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Close();
                    }
                }
                else
                {
                    Close();
                }
            }

        }

        /// <summary>
        /// Returns an entry only when exactly one row is selected. No selection or several selected
        /// rows give null.
        /// </summary>
        private PhoneBookEntry getActiveEntry()
        {
            PhoneBookEntry phoneBookEntry = null;

            if (dataGridViewPhoneBook.SelectedRows.Count == 1)
            {
                DataGridViewRow r = dataGridViewPhoneBook.SelectedRows[0];
                phoneBookEntry = r.DataBoundItem as PhoneBookEntry;
            }

            return phoneBookEntry;
        }

        /// <summary>
        /// Scans the rows in display order and selects the first one whose entry has entryId. If no
        /// row matches, the selection is left as it is. Callers run it with the handler enabled, so
        /// setting Selected fires SelectionChanged, and that loads the selected person's details.
        /// </summary>
        private void selectEntry(int entryId)
        {
            foreach (DataGridViewRow r in dataGridViewPhoneBook.Rows)
            {
                PhoneBookEntry phoneBookEntry = r.DataBoundItem as PhoneBookEntry;

                if (phoneBookEntry.Id == entryId)
                {
                    // Mono keeps the previous row selected too, though MultiSelect is off.
                    dataGridViewPhoneBook.ClearSelection();
                    r.Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the Id of the row just above entryId in the current order. With rows of Ids 7,
        /// 3, 9: 9 gives 3, and 7 gives -1 because nothing comes before it. An Id that is not in
        /// the grid also gives -1.
        /// </summary>
        private int getPreviousEntryId(int entryId)
        {
            int previousEntryId = -1;
            int lastSeenEntryId = -1;

            foreach (DataGridViewRow r in dataGridViewPhoneBook.Rows)
            {
                PhoneBookEntry phoneBookEntry = r.DataBoundItem as PhoneBookEntry;

                if (phoneBookEntry.Id == entryId)
                {
                    previousEntryId = lastSeenEntryId;
                    break;
                }

                lastSeenEntryId = phoneBookEntry.Id;
            }

            return previousEntryId;
        }

        /// <summary>
        /// Returns the Id of the row just below entryId. With rows of Ids 7, 3, 9: 7 gives 3, and 9
        /// gives -1 because it is the last row. An unknown Id never sets nextEntryFound, so it
        /// gives -1.
        /// </summary>
        private int getNextEntryId(int entryId)
        {
            int nextEntryId = -1;
            bool nextEntryFound = false;

            foreach (DataGridViewRow r in dataGridViewPhoneBook.Rows)
            {
                PhoneBookEntry phoneBookEntry = r.DataBoundItem as PhoneBookEntry;

                if (nextEntryFound)
                {
                    nextEntryId = phoneBookEntry.Id;
                    break;
                }
                else if (phoneBookEntry.Id == entryId)
                {
                    nextEntryFound = true;
                }
            }
            return nextEntryId;
        }

        /// <summary>
        /// Returns the server's new entry id, or -1 when the progress dialog was not OK.
        /// </summary>
        private int addEntry(string number, Person person)
        {
            int entryId = -1;

            AddEntryOperation operation = new AddEntryOperation(phoneBookConnection, number, person);

            using (ModalProgressBar progressBar = new ModalProgressBar(operation))
            {
                if (progressBar.ShowDialog(this) == DialogResult.OK)
                {
                    entryId = operation.Result;
                }
            }

            return entryId;
        }

        /// <summary>
        /// Like the other write wrappers, this gives false when the dialog is cancelled or when the
        /// connection reports failure.
        /// </summary>
        private bool setEntry(int id, string number, Person person)
        {
            bool success = false;

            SetEntryOperation operation = new SetEntryOperation(phoneBookConnection, id, number, person);

            using (ModalProgressBar progressBar = new ModalProgressBar(operation))
            {
                if (progressBar.ShowDialog(this) == DialogResult.OK)
                {
                    success = operation.Result;
                }
            }

            return success;
        }

        /// <summary>
        /// Same pattern as setEntry, for removing one entry.
        /// </summary>
        private bool deleteEntry(int id)
        {
            bool success = false;

            DeleteEntryOperation operation = new DeleteEntryOperation(phoneBookConnection, id);

            using (ModalProgressBar progressBar = new ModalProgressBar(operation))
            {
                if (progressBar.ShowDialog(this) == DialogResult.OK)
                {
                    success = operation.Result;
                }
            }

            return success;
        }

        /// <summary>
        /// Adds a comment for the person identified by personId, behind the progress dialog.
        /// </summary>
        private bool addComment(int personId, PhoneBookComment comment)
        {
            bool success = false;

            AddCommentOperation operation = new AddCommentOperation(phoneBookConnection, personId, comment);

            using (ModalProgressBar progressBar = new ModalProgressBar(operation))
            {
                if (progressBar.ShowDialog(this) == DialogResult.OK)
                {
                    success = operation.Result;
                }
            }

            return success;
        }

        /// <summary>
        /// Saves an edited comment, returning true only on OK and a reported success.
        /// </summary>
        private bool setComment(PhoneBookComment comment)
        {
            bool success = false;

            SetCommentOperation operation = new SetCommentOperation(phoneBookConnection, comment);

            using (ModalProgressBar progressBar = new ModalProgressBar(operation))
            {
                if (progressBar.ShowDialog(this) == DialogResult.OK)
                {
                    success = operation.Result;
                }
            }

            return success;
        }

        /// <summary>
        /// Removes a comment by id, returning true only on OK and a reported success.
        /// </summary>
        private bool deleteComment(int id)
        {
            bool success = false;

            DeleteCommentOperation operation = new DeleteCommentOperation(phoneBookConnection, id);

            using (ModalProgressBar progressBar = new ModalProgressBar(operation))
            {
                if (progressBar.ShowDialog(this) == DialogResult.OK)
                {
                    success = operation.Result;
                }
            }

            return success;
        }

        /// <summary>
        /// Calls the connection directly on the UI thread, without a progress dialog. It fetches a
        /// fresh person using the entry's Id.
        /// </summary>
        private Person getPerson(PhoneBookEntry entry)
        {
            return phoneBookConnection.getPerson(entry.Id);
        }

        /// <summary>
        /// Reloads the whole phone book from the server. ResetBindings runs only after a successful
        /// load, so the bound grid redraws from the new list.
        /// </summary>
        private void updatePhoneBook()
        {
            if (getPhoneBook())
            {
                phoneBook.ResetBindings();
            }
        }

        /// <summary>
        /// The number box is set even when person is null. A null person clears the name,
        /// description and comments, and disables both remove buttons. Remove-comment is enabled
        /// only when the person has at least one comment.
        /// </summary>
        private void updateActivePerson(string number, Person person)
        {
            activePerson = person;
            textBoxNumber.Text = number;

            if (activePerson != null)
            {
                dataGridViewComments.DataSource = activePerson.Comments;
                textBoxName.Text = activePerson.Name;
                textBoxDescription.Text = activePerson.Description;
                buttonRemovePhoneBookEntry.Enabled = true;
                buttonRemoveComment.Enabled = activePerson.Comments.Count > 0;
            }
            else
            {
                dataGridViewComments.DataSource = null;
                textBoxName.Text = "";
                textBoxDescription.Text = "";
                buttonRemovePhoneBookEntry.Enabled = false;
                buttonRemoveComment.Enabled = false;
            }
        }

        /// <summary>
        /// A null or empty passwordHash grants access without any prompt. Otherwise access is
        /// granted only when the PasswordForm, which checks against the hash, returns OK.
        /// </summary>
        bool askForPassword()
        {
            bool accessGranted = true;

            if (!String.IsNullOrEmpty(passwordHash))
            {
                using (PasswordForm passwordForm = new PasswordForm(this, passwordHash, L.sOf("Adminitrator Password"), null, true))
                {
                    if (passwordForm.ShowDialog(this) != DialogResult.OK)
                    {
                        accessGranted = false;
                    }
                }
            }

            return accessGranted;
        }

        /// <summary>
        /// Entries without comments skip the password. A person with two comments, for example,
        /// triggers askForPassword.
        /// </summary>
        bool askForPasswordIfHasComments(Person person)
        {
            bool accessGranted = true;

            if (person.Comments.Count > 0)
            {
                accessGranted = askForPassword();
            }

            return accessGranted;
        }

        /// <summary>
        /// The flag is raised for the whole body, so selection changes caused here do not run the
        /// handler again. Zero or several selected rows clear the details panel.
        /// </summary>
        private void dataGridViewPhoneBook_SelectionChanged(object sender, EventArgs e)
        {
            if (!disableSelectionChangedHandler)
            {
                disableSelectionChangedHandler = true;

                PhoneBookEntry phoneBookEntry = getActiveEntry();

                if (phoneBookEntry != null)
                {
                    updateActivePerson(phoneBookEntry.Number, getPerson(phoneBookEntry));
                }
                else
                {
                    updateActivePerson("", null);
                }

                disableSelectionChangedHandler = false;
            }
        }

        /// <summary>
        /// Fetches the person again before checking for comments, so the password decision and the
        /// edit form both use the server's current data.
        /// </summary>
        private void dataGridViewPhoneBook_DoubleClick(object sender, EventArgs e)
        {
            PhoneBookEntry phoneBookEntry = getActiveEntry();

            if (phoneBookEntry != null)
            {
                updateActivePerson(phoneBookEntry.Number, getPerson(phoneBookEntry));

                if (activePerson != null && askForPasswordIfHasComments(activePerson))
                {
                    using (EditPhoneBookEntryForm editPhoneBookEntryForm = new EditPhoneBookEntryForm(phoneBookConnection))
                    {
                        editPhoneBookEntryForm.PersonName = activePerson.Name;
                        editPhoneBookEntryForm.Number = phoneBookEntry.Number;
                        editPhoneBookEntryForm.PersonDescription = activePerson.Description;

                        if (editPhoneBookEntryForm.ShowDialog(this) == DialogResult.OK)
                        {
                            // The edited name and description are written into activePerson first,
                            // because setEntry sends that object together with the possibly
                            // changed number.
                            activePerson.Name = editPhoneBookEntryForm.PersonName;
                            activePerson.Description = editPhoneBookEntryForm.PersonDescription;
                            setEntry(phoneBookEntry.Id, editPhoneBookEntryForm.Number, activePerson);

                            updatePhoneBook();

                            // Reloading rebinds and sorts the grid, so the edited row is found
                            // again by Id. Selecting it refreshes the details through
                            // SelectionChanged.
                            selectEntry(phoneBookEntry.Id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adding needs no password. Nothing changes on the server unless the edit form returns OK,
        /// and the reload and reselect happen only when the server returns an id of 0 or more.
        /// </summary>
        private void buttonAddPhoneBookEntry_Click(object sender, EventArgs e)
        {
            using (EditPhoneBookEntryForm editPhoneBookEntryForm = new EditPhoneBookEntryForm(phoneBookConnection))
            {
                if (editPhoneBookEntryForm.ShowDialog(this) == DialogResult.OK)
                {
                    Person person = new Person(editPhoneBookEntryForm.PersonName);
                    person.Description = editPhoneBookEntryForm.PersonDescription;
                    int entryId = addEntry(editPhoneBookEntryForm.Number, person);

                    if (entryId >= 0)
                    {
                        // The details are filled from the local Person before the reload.
                        // selectEntry then fetches the stored person through SelectionChanged.
                        updateActivePerson(editPhoneBookEntryForm.Number, person);
                        updatePhoneBook();
                        selectEntry(entryId);
                    }
                }
            }
        }

        /// <summary>
        /// Asks for the password only when the entry has comments, then asks for confirmation
        /// before deleting.
        /// </summary>
        private void buttonRemovePhoneBookEntry_Click(object sender, EventArgs e)
        {
            PhoneBookEntry phoneBookEntry = getActiveEntry();

            if (phoneBookEntry != null)
            {
                updateActivePerson(phoneBookEntry.Number, getPerson(phoneBookEntry));

                if (activePerson != null && askForPasswordIfHasComments(activePerson))
                {
                    if (MessageSheet.Show(this, L.sOf("Do you want to remove the phobe book entry with all its comments?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The neighbour has to be found before the delete, because afterwards the
                        // row is gone. The code takes the next row in sorted order, or the
                        // previous one if the entry was last. With rows 7, 3, 9, removing 9
                        // selects 3. Removing the only entry leaves -1, and no row is selected.
                        int nextEntryId = getNextEntryId(phoneBookEntry.Id);

                        if (nextEntryId < 0)
                        {
                            nextEntryId = getPreviousEntryId(phoneBookEntry.Id);
                        }

                        deleteEntry(phoneBookEntry.Id);

                        // The details are cleared before the reload, so nothing from the removed
                        // person stays on screen if the reload fails.
                        updateActivePerson("", null);

                        updatePhoneBook();

                        if (nextEntryId >= 0)
                        {
                            selectEntry(nextEntryId);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Uses the same rule as getActiveEntry: exactly one selected comment row, otherwise null.
        /// </summary>
        private PhoneBookComment getActiveComment()
        {
            PhoneBookComment comment = null;

            if (dataGridViewComments.SelectedRows.Count == 1)
            {
                DataGridViewRow r = dataGridViewComments.SelectedRows[0];
                comment = r.DataBoundItem as PhoneBookComment;
            }

            return comment;
        }

        /// <summary>
        /// Adding a comment needs no password. After the write, the person is fetched again so the
        /// comment grid shows the list as stored on the server.
        /// </summary>
        private void buttonAddComment_Click(object sender, EventArgs e)
        {
            PhoneBookEntry phoneBookEntry = getActiveEntry();

            if (phoneBookEntry != null && activePerson != null)
            {
                using (EditCommentForm editCommentForm = new EditCommentForm())
                {
                    if (editCommentForm.ShowDialog(this) == DialogResult.OK)
                    {
                        // The timestamp and text come from the edit form, and 0 is passed as the
                        // last constructor argument.
                        addComment(activePerson.Id, new PhoneBookComment(editCommentForm.Timestamp, editCommentForm.Comment, 0));

                        updateActivePerson(phoneBookEntry.Number, getPerson(phoneBookEntry));
                    }
                }
            }
        }

        /// <summary>
        /// Unlike removing an entry, removing a comment always goes through askForPassword. The
        /// prompt still appears only when a hash is set.
        /// </summary>
        private void buttonRemoveComment_Click(object sender, EventArgs e)
        {
            PhoneBookEntry phoneBookEntry = getActiveEntry();

            if (phoneBookEntry != null && activePerson != null)
            {
                PhoneBookComment comment = getActiveComment();

                if (comment != null && askForPassword())
                {
                    if (MessageSheet.Show(this, L.sOf("Do you want to remove the comment?"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        deleteComment(comment.Id);

                        updateActivePerson(phoneBookEntry.Number, getPerson(phoneBookEntry));
                    }
                }
            }
        }

        /// <summary>
        /// Only the edited text is copied back into the comment before setComment. The timestamp is
        /// shown in the form but is not written back.
        /// </summary>
        private void dataGridViewComments_DoubleClick(object sender, EventArgs e)
        {
            PhoneBookEntry phoneBookEntry = getActiveEntry();

            if (phoneBookEntry != null && activePerson != null)
            {
                PhoneBookComment comment = getActiveComment();

                if (comment != null && askForPassword())
                {
                    using (EditCommentForm editCommentForm = new EditCommentForm())
                    {
                        editCommentForm.Timestamp = comment.Timestamp;
                        editCommentForm.Comment = comment.Text;

                        if (editCommentForm.ShowDialog(this) == DialogResult.OK)
                        {
                            comment.Text = editCommentForm.Comment;
                            setComment(comment);

                            // The comment list is fetched again from the server instead of keeping
                            // the locally changed object.
                            updateActivePerson(phoneBookEntry.Number, getPerson(phoneBookEntry));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes the dialog. This button is hidden when ReadOnly is true.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
