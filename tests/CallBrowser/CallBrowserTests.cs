/*
 * Drives the call browser end to end through the CallBrowserRun harness against a recording server
 * fixture, one scenario per xUnit fact. Each test stores calls on the server, starts or opens the
 * program, then acts on its forms and checks both the screen and the server's data. Work on
 * controls goes through run.Ui: Invoke runs code on the UI thread and waits for it, Post queues
 * code without waiting, and WaitFor polls a condition with a description for the failure message.
 * Controls, fields and handlers are looked up by name with CallBrowserRun.Get and Call. Four
 * private helpers share the phone book and statistics steps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.selraren;
using com.selraren.CallBrowser;
using selraren.Tests.RecordingServer;
using Xunit;

namespace selraren.Tests.CallBrowser
{
    /// <summary>
    /// Putting every fact in the "CallBrowser" collection makes xUnit run them one after another
    /// instead of in parallel. The facts share persisted settings such as the language, the stored
    /// credential and the start-up password, so running them side by side could interfere.
    /// </summary>
    [Collection("CallBrowser")]
    public class CallBrowserTests
    {
        /// <summary>
        /// Builds a run whose server holds one call per uid, logs in as admin, and returns only
        /// once the grid shows every call. Callers then own the run and dispose it through using.
        /// </summary>
        static CallBrowserRun Started(params ulong[] uids)
        {
            var run = new CallBrowserRun();
            foreach (var uid in uids)
            {
                // Each uid gets a caller of 300 minus the uid and a called party of 400 plus the
                // uid. So uid 1 is "299" to "401" and uid 2 is "298" to "402". Later tests depend
                // on these numbers: the phone book entry 299, the CSV check and the sort order.
                run.AddCall(uid, (300 - uid).ToString(), (400 + uid).ToString());
            }
            // The admin credential has to be stored before Start, so that logging in with user
            // "admin" needs no password dialog.
            run.StoreAdminCredential();
            run.Start(run.Server.Host, run.UserPort, "_", "admin");
            // Without this wait a test could act on a grid that is still empty. The expected row
            // count comes from the number of uids, so Started with no uids waits for an empty
            // list.
            run.Ui.WaitFor(() => run.Grid.RowCount == uids.Length, uids.Length + " calls in the list");
            return run;
        }

        [Fact]
        public void StartsWithHostPortAndUserFromTheCommandLineAndListsTheCalls()
        {
            using (var run = Started(1, 2))
            {
                // The window title has to contain user@host:port, built from the same values that
                // were passed to Start.
                Assert.Contains("admin@" + run.Server.Host + ":" + run.UserPort, run.Ui.Invoke(() => run.Form.Text));
            }
        }

        [Fact]
        public void ShowsTheTextsOfTheMenusAndOfTheListsContextMenuInAColourThatCanBeSeen()
        {
            using (var run = Started(1))
            {
                // A local recursive function flattens a menu tree. Each item is yielded, followed
                // by every item under it when it is a ToolStripMenuItem with a drop-down.
                IEnumerable<ToolStripItem> All(ToolStripItemCollection items) =>
                    items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripMenuItem m ? All(m.DropDownItems) : Enumerable.Empty<ToolStripItem>()));
                // Items from both the main menu strip and the grid's context menu are gathered on
                // the UI thread. Only themed items are kept, each as a pair of its text and its
                // foreground colour.
                var menuItems = run.Ui.Invoke(() => All(CallBrowserRun.Get<MenuStrip>(run.Recordings, "menuStrip").Items)
                    .Concat(All(run.Grid.ContextMenuStrip.Items)).OfType<ThemedToolStripMenuItem>().Select(i => (i.Text, i.ForeColor)).ToArray());

                // The two Contains checks show that both trees were walked. "&File" keeps its
                // mnemonic ampersand and comes from the menu strip, while the PDF item comes from
                // the context menu.
                Assert.Contains(menuItems, i => i.Text == "&File");
                Assert.Contains(menuItems, i => i.Text == "Show fax as PDF");
                // An alpha of 255 means a fully opaque text colour. The failure message names the
                // item and the colour it was drawn in.
                Assert.All(menuItems, i => Assert.True(i.ForeColor.A == 255, "'" + i.Text + "' drawn in " + i.ForeColor));
            }
        }

        [Fact]
        public void ListsACallTheServerStoresLaterAndSortsByAClickedColumn()
        {
            using (var run = Started(1, 2))
            {
                // Adding a call after start-up checks that the list picks up calls the server
                // stores later without a restart.
                run.AddCall(3, "100", "500");
                run.Ui.WaitFor(() => run.Grid.RowCount == 3, "the new call in the list");

                run.Ui.Invoke(() =>
                {
                    int from = run.Grid.Columns["_from"].Index;
                    // The header-click handler is called directly, with row index -1 standing for
                    // the header cell of the "_from" column.
                    CallBrowserRun.Call(CallBrowserRun.Get<ListGrid>(run.Recordings, "listGrid"), "grid_ColumnHeaderMouseClick", run.Grid,
                        new DataGridViewCellMouseEventArgs(from, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                });
                // Sorting by caller in ascending order puts "100" (uid 3) first, then "298" (uid
                // 2), then "299" (uid 1). That gives rows 0, 1 and 2 for uids 3, 2 and 1.
                Assert.Equal(new[] { 0, 1, 2 }, new[] { run.RowOf(3), run.RowOf(2), run.RowOf(1) });
            }
        }

        [Fact]
        public void DeletesTheSelectedCallOnTheServerAfterAsking()
        {
            using (var run = Started(1, 2))
            {
                run.Select(2);
                run.Click("buttonDelete");
                // Delete asks first. Answering Yes on the MessageSheet is what lets the deletion
                // go ahead.
                run.Ui.Answer<MessageSheet>(DialogResult.Yes);

                run.Ui.WaitFor(() => run.Grid.RowCount == 1, "one call left");
                // The check goes to the server's EyeSDN table, not only the grid. Exactly one row
                // must be left, and its uid must be 1, the call that was not selected.
                Assert.Equal("1", run.Server.Query("select uid from EyeSDN").Rows.Single()[0].ToString());
            }
        }

        [Fact]
        public void PlaysTheSelectedCallAndPausesItWithTheSameButton()
        {
            using (var run = new CallBrowserRun())
            {
                // This is switched on before the call is added and the program started, so the
                // player that gets created does not need a sound device.
                CallBrowserRun.UsePlayWithoutSoundDevice();
                // Unlike Started, this call carries a recording. Its Wav argument is larger than
                // the one in the play-to-end test, so playback is expected to still be running
                // when the button is clicked a second time.
                run.AddCall(1, "100", "200", recording: CallBrowserRun.Wav(20));
                run.StoreAdminCredential();
                run.Start(run.Server.Host, run.UserPort, "_", "admin");
                // The player and the toolbar item are fetched once. The WaitFor conditions below
                // then read their live state.
                var player = CallBrowserRun.Get<IAudioPlayer>(run.Recordings, "audioPlayer");
                var button = CallBrowserRun.Get<ToolStripItem>(run.Recordings, "buttonOpen");

                run.Select(1);
                run.Click("buttonOpen");
                // The same button toggles between playing and paused. Its text shows the action
                // the next click will take, so it reads "Pause" while the player is active and
                // "Play" once it has stopped.
                run.Ui.WaitFor(() => player.Active && button.Text == "Pause", "the recording playing");

                run.Click("buttonOpen");
                run.Ui.WaitFor(() => !player.Active && button.Text == "Play", "playback paused");
            }
        }

        [Fact]
        public void ShowsPlayAgainWhenTheRecordingHasPlayedToItsEnd()
        {
            using (var run = new CallBrowserRun())
            {
                CallBrowserRun.UsePlayWithoutSoundDevice();
                // A shorter recording than in the pause test, so playback can reach its end while
                // the test waits.
                run.AddCall(1, "100", "200", recording: CallBrowserRun.Wav(2));
                run.StoreAdminCredential();
                run.Start(run.Server.Host, run.UserPort, "_", "admin");
                var button = CallBrowserRun.Get<ToolStripItem>(run.Recordings, "buttonOpen");

                run.Select(1);
                run.Click("buttonOpen");
                run.Ui.WaitFor(() => button.Text == "Pause", "the recording playing");

                // No second click happens here. The text must go back to "Play" by itself when the
                // recording ends.
                run.Ui.WaitFor(() => button.Text == "Play", "Play at the end of the recording");
            }
        }

        [Fact]
        public void EditsTheCallersNameAndTheCommentOfTheSelectedCall()
        {
            using (var run = Started(1))
            {
                run.Select(1);
                run.Click("menuEditEdit");
                var editor = CallBrowserRun.Get<RecordEditingControl>(run.Recordings, "recordEditingControl");
                run.Ui.WaitFor(() => editor.Visible, "the editing panel");
                run.Ui.Invoke(() =>
                {
                    CallBrowserRun.Get<TextBox>(editor, "textBoxNameCallingParty").Text = "Alice";
                    CallBrowserRun.Get<TextBox>(editor, "textBoxComment").Text = "called back";
                    // The apply handler is called directly on the editing control after its two
                    // text boxes are filled. The server row is then read back to show both fields
                    // were written.
                    CallBrowserRun.Call(editor, "buttonApply_Click", editor, EventArgs.Empty);
                });

                // Single on the query result checks that uid 1 matches exactly one row. Its
                // callingPartyName and comment must equal the texts typed in, in that column
                // order.
                var row = run.Server.Query("select callingPartyName, comment from EyeSDN where uid = 1").Rows.Single();
                Assert.Equal(new[] { "Alice", "called back" }, row);
            }
        }

        [Fact]
        public void DecryptsWithThePassphraseAskedForAgainAfterAWrongOneAndChecksTheFingerprint()
        {
            using (var run = new CallBrowserRun())
            {
                CallBrowserRun.UsePlayWithoutSoundDevice();
                var audio = CallBrowserRun.Wav(1);
                // The call carries a fingerprint of the plain audio, while the stored recording is
                // that audio encrypted with "secret". The obift value is 10 | 1 << 8; because
                // shift binds tighter than or, that is 10 | 256 = 266.
                run.AddCall(1, "100", "200", new Dictionary<string, object> { ["obift"] = 10 | 1 << 8, ["fingerPrint"] = CallBrowserRun.Fingerprint(audio) },
                    CallBrowserRun.Encrypt(audio, "secret"));
                run.StoreAdminCredential();
                run.Start(run.Server.Host, run.UserPort, "_", "admin");

                run.Select(1);
                run.Click("buttonOpen");
                // The first passphrase is wrong on purpose. The MessageSheet that follows is
                // answered with Retry, which must bring the password form back for a second try.
                run.Ui.Click<PasswordForm>("buttonOK", f => CallBrowserRun.Get<TextBox>(f, "textBoxNew2").Text = "wrong");
                run.Ui.Answer<MessageSheet>(DialogResult.Retry);
                run.Ui.Click<PasswordForm>("buttonOK", f => CallBrowserRun.Get<TextBox>(f, "textBoxNew2").Text = "secret");

                var state = CallBrowserRun.Get<ToolStripItem>(run.Recordings, "toolStripStatusLabelFingerprint");
                // Success is read from the tooltip of the fingerprint status label, whose text is
                // set only after the decrypted audio has been checked.
                run.Ui.WaitFor(() => state.ToolTipText == "The fingerprint check of the audio data was successful.", "the fingerprint check");
            }
        }

        [Fact]
        public void ShowsAFaxTheDeviceRecordedAsPdf()
        {
            using (var run = new CallBrowserRun())
            {
                // The "fax2pdf" entry in the executables setting points to a converter copied next
                // to the test binaries. The string is built as JSON with the path put in directly.
                run.SetExecutables("{\"fax2pdf\": \"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fax2pdf.exe") + "\"}");
                // The callType "f" marks the call as a fax, and the recording is a device-format
                // WAV built from two tone pairs.
                run.AddCall(1, "100", "200", new Dictionary<string, object> { ["callType"] = "f" }, CallBrowserRun.DeviceWav((1100, 0.5), (2100, 2)));
                run.StoreAdminCredential();
                run.Start(run.Server.Host, run.UserPort, "_", "admin");

                run.Select(1);
                run.Click("toolStripMenuItemConvertFaxToPdf");
                // The conversion runs without blocking the test, so the test waits until exactly
                // one PDF shows up in the download folder.
                run.Ui.WaitFor(() => Directory.GetFiles(run.Form.DownloadPath, "*.pdf").Length == 1, "the fax as PDF");
                // Every PDF file begins with the "%PDF" header, so this checks that the output is
                // a real PDF and not just some file with that extension.
                Assert.StartsWith("%PDF", File.ReadAllText(Directory.GetFiles(run.Form.DownloadPath, "*.pdf")[0]));
            }
        }

        [Fact]
        public void KeepsTheAudioPlayerChosenInItsSettings()
        {
            using (var run = Started(1))
            {
                run.Click("menuSettingsAudioPlayer");
                // The OK button is clicked only after the setup lambda has chosen the external
                // player and set its path.
                run.Ui.Click<AudioPlayerConfigForm>("buttonOK", f =>
                {
                    CallBrowserRun.Get<RadioButton>(f, "radioButtonExternalPlayer").Checked = true;
                    CallBrowserRun.Get<TextBox>(f, "textBoxPath").Text = "/usr/bin/aplay";
                });

                // Waiting for the player instance to become AudioPlayerExternal shows that the
                // running program switched players, not only that a setting was saved. The asserts
                // that follow read the persisted settings model.
                run.Ui.WaitFor(() => CallBrowserRun.Get<IAudioPlayer>(run.Recordings, "audioPlayer") is AudioPlayerExternal, "the external player");
                var settings = run.Form.Store.AudioPlayerSettings;
                Assert.Equal(AudioPlayerSettingsModel.AudioPlayerTypeEnum.External, settings.AudioPlayerType);
                Assert.Equal("/usr/bin/aplay", settings.ExternalAudioPlayerExecutable);
            }
        }

        [Fact]
        public void ChoosesTheLanguageOfTheUserInterface()
        {
            using (var run = Started(1))
            {
                // The language is global and is persisted. The previous one is saved so that the
                // finally block can put back both the current language and the stored value, even
                // if the wait fails.
                var before = L.GetLanguage();
                try
                {
                    run.Click("menuSettingsLanguage");
                    // Index 1 of the language combo box is expected to be German, which the next
                    // wait checks through L.GetLanguage.
                    run.Ui.Click<SelectLanguageForm>("buttonOK", f => CallBrowserRun.Get<ComboBox>(f, "comboBoxLanguage").SelectedIndex = 1);
                    run.Ui.WaitFor(() => L.GetLanguage() == Lang.German, "German");
                }
                finally
                {
                    L.SetLanguage(before);
                    L.StoreLanguage();
                }
            }
        }

        [Fact]
        public void ShowsTheCallsOfTheDatabaseChosenInTheToolbar()
        {
            using (var run = new CallBrowserRun())
            {
                run.AddCall(1, "100", "200");
                // This call goes into a second database named "archive". The server then lists two
                // databases, which is the count the toolbar combo box must show.
                run.AddCall(7, "700", "800", database: "archive");
                run.StoreAdminCredential();
                run.Start(run.Server.Host, run.UserPort, "_", "admin");
                // The first database in the server's order is opened: "archive".
                run.Ui.WaitFor(() => run.Grid.RowCount == 1 && run.RowOf(7) == 0, "the call of the archive");

                var databases = CallBrowserRun.Get<ToolStripComboBox>(run.Recordings, "menuDatabases");
                Assert.Equal(2, run.Ui.Invoke(() => databases.Items.Count));
                // Changing the selected item in the toolbar combo box is enough to switch
                // databases. The list must then show only uid 1, and the session's database must
                // be the default one.
                run.Ui.Invoke(() => databases.SelectedItem = RecordingServerFixture.DefaultDatabase);

                run.Ui.WaitFor(() => run.Grid.RowCount == 1 && run.RowOf(1) == 0, "the call of the default database");
                Assert.Equal(RecordingServerFixture.DefaultDatabase, run.Form.CurrentSession.Db.Database);
            }
        }

        [Fact]
        public void KeepsShowingTheCallsOfTheOpenDatabaseWhenTheChosenOneCannotBeOpened()
        {
            using (var run = new CallBrowserRun())
            {
                run.AddCall(1, "100", "200");
                // a storage location the server lists but holds no database for
                run.Server.SetConfig("folderList/1", "lost|0|0|0");
                run.StoreAdminCredential();
                run.Start(run.Server.Host, run.UserPort, "_", "admin");
                run.Ui.WaitFor(() => run.Grid.RowCount == 1, "the call of the default database");

                // The database combo box is found by content, not by name: the first combo box on
                // any tool strip of the form that lists "lost".
                var databases = run.Ui.Invoke(() => UiThread.All(run.Form).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripComboBox>()).First(c => c.Items.Contains("lost")));
                // Post is used instead of Invoke because the selection change opens a modal
                // MessageSheet. The handler does not return until that sheet is answered, which
                // happens on the next line.
                run.Ui.Post(() => databases.SelectedItem = "lost");
                run.Ui.Answer<MessageSheet>(DialogResult.OK);

                // After the failed switch, both the combo box selection and the session must be
                // back on the default database, and the grid must list its call again.
                Assert.Equal(RecordingServerFixture.DefaultDatabase, run.Ui.Invoke(() => databases.SelectedItem));
                Assert.Equal(RecordingServerFixture.DefaultDatabase, run.Form.CurrentSession.Db.Database);
                run.Ui.WaitFor(() => run.Grid.RowCount == 1 && run.RowOf(1) == 0, "the call of the open database listed again");
            }
        }

        [Fact]
        public void ShowsAboutTheProgram()
        {
            using (var run = Started(1))
            {
                run.Click("menuHelpAbout");
                run.Ui.Answer<AboutForm>(DialogResult.OK);
            }
        }

        [Fact]
        public void LogsInThroughTheDialogRemembersTheServerAndLogsInAgainAfterLoggingOut()
        {
            using (var run = new CallBrowserRun())
            {
                run.AddCall(1, "100", "200");
                // Open with no arguments starts without a host, port or user, so the program shows
                // its log-in dialog. The dialog is then filled with the host and with automatic
                // log-in on.
                run.Open();
                run.LogInThroughTheDialog(host: true, autoLogin: true);
                run.WaitForLogin();
                var first = run.Form.CurrentSession;

                var history = run.Form.Store.LoginHistory;
                Assert.True(history.AutoLogin);
                // The log-in history must hold exactly one entry, formatted here as
                // host:port:user, for the server and the admin user.
                Assert.Equal(new[] { run.Server.Host + ":" + run.UserPort + ":admin" }, history.History.Select(h => h.Host + ":" + h.Port + ":" + h.User));

                run.Click("menuFileLogout");
                run.LogInThroughTheDialog(host: false, autoLogin: true);
                // After logging out, the dialog is filled without the host, which relies on the
                // remembered server. The new session must be a different object from the first,
                // and its timer must be running.
                run.Ui.WaitFor(() => run.Form.CurrentSession != null && run.Form.CurrentSession != first && run.Form.CurrentSession.Timer.Enabled, "the second log-in");
                run.Ui.WaitFor(() => run.Grid.RowCount == 1, "the call listed again");
            }
        }

        [Fact]
        public void RestrictsTheUserInterfaceWithAPasswordAndUnlocksItWithThePassword()
        {
            using (var run = new CallBrowserRun())
            {
                run.AddCall(1, "100", "200");
                // Without authentication, Start gets only the host and port. Every action in the
                // interface, delete included, starts out available.
                run.WithoutAuthentication();
                run.Start(run.Server.Host, run.UserPort);
                var delete = CallBrowserRun.Get<ToolStripItem>(run.Recordings, "buttonDelete");
                run.Ui.WaitFor(() => delete.Visible, "the delete button");

                run.Click("menuSettingsRestrictedUI");
                // Restricting needs the password typed twice. Clearing the "delete recordings" box
                // is what hides the delete button afterwards.
                run.Ui.Click<RestrictedUIForm>("buttonRestrict", f =>
                {
                    CallBrowserRun.Get<TextBox>(f, "textBoxEnterPassword").Text = "lock";
                    CallBrowserRun.Get<TextBox>(f, "textBoxRepeatPassword").Text = "lock";
                    CallBrowserRun.Get<CheckBox>(f, "checkBoxDeleteRecordings").Checked = false;
                });
                run.Ui.WaitFor(() => !delete.Visible, "the delete button hidden");
                Assert.True(run.Form.Store.RestrictedUI.Active);

                run.Click("menuSettingsUnrestrictUI");
                // Unrestricting asks for the same password and then shows a MessageSheet. Only
                // after that sheet is answered do the delete button and the inactive flag come
                // back.
                run.Ui.Click<PasswordForm>("buttonOK", f => CallBrowserRun.Get<TextBox>(f, "textBoxNew2").Text = "lock");
                run.Ui.Answer<MessageSheet>(DialogResult.OK);
                run.Ui.WaitFor(() => delete.Visible, "the delete button back");
                Assert.False(run.Form.Store.RestrictedUI.Active);
            }
        }

        [Fact]
        public void RestrictsTheUserInterfaceWhenEnterConfirmsThePasswords()
        {
            using (var run = new CallBrowserRun())
            {
                run.AddCall(1, "100", "200");
                run.WithoutAuthentication();
                run.Start(run.Server.Host, run.UserPort);

                run.Click("menuSettingsRestrictedUI");
                // Here the dialog is not finished by clicking OK. The Enter key is delivered to
                // the second box, so that pressing Enter alone has to confirm both passwords and
                // close the dialog.
                var dialog = run.Ui.WaitForForm<RestrictedUIForm>();
                run.Ui.Invoke(() =>
                {
                    dialog.Controls.Find("textBoxEnterPassword", true)[0].Text = "lock";
                    var repeat = dialog.Controls.Find("textBoxRepeatPassword", true)[0];
                    repeat.Text = "lock";
                    // the Enter key pressed in the second password box
                    var enter = Message.Create(repeat.Handle, 0x0100 /* WM_KEYDOWN */, (IntPtr)Keys.Enter, IntPtr.Zero);
                    // PreProcessMessage sends the key down through the control's dialog-key
                    // handling, just as a real key press would, before any normal key events.
                    repeat.PreProcessMessage(ref enter);
                });
                run.Ui.WaitFor(() => !dialog.Visible, "the dialog to close");
                run.Ui.WaitFor(() => run.Form.Store.RestrictedUI.Active, "the restriction");
            }
        }

        [Fact]
        public void AsksForTheStartUpPasswordBeforeShowingTheCalls()
        {
            using (var run = new CallBrowserRun())
            {
                run.AddCall(1, "100", "200");
                run.WithoutAuthentication();
                // The start-up password hash is written to the persisted settings before the
                // program opens, which makes it ask for the password first.
                new com.selraren.CallBrowser.Persistence().LocalPassword = new PasswordHashModel { PasswordHash = PasswordHash.Hash("start") };

                run.Open(run.Server.Host, run.UserPort);
                // A wrong password must not let the program through. The password form appears
                // again, so it is waited for once more before the right password is typed.
                run.Ui.Click<PasswordForm>("buttonOK", f => CallBrowserRun.Get<TextBox>(f, "textBoxNew2").Text = "wrong");
                var form = run.Ui.WaitForForm<PasswordForm>();
                run.Ui.Click<PasswordForm>("buttonOK", f => CallBrowserRun.Get<TextBox>(f, "textBoxNew2").Text = "start");
                run.Ui.WaitFor(() => !form.Visible, "the password accepted");
                // The main form becomes visible with the call only once the start-up password has
                // been accepted.
                run.Ui.WaitFor(() => run.Form.Visible && run.Grid.RowCount == 1, "the call listed");
            }
        }

        [Fact]
        public void SavesTheSelectedRecordingAndArchivesSeveralToAFolder()
        {
            using (var run = Started(1, 2))
            {
                var folder = Path.Combine(run.Home, "archive");
                Directory.CreateDirectory(folder);

                run.Select(1);
                run.Click("buttonArchive");
                // With one call selected, archiving asks for a single file name in a save dialog.
                run.Ui.AnswerFileDialog("Save", Path.Combine(folder, "one.wav"));
                run.Ui.WaitFor(() => File.Exists(Path.Combine(folder, "one.wav")), "the saved recording");

                // Setting the last-used folder makes the folder dialog for several recordings
                // start in the archive folder, so answering "OK" accepts that folder without
                // typing a path.
                run.Form.Store.SetLastUsedFolder("archiveRecording", folder);
                run.Select(1, 2);
                run.Click("buttonArchive");
                run.Ui.AnswerFileDialog("OK");
                // Files for several calls are named so that each ends in "-" and the uid. Both
                // must exist, and uid 2's file must hold the same bytes as CallBrowserRun.Wav(1).
                run.Ui.WaitFor(() => Directory.GetFiles(folder, "*-2.wav").Length == 1 && Directory.GetFiles(folder, "*-1.wav").Length == 1, "both recordings archived");
                Assert.Equal(CallBrowserRun.Wav(1), File.ReadAllBytes(Directory.GetFiles(folder, "*-2.wav")[0]));
            }
        }

        [Fact]
        public void ExportsTheListedCallsAsCsv()
        {
            using (var run = Started(1, 2))
            {
                var file = Path.Combine(run.Home, "calls.csv");
                run.Click("menuFileExportCSV");
                run.Ui.AnswerFileDialog("Save", file);
                // The CSV options dialog comes after the file dialog. The export is taken as
                // finished once no CsvExportForm is left open.
                run.Ui.Click<CsvExportForm>("buttonOk");

                run.Ui.WaitFor(() => !run.Ui.Invoke(() => Application.OpenForms.OfType<CsvExportForm>().Any()), "the export");
                var lines = File.ReadAllLines(file);
                // Three lines means a header plus one line for each of the two calls. "299" is uid
                // 1's caller number.
                Assert.Equal(3, lines.Length);
                Assert.Contains(lines, l => l.Contains("299"));
            }
        }

        [Fact]
        public void NamesCallersFromThePhoneBookWhichItExportsAndImportsAsCsv()
        {
            using (var run = Started(1))
            {
                var file = Path.Combine(run.Home, "phonebook.csv");
                // This saves the phone book and leaves the export options dialog open. Clicking
                // its OK writes the file, which must then contain the entry's name.
                var manager = SavePhoneBookOfAlice(run, file);
                run.Ui.Click<PhoneBookCsvExportForm>("buttonOk");
                run.Ui.WaitFor(() => File.Exists(file) && File.ReadAllText(file).Contains("Alice"), "the exported phone book");

                // New clears the phone book, so the name can only come back through the import of
                // the file that was just written.
                run.Ui.Invoke(() => CallBrowserRun.Get<ToolStripItem>(manager, "toolStripButtonNew").PerformClick());
                // Open is posted because it shows a modal file dialog, and after that the import
                // options dialog. Both are answered on the lines that follow.
                run.Ui.Post(() => CallBrowserRun.Get<ToolStripItem>(manager, "toolStripButtonOpen").PerformClick());
                run.Ui.AnswerFileDialog("Open", file);
                run.Ui.Click<PhoneBookCsvImportForm>("buttonOk");
                run.Ui.Click<PhoneBookManagerForm>("buttonOk");

                // The first row is uid 1, whose caller 299 must now be shown under the phone
                // book's name instead of the number.
                run.Ui.WaitFor(() => run.Grid.Rows[0].Cells["_from"].FormattedValue.ToString() == "Alice", "the caller named from the phone book");
            }
        }

        [Fact]
        public void RefusesToExportThePhoneBookWithAnEmptyOtherDelimiter()
        {
            using (var run = Started(1))
            {
                var file = Path.Combine(run.Home, "phonebook.csv");
                SavePhoneBookOfAlice(run, file);
                var export = run.Ui.WaitForForm<PhoneBookCsvExportForm>();
                // With "Other" chosen as the delimiter and no delimiter text entered, OK has to be
                // refused with a MessageSheet instead of exporting.
                run.Ui.Invoke(() => CallBrowserRun.Get<RadioButton>(export, "radioButtonOther").Checked = true);
                run.Ui.Post(() => CallBrowserRun.Get<Button>(export, "buttonOk").PerformClick());
                run.Ui.Answer<MessageSheet>(DialogResult.OK);

                run.Ui.WaitFor(() => !export.Visible, "the export dialog to close");
                // With an empty delimiter the number and name would be written straight together,
                // so the absence of that joined text shows that no such export was written.
                Assert.DoesNotContain("299Alice", File.ReadAllText(file));
            }
        }

        [Fact]
        public void ImportsThePhoneBookEntriesOfACsvFileThatEndsWithANoteLine()
        {
            using (var run = Started(1))
            {
                var file = Path.Combine(run.Home, "phonebook.csv");
                // The file has a header line, one entry, and a last line with no delimiter. The
                // import must still take the entry and not fail on the note line.
                File.WriteAllText(file, "number,name\n299,Alice\nexported by hand\n");
                run.Click("menuEditPhoneBook");
                var manager = run.Ui.WaitForForm<PhoneBookManagerForm>();
                // The Open button is found by name on any tool strip of the manager, then clicked
                // through Post because it opens a modal file dialog.
                var open = run.Ui.Invoke(() => UiThread.All(manager).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripItem>()).First(i => i.Name == "toolStripButtonOpen"));
                run.Ui.Post(() => open.PerformClick());
                run.Ui.AnswerFileDialog("Open", file);
                var import = run.Ui.WaitForForm<PhoneBookCsvImportForm>();
                run.Ui.Post(() => ((Button)import.Controls.Find("buttonOk", true)[0]).PerformClick());
                run.Ui.WaitFor(() => !import.Visible, "the import to end");
                run.Ui.Click<PhoneBookManagerForm>("buttonOk");

                run.Ui.WaitFor(() => run.Grid.Rows[0].Cells["_from"].FormattedValue.ToString() == "Alice", "the caller named from the phone book");
            }
        }

        [Fact]
        public void KeepsThePhoneBookAfterLoggingOutAndAfterARestart()
        {
            using (var run = Started(1))
            {
                AddAliceToThePhoneBook(run);
                run.Ui.Click<PhoneBookManagerForm>("buttonOk");
                // One condition, reused three times: one row whose caller column shows the name
                // from the phone book.
                Func<bool> named = () => run.Grid.RowCount == 1 && run.Grid.Rows[0].Cells["_from"].FormattedValue.ToString() == "Alice";
                run.Ui.WaitFor(named, "the caller named from the phone book");

                var first = run.Form.CurrentSession;
                run.Click("menuFileLogout");
                // Logging out and logging in again without automatic log-in must keep the phone
                // book within the same process.
                run.LogInThroughTheDialog(host: true, autoLogin: false);
                run.Ui.WaitFor(() => run.Form.CurrentSession != null && run.Form.CurrentSession != first && run.Form.CurrentSession.Timer.Enabled, "the second log-in");
                run.Ui.WaitFor(named, "the caller named after logging in again");

                // Closing the form and opening a new one checks that the phone book is persisted,
                // not just held in memory.
                run.Ui.Invoke(() => run.Form.Close());
                run.Open();
                run.LogInThroughTheDialog(host: true, autoLogin: false);
                run.WaitForLogin();
                run.Ui.WaitFor(named, "the caller named after a restart");
            }
        }

        [Fact]
        public void FiltersTheConversationOfACallAndDisablesSavesClearsAndLoadsTheFilter()
        {
            using (var run = Started(1, 2))
            {
                var file = Path.Combine(run.Home, "conversation.flt");
                run.Select(1);
                run.Click("toolStripMenuItemShowConversationHistory");
                // The conversation history filter is built from the selected call uid 1. Uid 2 has
                // different numbers, so only one row stays.
                run.Ui.WaitFor(() => run.Grid.RowCount == 1 && run.RowOf(1) == 0, "only the conversation listed");

                run.Click("menuEditFilterDisable");
                run.Ui.WaitFor(() => run.Grid.RowCount == 2, "the filter disabled");
                run.Click("menuEditFilterEnable");
                run.Ui.WaitFor(() => run.Grid.RowCount == 1, "the filter enabled");

                run.Click("menuEditFilterSave");
                run.Ui.AnswerFileDialog("Save", file);
                run.Ui.WaitFor(() => File.Exists(file), "the saved filter");

                run.Click("menuEditFilterClear");
                // Clearing removes the filter itself, not just its effect: both calls are listed
                // and the session's filter history is empty.
                run.Ui.WaitFor(() => run.Grid.RowCount == 2 && run.Form.CurrentSession.FilterHistoryItems.Count == 0, "no filter");

                run.Click("menuEditFilterLoad");
                run.Ui.AnswerFileDialog("Open", file);
                // Loading the saved file must bring back the same one-call filter.
                run.Ui.WaitFor(() => run.Grid.RowCount == 1 && run.RowOf(1) == 0, "the loaded filter applied");
            }
        }

        [Fact]
        public void HidesAColumnChosenInTheColumnSettingsAndThenColoursEncryptedAndLicenceLimitedCalls()
        {
            using (var run = new CallBrowserRun())
            {
                // The three calls differ in their extra fields. Uid 3 has none, so it is the plain
                // row used as the selection.
                run.AddCall(1, "100", "200", new Dictionary<string, object> { ["origination"] = 1, ["obift"] = 10 });
                run.AddCall(2, "101", "201", new Dictionary<string, object> { ["origination"] = 2, ["callType"] = "x" });
                run.AddCall(3, "102", "202");
                run.StoreAdminCredential();
                run.Start(run.Server.Host, run.UserPort, "_", "admin");
                run.Ui.WaitFor(() => run.Grid.RowCount == 3, "three calls in the list");

                run.Click("menuSettingsConfigureColumns");
                // The first entry in the list of shown columns is removed through the dialog's
                // remove handler. It is expected to be the call-type icon column, which must then
                // be hidden in the grid and missing from the stored visible columns.
                run.Ui.Click<SelectColumnsForm>("buttonOK", f =>
                {
                    var shown = CallBrowserRun.Get<ListView>(f, "listViewShown");
                    shown.SelectedIndices.Clear();
                    shown.Items[0].Selected = true;
                    CallBrowserRun.Call(f, "buttonRemove_Click", f, EventArgs.Empty);
                });
                run.Ui.WaitFor(() => !run.Grid.Columns["_callType"].Visible, "the icon column hidden");
                Assert.DoesNotContain(run.Form.Store.VisibleColumns.Items, c => c.Id == ColumnDefinition.ColumnNames._callType);

                // The current row (an encrypted one would get a colour of its own) is the third call.
                run.Select(3);
                // The theme's colours: inbound encrypted calls pale green, calls beyond the licence's
                // channel limit light grey.
                var backColors = run.Ui.Invoke(() => new[] { 1UL, 2UL }.Select(uid =>
                {
                    // The formatting handler is called for cell 0 of each call's row with a new
                    // style object, and the background colour it sets is read back.
                    var style = new DataGridViewCellStyle();
                    CallBrowserRun.Call(CallBrowserRun.Get<ListGrid>(run.Recordings, "listGrid"), "grid_CellFormatting", run.Grid,
                        new DataGridViewCellFormattingEventArgs(0, run.RowOf(uid), null, typeof(string), style));
                    return style.BackColor;
                }).ToArray());
                Assert.Equal(new[] { System.Drawing.Color.PaleGreen, System.Drawing.Color.LightGray }, backColors);
            }
        }

        [Fact]
        public void CountsTheCallsOfAPeriodInTheStatisticsWindow()
        {
            using (var run = Started(1, 2))
            {
                // With one day back, the range runs from now minus a day to now plus a day,
                // sampled daily. Counting today's two calls gives a sum of "2".
                var statistics = RunStatistics(run, 1, new StatisticsDefinition.Column { Name = "calls", Operation = StatisticsDefinition.Operation.Count });
                run.Ui.WaitFor(() => Summary(run, statistics, "Sum") == "2", "two calls counted");
            }
        }

        /// <summary>
        /// Opens the phone book and adds Alice (299).
        /// </summary>
        static PhoneBookManagerForm AddAliceToThePhoneBook(CallBrowserRun run)
        {
            // Both text boxes are filled and Add is clicked in one Invoke. The manager is left
            // open, so callers either close it with OK or save it first.
            run.Click("menuEditPhoneBook");
            var manager = run.Ui.WaitForForm<PhoneBookManagerForm>();
            run.Ui.Invoke(() =>
            {
                CallBrowserRun.Get<TextBox>(manager, "textBoxNumber").Text = "299";
                CallBrowserRun.Get<TextBox>(manager, "textBoxName").Text = "Alice";
                CallBrowserRun.Get<Button>(manager, "buttonAdd").PerformClick();
            });
            return manager;
        }

        /// <summary>
        /// Adds Alice to the phone book and saves it to the file; the export dialog comes next.
        /// </summary>
        static PhoneBookManagerForm SavePhoneBookOfAlice(CallBrowserRun run, string file)
        {
            var manager = AddAliceToThePhoneBook(run);
            // Save is posted because it opens a modal file dialog, answered on the next line.
            // After that the export options dialog stays open for the caller.
            run.Ui.Post(() => CallBrowserRun.Get<ToolStripItem>(manager, "toolStripButtonSave").PerformClick());
            run.Ui.AnswerFileDialog("Save", file);
            return manager;
        }

        /// <summary>
        /// Opens the statistics window and has it compute one column for each day from the given days back until
        /// tomorrow.
        /// </summary>
        static StatisticsForm RunStatistics(CallBrowserRun run, int daysBack, StatisticsDefinition.Column column)
        {
            run.Click("buttonStatistics");
            var statistics = run.Ui.WaitForForm<StatisticsForm>();
            // There is no public way to hand over a definition, so it is written into the form's
            // private "definition" field by reflection and getStatistics is called directly. The
            // daily interval and the time range from daysBack until tomorrow decide how many day
            // samples are computed.
            run.Ui.Invoke(() =>
            {
                var definition = new StatisticsDefinition { Name = column.Name, SampleInterval = StatisticsDefinition.IntervalType.Daily };
                definition.TimeRange.Minimum = DateTime.Now.AddDays(-daysBack);
                definition.TimeRange.Maximum = DateTime.Now.AddDays(1);
                definition.Columns.Add(column);
                typeof(StatisticsForm).GetField("definition", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(statistics, definition);
                CallBrowserRun.Call(statistics, "getStatistics");
            });
            return statistics;
        }

        /// <summary>
        /// The value of a summary row (such as "Sum") in the statistics' first column; null while the worker, which
        /// fills the table on its own thread, is busy.
        /// </summary>
        static string Summary(CallBrowserRun run, StatisticsForm statistics, string row) => run.Ui.Invoke(() =>
            CallBrowserRun.Get<System.ComponentModel.BackgroundWorker>(statistics, "backgroundWorker").IsBusy ? null
                : CallBrowserRun.Get<System.Data.DataTable>(statistics, "resultTable").Rows.Cast<System.Data.DataRow>()
                    .Where(r => Equals(r[0], row)).Select(r => r[1].ToString()).FirstOrDefault());

        /// <summary>
        /// With a range reaching two days back, the days before today have no calls. If those empty
        /// days counted toward the Minimum and Maximum summaries, the two would differ.
        /// </summary>
        [Fact]
        public void LeavesDaysWithoutCallsOutOfTheSummaryOfAMinimumColumn()
        {
            using (var run = Started(1, 2))
            {
                // two days without calls, then today's two calls
                var statistics = RunStatistics(run, 2, new StatisticsDefinition.Column { Name = "shortest", Operation = StatisticsDefinition.Operation.Minimum, Field = StatisticsDefinition.Field.ConnectTime });
                // Summary returns null while the worker is busy, so this waits for a non-empty
                // value before the two summaries are compared.
                run.Ui.WaitFor(() => !string.IsNullOrEmpty(Summary(run, statistics, "Minimum")), "the summary");
                // today is the only day with calls: its shortest call is both the least and the greatest daily minimum
                Assert.Equal(Summary(run, statistics, "Minimum"), Summary(run, statistics, "Maximum"));
            }
        }

        [Fact]
        public void KeepsTheNameOfAStatisticsColumnChangedInTheDefinition()
        {
            using (var run = Started(1))
            {
                // The column is named "calls" in the definition. The test checks that opening the
                // column editor and confirming it without changes keeps that name.
                var statistics = RunStatistics(run, 1, new StatisticsDefinition.Column { Name = "calls", Operation = StatisticsDefinition.Operation.Count });
                run.Ui.WaitFor(() => Summary(run, statistics, "Sum") == "1", "one call counted");
                // The edit button of the statistics window and the one of the definition window
                // are both posted, because each opens a modal dialog.
                run.Ui.Post(() => CallBrowserRun.Get<ToolStripItem>(statistics, "buttonEdit").PerformClick());
                var definition = run.Ui.WaitForForm<StatisticsDefinitionForm>();
                var columns = run.Ui.Invoke(() => CallBrowserRun.Get<ListView>(definition, "listViewColumns"));
                run.Ui.Invoke(() => columns.Items[0].Selected = true);
                run.Ui.Post(() => CallBrowserRun.Get<Button>(definition, "buttonEdit").PerformClick());
                run.Ui.Click<StatisticsColumnEditForm>("buttonOk");

                // Checking visibility, not only open forms, waits until the column editor is
                // really gone before its list entry is read.
                run.Ui.WaitFor(() => !run.Ui.Invoke(() => Application.OpenForms.OfType<StatisticsColumnEditForm>().Any(f => f.Visible)), "the column dialog to close");
                Assert.Equal("calls", run.Ui.Invoke(() => columns.Items[0].Text));
            }
        }

        [Fact]
        public void ChangesThePasswordOnTheServerAndLogsInWithTheNewOne()
        {
            using (var run = Started(1))
            {
                run.Click("menuSettingsDefinePassword");
                // The old password comes from the fixture, and the new one is typed twice. The
                // MessageSheet that follows confirms the change.
                run.Ui.Click<ChangePasswordForm>("buttonOk", f =>
                {
                    CallBrowserRun.Get<TextBox>(f, "textBoxOld").Text = RecordingServerFixture.AdminPassword;
                    CallBrowserRun.Get<TextBox>(f, "textBoxNew1").Text = "new-secret";
                    CallBrowserRun.Get<TextBox>(f, "textBoxNew2").Text = "new-secret";
                });
                run.Ui.Answer<MessageSheet>(DialogResult.OK);
                var first = run.Form.CurrentSession;

                // The remembered old password is forgotten; the log-in dialog asks for the new one.
                run.LogInThroughTheDialog(host: true, autoLogin: false, password: "new-secret");
                run.Ui.WaitFor(() => run.Form.CurrentSession != null && run.Form.CurrentSession != first && run.Form.CurrentSession.Timer.Enabled, "the log-in with the new password");
                // The credential stored for admin on this host is read back. It must be missing or
                // differ from the old fixture password, since the old one has to be forgotten once
                // it is changed.
                var stored = new AuthenticationManager(null, null).SuggestCredential(run.Server.Host, "admin", com.selraren.ServiceAPI.CredentialType.UserPass) as com.selraren.ServiceAPI.UserPassCredential;
                Assert.NotEqual(RecordingServerFixture.AdminPassword, stored == null ? null : com.selraren.ServiceAPI.SecureStringHelper.CreateString(stored.SecurePassword));
            }
        }

        [Fact]
        public void ChangesThePasswordAtLogInWhenTheServerPolicyRequiresIt()
        {
            using (var run = new CallBrowserRun())
            {
                run.AddCall(1, "100", "200");
                // The server's user state is flagged so that it asks for a password change at the
                // next log-in.
                run.Server.Server.State.Users[RecordingServerFixture.AdminUser].ChangePassword = true;
                run.StoreAdminCredential();
                run.Open(run.Server.Host, run.UserPort, "_", "admin");

                // Yes on the first MessageSheet agrees to change the password before the change
                // dialog opens.
                run.Ui.Answer<MessageSheet>(DialogResult.Yes);
                run.Ui.Click<ChangePasswordForm>("buttonOk", f =>
                {
                    CallBrowserRun.Get<TextBox>(f, "textBoxOld").Text = RecordingServerFixture.AdminPassword;
                    CallBrowserRun.Get<TextBox>(f, "textBoxNew1").Text = "new-secret";
                    CallBrowserRun.Get<TextBox>(f, "textBoxNew2").Text = "new-secret";
                });
                run.Ui.Answer<MessageSheet>(DialogResult.OK);
                // Clearing the flag on the server shows that the change reached it. The log-in
                // that follows with the new password must then list the call.
                Assert.False(run.Server.Server.State.Users[RecordingServerFixture.AdminUser].ChangePassword);

                run.LogInThroughTheDialog(host: true, autoLogin: false, password: "new-secret");
                run.WaitForLogin();
                run.Ui.WaitFor(() => run.Grid.RowCount == 1, "the call listed");
            }
        }
    }
}
