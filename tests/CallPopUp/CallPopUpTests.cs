/*
 * Runs the CallPopUp tray program inside the test process, on a UI thread of its own, against a
 * recording server fixture that holds a small phone book. It then checks the tray menu, the call
 * notes, the phone book manager and the settings dialog. Run prepares everything in order: the
 * server with its ports and phone book, a stored admin credential, and a temporary XDG_CONFIG_HOME
 * holding hosts.xml and settings.xml. It then starts the program and runs the checks while that
 * folder still exists. Each test gives a step function that inspects the open forms, acts and
 * advances its own step counter, returning false to be called again and true once it has made the
 * program exit. Clicks that open modal forms are posted with BeginInvoke, and the quiet flag and
 * Exit keep actions out of a form's own message pump.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using com.selraren.ServiceAPI;
using System.Windows.Forms;
using com.selraren;
using com.selraren.Data;
using selraren.Tests.RecordingServer;
using selraren.Tests.Shared;
using Xunit;

namespace selraren.Tests.CallPopUp
{
    /// <summary>CallPopUp's settings folder is set through the environment, so its tests run alone.</summary>
    [CollectionDefinition("CallPopUp", DisableParallelization = true)]
    public class CallPopUpCollection { }

    /// <summary>CallPopUp (008) as its Program runs it, under Xvfb, against the recording-server stand-in.</summary>
    [Collection("CallPopUp")]
    public class CallPopUpTests
    {
        /// <summary>
        /// Serial of the device the fixture creates. Calls are started on it, and Ready looks up
        /// its port B.
        /// </summary>
        const string Serial = "4SM00001";
        /// <summary>
        /// Database name given to rs.Query for the persons, phonebook and comments tables.
        /// </summary>
        const string PhoneBook = "phonebook";

        /// <summary>
        /// Runs the tray program's context as Program.Main does, with its settings folder
        /// (hosts.xml with the stand-in and its admin, settings.xml) in a temp directory; step is
        /// called on the UI thread until it returns true, then the checks run.
        /// </summary>
        static void Run(string settings, string[] args, Func<RecordingServerFixture, CallPopUpApplicationContext, Func<bool>> steps,
            Action<RecordingServerFixture, string> checks) => UiThread.RunOnOwnThread(() =>
        {
            // The server is disposed only after the program has exited and the checks have run.
            using (var rs = Server())
            {
                // The admin credential is stored for the fixture's host before the program starts,
                // because hosts.xml below carries no password.
                new AuthenticationManager().UpdateStoredCredential(rs.Host, rs.AdminCredential, false);
                InSettingsFolder(dir =>
                {
                    Directory.CreateDirectory(dir);
                    // hosts.xml names the fixture's host, its port and user admin.
                    File.WriteAllText(Path.Combine(dir, "hosts.xml"), "<hosts><host name=\"" + rs.Host + "\" port=\"" + rs.Port + "\" user=\"admin\" /></hosts>");
                    File.WriteAllText(Path.Combine(dir, "settings.xml"), settings);
                    // The program runs until it exits. The checks come after it, while the
                    // settings folder can still be read.
                    RunProgram(args, context => steps(rs, context));
                    checks(rs, dir);
                });
            }
        }, 120000);

        /// <summary>The stand-in with the device (its ports under the program's recording control) and a phone book of two people.</summary>
        static RecordingServerFixture Server()
        {
            // Each call builds a fresh fixture with the device, and the caller disposes it.
            var rs = new RecordingServerFixture(Serial);
            // Mono finds its trusted certificates under the user's configuration folder the
            // first time it checks one: that is done before the folder is moved for CallPopUp.
            ConfigurationServiceClientFactory.Create(rs.Host, rs.Port, RecordingServerFixture.TrustedOnly, null, rs.AdminCredential).Dispose();
            // Sets the same controlMode value on each of the device's four ports, port0 to port3.
            for (int p = 0; p < 4; p++)
                rs.SetConfig(Serial + "/port" + p + "/controlMode", "0");
            // Two persons with keys 1 and 2. Numbers 201 and 202 point at them through person_id,
            // so 201 resolves to person 1 and 202 to person 2.
            rs.Query("insert into persons (key, name, description) values (1, 'Alice', 'supplier');", PhoneBook, true);
            rs.Query("insert into persons (key, name, description) values (2, 'Bob', 'courier');", PhoneBook, true);
            rs.Query("insert into phonebook (number, person_id) values ('201', 1);", PhoneBook, true);
            rs.Query("insert into phonebook (number, person_id) values ('202', 2);", PhoneBook, true);
            // One earlier comment for person 1 with uid 0, so a note for number 201 starts with
            // one comment listed. Number 202 has none.
            rs.Query("insert into comments (person_id, time, comment, uid) values (1, '2024-05-06 07:08:09', 'called about invoice', 0);", PhoneBook, true);
            return rs;
        }

        /// <summary>The body runs with the user's configuration folder in a new temp directory; it gets CallPopUp's settings folder there.</summary>
        static void InSettingsFolder(Action<string> body)
        {
            // A unique folder per run, so no settings survive from an earlier run.
            var config = Path.Combine(Path.GetTempPath(), "callpopup-" + Guid.NewGuid().ToString("N"));
            // The old value may be null. Setting null in the finally block removes the variable
            // again.
            var oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            try
            {
                // body gets the program's folder under the new configuration home and must create
                // it before writing into it.
                body(Path.Combine(config, "selraren", "CallPopUp"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                // The folder exists only if body created it. It is deleted recursively, with
                // everything the program wrote there.
                if (Directory.Exists(config))
                    Directory.Delete(config, true);
            }
        }

        /// <summary>
        /// Set when the program's message loop has nothing left to do (Application.Idle), reset by
        /// each menu choice: a form being shown pumps its messages itself first (016's forms, once
        /// shown), and a step that acts on the form inside that pump can leave it waiting there.
        /// </summary>
        static bool quiet;

        /// <summary>One start of the program, until it exits.</summary>
        static void RunProgram(string[] args, Func<CallPopUpApplicationContext, Func<bool>> steps)
        {
            // Every Application.Idle sets quiet. Choose clears it, so a step that sees quiet true
            // knows the loop went idle after the last menu choice.
            EventHandler onIdle = (sender, e) => quiet = true;
            // Subscribed before the context exists and removed after the run, so handlers from
            // earlier runs do not pile up on the static event.
            Application.Idle += onIdle;
            var context = new CallPopUpApplicationContext(args);
            // init runs before the message loop. The context's MainForm is the CallWatcher whose
            // hosts are cleaned up after the run.
            context.init();
            var watcher = (CallWatcher)context.MainForm;
            Ui.Drive(steps(context), 60000);
            // Blocks until the program exits, either through its Exit menu item or when a step
            // closes MainForm.
            Application.Run(context);
            Application.Idle -= onIdle;
            // The program's process would end here: its connections are closed, so the
            // stand-in can stop.
            foreach (var host in watcher.Hosts)
            {
                // The phone book connection is closed before the host is disposed, and ?. skips a
                // host that never opened one.
                CallWatcher.PhoneBookConnectionOf(host)?.close();
                host.Dispose();
            }
        }

        /// <summary>
        /// Builds settings.xml; for example, Settings("NT", 1) gives origination NT,
        /// closeWindowTimeout 1 and an empty password element.
        /// </summary>
        static string Settings(string origination, int closeTimeout, string passwordHash = "") =>
            "<settings><origination>" + origination + "</origination><closeWindowTimeout>" + closeTimeout +
            "</closeWindowTimeout><password>" + passwordHash + "</password></settings>";

        /// <summary>
        /// The last visible form of the type, or null. Hidden forms count as closed, which is how
        /// the steps see a dialog go away.
        /// </summary>
        static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);

        static T Named<T>(Control root, string name) where T : Control => Ui.Find<T>(root, c => c.Name == name);

        /// <summary>Clicks from the message loop, so a dialog the click opens does not block the step.</summary>
        static void Click(Control button) => button.BeginInvoke((Action)(() => ((Button)button).PerformClick()));

        /// <summary>
        /// OnDoubleClick is protected, so it is called through reflection. It is posted like Click,
        /// so a dialog it opens does not block the step.
        /// </summary>
        static void DoubleClick(Control control) => control.BeginInvoke((Action)(() =>
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty })));

        /// <summary>No progress bar, entry editor, comment editor, password or message dialog is open.</summary>
        static bool Idle() => Open<ModalProgressBar>() == null && Open<EditPhoneBookEntryForm>() == null && Open<EditCommentForm>() == null
            && Open<PasswordForm>() == null && Open<MessageSheet>() == null;

        static void Select(DataGridView grid, string number)
        {
            // The selection is cleared first, so only the row with this number ends up selected.
            // First throws if no row shows that number.
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().First(r => ((PhoneBookEntry)r.DataBoundItem).Number == number).Selected = true;
        }

        /// <summary>
        /// The tray icon is a private field of the context, read by reflection.
        /// </summary>
        static NotifyIcon TrayIcon(CallPopUpApplicationContext context) =>
            (NotifyIcon)typeof(CallPopUpApplicationContext).GetField("notifyIcon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(context);

        /// <summary>
        /// Items are matched by their text, and ?. gives null while there is no icon.
        /// </summary>
        static ToolStripItem MenuItem(CallPopUpApplicationContext context, string text) =>
            TrayIcon(context)?.ContextMenuStrip.Items.Cast<ToolStripItem>().FirstOrDefault(i => i.Text == text);

        /// <summary>
        /// Clicks a tray menu item from the message loop. Exit is clicked only once every dialog has
        /// closed: the forms pump messages while they are shown, and a quit seen there is lost.
        /// </summary>
        static void Choose(CallPopUpApplicationContext context, string text)
        {
            // quiet is cleared before the click is posted, so a step waiting on it proceeds only
            // after the loop goes idle again following this choice.
            quiet = false;
            // Posted through MainForm, so the click runs in the message loop after the step has
            // returned.
            context.MainForm.BeginInvoke((Action)(() => MenuItem(context, text).PerformClick()));
        }

        /// <summary>
        /// Clicks Exit from the program's own message loop, once it is idle: a quit seen in the
        /// pump of a form being shown is lost. The message posted makes a loop that waits go round.
        /// </summary>
        static void Exit(CallPopUpApplicationContext context)
        {
            EventHandler exit = null;
            // The handler removes itself first, so Exit is clicked once, on the first idle after
            // it is added.
            exit = (sender, e) =>
            {
                Application.Idle -= exit;
                MenuItem(context, "Exit").PerformClick();
            };
            Application.Idle += exit;
            // An empty posted call wakes a loop that is waiting for messages, so it runs round and
            // raises Idle.
            context.MainForm.BeginInvoke((Action)(() => { }));
        }

        /// <summary>True once the host is logged in, its phone book open and its line states arrive (port B up).</summary>
        static bool Ready(RecordingServerFixture rs, CallPopUpApplicationContext context)
        {
            // Only the first host is checked; these tests configure one.
            var host = ((CallWatcher)context.MainForm).Hosts.FirstOrDefault();
            // Not ready while the host has no connection or no phone book connection yet.
            if (host == null || !host.Connected || CallWatcher.PhoneBookConnectionOf(host) == null)
                return false;
            // Port B is the port SetL1State addresses as index 1. Each call that finds it not
            // activated sets its L1 state again, so polling continues until the program sees it
            // up.
            var port = host.LookUpPort(Serial, "B");
            if (port == null || !port.Activated)
            {
                rs.SetL1State(Serial, 1, true);
                return false;
            }
            return true;
        }

        [Fact]
        public void TrayMenuShowsThePhoneBookAndTheSettingsAndExits()
        {
            bool menuBuilt = false, phoneBookShown = false, settingsShown = false;
            // No arguments, so the tray context starts normally, with origination "invalid" and
            // close timeout 0.
            Run(Settings("invalid", 0), new string[0], (rs, context) =>
            {
                int step = 0;
                return () =>
                {
                    var manager = Open<PhoneBookManager>();
                    var configForm = Open<ConfigForm>();
                    switch (step)
                    {
                        case 0:
                            // The menu counts as built only if the icon is visible and all three
                            // items are found by their text.
                            menuBuilt = TrayIcon(context).Visible && MenuItem(context, "Edit phone book") != null && MenuItem(context, "Configure") != null && MenuItem(context, "Exit") != null;
                            Choose(context, "Edit phone book");
                            break;
                        case 1:
                            // Waits for the manager to show with no dialog open and both seeded
                            // entries loaded.
                            if (manager == null || !Idle() || Named<DataGridView>(manager, "dataGridViewPhoneBook").Rows.Count != 2)
                                return false;
                            phoneBookShown = true;
                            manager.Close();
                            break;
                        case 2:
                            // Configure is chosen only once the manager is gone.
                            if (manager != null)
                                return false;
                            Choose(context, "Configure");
                            break;
                        case 3:
                            if (configForm == null)
                                return false;
                            settingsShown = true;
                            configForm.Close();
                            break;
                        case 4:
                            if (configForm != null)
                                return false;
                            // Exit is clicked directly here, because no dialog is left open.
                            MenuItem(context, "Exit").PerformClick();
                            return true;
                    }
                    // A case that breaks has acted, so the step moves on. A case that returned
                    // false earlier is retried on the next call.
                    step++;
                    return false;
                };
            }, (rs, dir) => { });
            Assert.True(menuBuilt);
            Assert.True(phoneBookShown);
            Assert.True(settingsShown);
        }

        [Fact]
        public void IncomingCallPopsUpItsPhoneBookEntryTheNewCommentIsSavedAndTheNoteClosesAfterTheCall()
        {
            string number = null, name = null, description = null, direction = null;
            int earlierComments = -1;
            ulong commentedUid = 0;
            bool closedAfterCall = false, outgoingShown = false;
            System.Collections.Generic.List<string[]> saved = null;
            // Origination NT and close timeout 1 for the notes.
            Run(Settings("NT", 1), new string[0], (rs, context) =>
            {
                int step = 0;
                ulong unknownCaller = 0;
                return () =>
                {
                    var popup = Open<CallPopUpWindow>();
                    switch (step)
                    {
                        case 0:
                            if (Ready(rs, context))
                            {
                                // A call from 200 to 202 with origination TE, set to alerting. The
                                // test expects only one note window, so this call should not get
                                // one under NT settings.
                                rs.SetCallState(rs.StartCall(Serial, 1, "200", "202", "TE"), "alerting");
                                // The call from 201 with origination NT is the one expected to pop
                                // up. Its uid is kept to match the saved comment.
                                commentedUid = rs.StartCall(Serial, 1, "201", "0301234", "NT");
                                rs.SetCallState(commentedUid, "alerting");
                                step++;
                            }
                            break;
                        case 1:
                            if (popup != null)
                            {
                                // More than one note window would mean the TE call popped up too.
                                outgoingShown = Application.OpenForms.OfType<CallPopUpWindow>().Count() > 1;
                                number = Named<Label>(popup, "labelNumber").Text;
                                direction = Named<Label>(popup, "labelCall").Text;
                                name = Named<TextBox>(popup, "textBoxName").Text;
                                description = Named<TextBox>(popup, "textBoxDescription").Text;
                                // Only the earlier comment inserted for person 1 is expected here,
                                // so the count is 1.
                                earlierComments = Named<ListView>(popup, "listViewComments").Items.Count;
                                Named<TextBox>(popup, "textBoxNewComment").Text = "wants a quote";
                                // OK is clicked directly. The note is expected to close after it,
                                // which step 2 waits for, and the new comment is expected in the
                                // database.
                                Named<Button>(popup, "buttonOk").PerformClick();
                                step++;
                            }
                            break;
                        case 2:
                            if (popup == null)
                            {
                                // A call from 299, a number not in the phone book, on port index
                                // 2, set straight to a connected recording state.
                                unknownCaller = rs.StartCall(Serial, 2, "299", "0301234", "NT");
                                rs.SetCallState(unknownCaller, "connectedAutomaticallyRecording");
                                step++;
                            }
                            break;
                        case 3:
                            if (popup != null)
                            {
                                // Once the note for this call is shown, ending the call should
                                // close it without a click, as step 4 waits for.
                                rs.EndCall(unknownCaller);
                                step++;
                            }
                            break;
                        case 4:
                            if (popup == null)
                            {
                                closedAfterCall = true;
                                // Closing MainForm ends Application.Run, so the checks can follow.
                                context.MainForm.Close();
                                return true;
                            }
                            break;
                    }
                    return false;
                };
            }, (rs, dir) => saved = rs.Query("select comment, uid from comments where person_id = 1 order by id;", PhoneBook, true).Rows);
            Assert.False(outgoingShown);
            Assert.Equal("201", number);
            Assert.Equal("Incoming call from", direction);
            Assert.Equal("Alice", name);
            Assert.Equal("supplier", description);
            Assert.Equal(1, earlierComments);
            Assert.Equal(new[] { "called about invoice", "wants a quote" }, saved.Select(r => r[0]));
            // The new comment is stored with the uid of the 201 call.
            Assert.Equal(commentedUid.ToString(), saved[1][1]);
            Assert.True(closedAfterCall);
        }

        [Fact]
        public void PhoneBookManagerAddsEditsAndRemovesEntriesAndCommentsAskingThePasswordForEntriesWithComments()
        {
            // Starts at -1 so the numbering of the later cases fits. After case 14 it is advanced
            // once more, so the checks expect 15.
            int step = -1;
            // --phonebook with the hash of "secret" in settings. The steps wait for the manager
            // before acting, without choosing anything from the menu.
            Run(Settings("invalid", 0, PasswordHash.Hash("secret")), new[] { "--phonebook" }, (rs, context) => () =>
            {
                var manager = Open<PhoneBookManager>();
                if (manager == null)
                    return false;
                var entries = Named<DataGridView>(manager, "dataGridViewPhoneBook");
                var comments = Named<DataGridView>(manager, "dataGridViewComments");
                var editor = Open<EditPhoneBookEntryForm>();
                var commentEditor = Open<EditCommentForm>();
                var password = Open<PasswordForm>();
                var question = Open<MessageSheet>();
                switch (step)
                {
                    case -1:
                        // Waits for the two seeded entries before adding a third.
                        if (Idle() && entries.Rows.Count == 2)
                            Click(Named<Button>(manager, "buttonAddPhoneBookEntry"));
                        else
                            return false;
                        break;
                    case 0:
                        if (editor == null)
                            return false;
                        Named<TextBox>(editor, "textBoxNumber").Text = "203";
                        Named<TextBox>(editor, "textBoxName").Text = "Carol";
                        Named<TextBox>(editor, "textBoxDescription").Text = "new customer";
                        Click(Named<Button>(editor, "buttonOk"));
                        break;
                    case 1:
                        // The manager's number field showing 203 means the new entry is current,
                        // so the comment goes to it.
                        if (Idle() && entries.Rows.Count == 3 && Named<TextBox>(manager, "textBoxNumber").Text == "203")
                            Click(Named<Button>(manager, "buttonAddComment"));
                        else
                            return false;
                        break;
                    case 2:
                        if (commentEditor == null)
                            return false;
                        Named<TextBox>(commentEditor, "textBoxText").Text = "first contact";
                        Click(Named<Button>(commentEditor, "buttonOk"));
                        break;
                    case 3:
                        // The entry now has a comment, so double-clicking it is expected to ask
                        // for the password (step 4) before the editor opens (step 5).
                        if (Idle() && comments.Rows.Count == 1)
                            DoubleClick(comments);
                        else
                            return false;
                        break;
                    // Steps 4, 7 and 12 answer the password form with "secret", the password whose
                    // hash is in settings.
                    case 4:
                    case 7:
                    case 12:
                        if (password == null)
                            return false;
                        Named<TextBox>(password, "textBoxNew2").Text = "secret";
                        Click(Named<Button>(password, "buttonOK"));
                        break;
                    case 5:
                        if (commentEditor == null)
                            return false;
                        Named<TextBox>(commentEditor, "textBoxText").Text = "first contact, wants a quote";
                        Click(Named<Button>(commentEditor, "buttonOk"));
                        break;
                    case 6:
                        // The edited text is checked on the bound row. Double-clicking the entry
                        // then asks for the password again (step 7) before its editor opens (step
                        // 8).
                        if (Idle() && ((PhoneBookComment)comments.Rows[0].DataBoundItem).Text == "first contact, wants a quote")
                            DoubleClick(entries);
                        else
                            return false;
                        break;
                    case 8:
                        if (editor == null)
                            return false;
                        Named<TextBox>(editor, "textBoxDescription").Text = "key account";
                        Click(Named<Button>(editor, "buttonOk"));
                        break;
                    case 9:
                        if (!Idle() || Named<TextBox>(manager, "textBoxDescription").Text != "key account")
                            return false;
                        // Entry 202 has no comments, so removing it should only ask the yes/no
                        // question.
                        Select(entries, "202");
                        Click(Named<Button>(manager, "buttonRemovePhoneBookEntry"));
                        break;
                    case 10:
                    case 13:
                        // In steps 10 and 13 a password form fails the test: only the question is
                        // expected there.
                        if (password != null)
                            throw new InvalidOperationException("password asked in step " + step);
                        if (question == null)
                            return false;
                        Click(Ui.Button(question, "&Yes"));
                        break;
                    case 11:
                        if (!Idle() || entries.Rows.Count != 2)
                            return false;
                        // Entry 201 has the seeded comment, so removing it asks for the password
                        // first (step 12), then the question (step 13).
                        Select(entries, "201");
                        Click(Named<Button>(manager, "buttonRemovePhoneBookEntry"));
                        break;
                    case 14:
                        if (!Idle() || entries.Rows.Count != 1)
                            return false;
                        // Closing the manager is the last action; no Exit is chosen in this test.
                        Click(Named<Button>(manager, "buttonClose"));
                        step++;
                        return true;
                }
                step++;
                return false;
            }, (rs, dir) =>
            {
                Assert.Equal(15, step);
                var book = rs.Query("select number, name, description from phonebook inner join persons on phonebook.person_id = persons.id;", PhoneBook, true).Rows;
                // Only the new entry is left, with the description from its edit. The only comment
                // left is the edited one, so removing 201 took its seeded comment too.
                Assert.Equal(new[] { "203", "Carol", "key account" }, Assert.Single(book));
                Assert.Equal("first contact, wants a quote", Assert.Single(rs.Query("select comment from comments;", PhoneBook, true).Rows)[0]);
            });
        }

        [Fact]
        public void SettingsDialogFitsTheScreenSavesDirectionCloseModeAndPasswordAndThenAsksForThePasswordOnScreen()
        {
            int step = 0;
            bool fits = false, outgoingShown = false;
            decimal timeoutShown = 0;
            Run(Settings("invalid", 0), new string[0], (rs, context) => () =>
            {
                var configForm = Open<ConfigForm>();
                // The password form is looked up inside the settings dialog, where it is shown as
                // a sheet.
                var password = configForm == null ? null : Ui.Find<PasswordForm>(configForm);
                switch (step)
                {
                    case 0:
                        // Logged in, so OK asks for no log-in.
                        if (!Ready(rs, context))
                            return false;
                        Choose(context, "Configure");
                        break;
                    case 1:
                        // Waits until the dialog is on screen and the loop has gone idle after the
                        // choice, so the changes are not made inside the form's own pump.
                        if (!Display.Shows(configForm) || !quiet)
                            return false;
                        var ok = Named<Button>(configForm, "buttonOk");
                        // fits holds only if both the whole dialog and its OK button lie within
                        // the primary screen's working area.
                        fits = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Contains(configForm.Bounds)
                            && System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Contains(ok.RectangleToScreen(ok.ClientRectangle));
                        // The outgoing-calls choice is expected to be saved as origination TE.
                        Named<RadioButton>(configForm, "radioButtonOutgoingCalls").Checked = true;
                        Named<RadioButton>(configForm, "radioButtonAutomatically").Checked = true;
                        Named<NumericUpDown>(configForm, "numericUpDownCloseTimeout").Value = 5;
                        Named<CheckBox>(configForm, "checkBoxPassword").Checked = true;
                        Named<TextBox>(configForm, "textBoxPassword").Text = "secret";
                        Named<TextBox>(configForm, "textBoxPasswordRepeat").Text = "secret";
                        Click(ok);
                        break;
                    case 2:
                        if (configForm != null)
                            return false;
                        // With a password now set, opening Configure again is expected to ask for
                        // it first.
                        Choose(context, "Configure");
                        break;
                    case 3:
                        // The password is asked in a sheet of the settings dialog, both on screen.
                        if (!Display.Shows(password))
                            return false;
                        Named<TextBox>(password, "textBoxNew2").Text = "secret";
                        Click(Named<Button>(password, "buttonOK"));
                        break;
                    case 4:
                        // Waits until the sheet is gone and the dialog is shown and idle before
                        // reading the values back.
                        if (password != null || !Display.Shows(configForm) || !quiet)
                            return false;
                        outgoingShown = Named<RadioButton>(configForm, "radioButtonOutgoingCalls").Checked;
                        timeoutShown = Named<NumericUpDown>(configForm, "numericUpDownCloseTimeout").Value;
                        configForm.Close();
                        break;
                    case 5:
                        if (configForm != null)
                            return false;
                        Exit(context);
                        return true;
                }
                step++;
                return false;
            }, (rs, dir) =>
            {
                Assert.Equal(5, step);
                var settings = new System.Xml.XmlDocument();
                settings.Load(Path.Combine(dir, "settings.xml"));
                // Outgoing calls are saved as TE, with timeout 5 and the hash of "secret".
                Assert.Equal("TE", settings.DocumentElement["origination"].InnerText);
                Assert.Equal("5", settings.DocumentElement["closeWindowTimeout"].InnerText);
                Assert.Equal(PasswordHash.Hash("secret"), settings.DocumentElement["password"].InnerText);
            });
            Assert.True(fits);
            Assert.True(outgoingShown);
            Assert.Equal(5, timeoutShown);
        }

        [Fact]
        public void SettingsDialogTurnsThePasswordOffAfterOnlyOneFieldWasTyped()
        {
            int step = 0;
            bool okEnabled = false, mismatchShown = true;
            Run(Settings("invalid", 0), new string[0], (rs, context) => () =>
            {
                var configForm = Open<ConfigForm>();
                switch (step)
                {
                    case 0:
                        if (!Ready(rs, context))
                            return false;
                        Choose(context, "Configure");
                        break;
                    case 1:
                        if (!Display.Shows(configForm) || !quiet)
                            return false;
                        var ok = Named<Button>(configForm, "buttonOk");
                        var protect = Named<CheckBox>(configForm, "checkBoxPassword");
                        // Checking the box, typing only the first field and unchecking it again
                        // should leave OK enabled and the mismatch label hidden.
                        protect.Checked = true;
                        Named<TextBox>(configForm, "textBoxPassword").Text = "secret";
                        protect.Checked = false;
                        okEnabled = ok.Enabled;
                        mismatchShown = Named<Label>(configForm, "labelMissmatch").Visible;
                        // If OK is disabled, the dialog is closed instead, and the assertions
                        // after Run report it.
                        if (okEnabled)
                            Click(ok);
                        else
                            configForm.Close();
                        break;
                    case 2:
                        if (configForm != null)
                            return false;
                        Exit(context);
                        return true;
                }
                step++;
                return false;
            }, (rs, dir) =>
            {
                Assert.Equal(2, step);
                var settings = new System.Xml.XmlDocument();
                settings.Load(Path.Combine(dir, "settings.xml"));
                // No password is saved, so the element stays empty.
                Assert.Equal("", settings.DocumentElement["password"].InnerText);
            });
            Assert.True(okEnabled);
            Assert.False(mismatchShown);
        }

        /// <summary>The control right of a label in the user's view (a dialog's table of labelled fields).</summary>
        static T Labelled<T>(Control root, string label) where T : Control
        {
            // Finds the visible label with that text. The control in the next column of its
            // TableLayoutPanel, same row, is returned, and the cast fails if the label's parent is
            // not a table.
            var labelControl = Ui.Find<Label>(root, l => l.Text == label && l.Visible);
            var table = (TableLayoutPanel)labelControl.Parent;
            var cell = table.GetPositionFromControl(labelControl);
            return (T)table.GetControlFromPosition(cell.Column + 1, cell.Row);
        }

        [Fact]
        public void NewUserSetsTheHostLogsInOnceAndIsConnectedAgainAtTheNextStart()
        {
            int step = 0;
            bool connected = false, reconnected = false;
            string hostShown = null;
            System.Xml.XmlElement host = null;
            UiThread.RunOnOwnThread(() =>
            {
                using (var rs = Server())
                {
                    var credentials = new AuthenticationManager();
                    // No stored credential for admin, so the program has to ask for a log-in. It
                    // is removed again in the finally block so the remembered one does not outlast
                    // this test.
                    credentials.RemoveStoredCredential(rs.Host, RecordingServerFixture.AdminUser);
                    try
                    {
                        InSettingsFolder(dir =>
                        {
                            RunProgram(new string[0], context => () =>
                            {
                                var configForm = Open<ConfigForm>();
                                var login = configForm == null ? null : Ui.Find<LoginForm>(configForm);
                                switch (step)
                                {
                                    case 0:
                                        Choose(context, "Configure");
                                        break;
                                    case 1:
                                        if (!Display.Shows(configForm) || !quiet)
                                            return false;
                                        // The host and port are typed into the settings dialog,
                                        // because the program starts without hosts.xml.
                                        Named<TextBox>(configForm, "textBoxHostName").Text = rs.Host;
                                        Named<NumericUpDown>(configForm, "numericUpDownPort").Value = rs.Port;
                                        Click(Named<Button>(configForm, "buttonOk"));
                                        break;
                                    case 2:
                                        // OK asks the user to log in to the host, over the settings.
                                        if (!Display.Shows(login))
                                            return false;
                                        // The host name typed in the settings is expected in the
                                        // log-in's Hostname field.
                                        hostShown = Labelled<ComboBox>(login, "Hostname").Text;
                                        Labelled<TextBox>(login, "User").Text = RecordingServerFixture.AdminUser;
                                        Labelled<TextBox>(login, "Password").Text = RecordingServerFixture.AdminPassword;
                                        // Remember password is checked so the credential is stored
                                        // for the next start.
                                        Ui.Find<CheckBox>(login, c => c.Text == "Remember password").Checked = true;
                                        Click(Ui.Button(login, "OK"));
                                        break;
                                    case 3:
                                        // Done once the settings dialog is closed and the host is
                                        // connected, with its phone book open and port B active.
                                        if (configForm != null || !Ready(rs, context))
                                            return false;
                                        connected = true;
                                        Exit(context);
                                        return true;
                                }
                                step++;
                                return false;
                            });
                            // The next start is a new process: the session's credentials are gone,
                            // the remembered one is kept.
                            AuthenticationManager.ClearCache();
                            RunProgram(new string[0], context => () =>
                            {
                                if (!Ready(rs, context))
                                    return false;
                                reconnected = true;
                                Exit(context);
                                return true;
                            });
                            var hosts = new System.Xml.XmlDocument();
                            hosts.Load(Path.Combine(dir, "hosts.xml"));
                            // hosts.xml as the first run wrote it, read after both runs.
                            host = (System.Xml.XmlElement)hosts.DocumentElement.SelectSingleNode("host");
                        });
                    }
                    finally
                    {
                        credentials.RemoveStoredCredential(rs.Host, RecordingServerFixture.AdminUser);
                    }
                    // Compared while the fixture still exists, against the port the test typed in.
                    Assert.Equal(rs.Port.ToString(), host?.GetAttribute("port"));
                }
            }, 180000);
            Assert.Equal(3, step);
            Assert.Equal("localhost", hostShown);
            Assert.True(connected);
            Assert.True(reconnected);
            Assert.Equal("localhost", host.GetAttribute("name"));
            Assert.Equal("admin", host.GetAttribute("user"));
        }
    }
}
