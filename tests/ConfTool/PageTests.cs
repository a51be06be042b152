// One test a ConfTool job, each against the recording-server stand-in: the page is built as
// NavigationForm builds it, loads what the stand-in holds, and what is changed and saved is read back
// from the stand-in.
using System;
using System.Linq;
using System.Windows.Forms;
using com.selraren;
using selraren.Tests.Shared;
using Xunit;

namespace selraren.Tests.ConfTool
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so no two of these pages are built
    /// or driven at the same time.
    /// </summary>
    [Collection("ConfTool")]
    public class PageTests
    {
        [Fact]
        public void LoggingPageLoadsAndSavesTheLogSettings()
        {
            // The whole test body is handed to ConfToolSession.Run as a delegate, and the session
            // is both created and disposed inside it.
            ConfToolSession.Run(() =>
            {
            // The using block disposes the session even when an assertion throws partway through.
            using (var s = new ConfToolSession())
            {
                s.Server.SetConfig("logLevelSyslog", "3");
                s.Server.SetConfig("maxSyslogSizeKB", "2048");
                var page = s.Page<LoggingConfigControl>();
                var syslogLevel = ConfToolSession.Field<ComboBox>(page, "comboBoxSyslogLevel");
                var syslogSize = ConfToolSession.Field<NumericUpDown>(page, "numericUpDownSyslogSize");
                // Assert.Equal compares here as object, so SelectedValue must be the boxed int 3;
                // a string "3" would not be equal.
                Assert.Equal(3, syslogLevel.SelectedValue);
                // The int 2048 converts to decimal for the comparison with NumericUpDown.Value.
                Assert.Equal(2048, syslogSize.Value);
                // Loading the stored values must not count as a change by the user.
                Assert.False(page.Modified);

                // Both values are changed through the controls' own properties, so the page sees
                // them as it would see edits by the user.
                syslogLevel.SelectedValue = 7;
                syslogSize.Value = 4096;
                Assert.True(page.Modified);
                page.Save();

                Assert.Equal("7", s.Server.GetConfig("logLevelSyslog"));
                Assert.Equal("4096", s.Server.GetConfig("maxSyslogSizeKB"));
                Assert.False(page.Modified);
            }
            });
        }

        /// <summary>
        /// One port is seeded, so the list shows exactly one item; the new port is then added by
        /// its name alone, and the stored list is read only after Apply.
        /// </summary>
        [Fact]
        public void ComPortPageAddsAPortToTheServersList()
        {
            ConfToolSession.Run(() =>
            {
            using (var s = new ConfToolSession())
            {
                // The seeded value holds a single entry, so the page's list must show one item.
                s.Server.SetConfig("ComPorts", "COM1:9600/8-N-1");
                var page = s.Page<ComPortConfigControl>();
                var list = ConfToolSession.Field<ListBox>(page, "listBoxComPorts");
                Assert.Single(list.Items);

                ConfToolSession.Field<TextBox>(page, "textBoxPortName").Text = "COM2";
                // Handlers are called by name through ConfToolSession.Call, with a null sender and
                // EventArgs.Empty, as a click on the button would call them.
                ConfToolSession.Call(page, "buttonAdd_Click", null, System.EventArgs.Empty);
                ConfToolSession.Call(page, "buttonApply_Click", null, System.EventArgs.Empty);

                // The old entry must stay first and the new one must follow after a comma;
                // whatever the page writes after "COM2:" is not checked.
                Assert.StartsWith("COM1:9600/8-N-1,COM2:", s.Server.GetConfig("ComPorts"));
            }
            });
        }

        /// <summary>
        /// The first seeded entry has a slash after its name, where the others have a colon; the
        /// test checks that adding a port leaves it unchanged and in front.
        /// </summary>
        [Fact]
        public void ComPortPageKeepsAUsbDeviceEntryWhenAPortIsAdded()
        {
            ConfToolSession.Run(() =>
            {
            using (var s = new ConfToolSession())
            {
                s.Server.SetConfig("ComPorts", "ATIUSBHOTKEY0/9600/8-N-1,COM1:9600/8-N-1");
                var page = s.Page<ComPortConfigControl>();

                ConfToolSession.Field<TextBox>(page, "textBoxPortName").Text = "COM2";
                ConfToolSession.Call(page, "buttonAdd_Click", null, System.EventArgs.Empty);
                ConfToolSession.Call(page, "buttonApply_Click", null, System.EventArgs.Empty);

                // The whole seeded text, both entries in their order, must come before the added
                // port.
                Assert.StartsWith("ATIUSBHOTKEY0/9600/8-N-1,COM1:9600/8-N-1,COM2:", s.Server.GetConfig("ComPorts"));
            }
            });
        }

        /// <summary>
        /// The dialog handler is registered before the add handler that shows UserSettingsForm is
        /// called, so it is in place when that form appears and can fill the form in.
        /// </summary>
        [Fact]
        public void UsersPageAddsAUserWhoCanLogIn()
        {
            ConfToolSession.Run(() =>
            {
            using (var s = new ConfToolSession())
            {
                var page = s.Page<UsersConfigControl>();
                ConfToolSession.OnDialog<UserSettingsForm>(form =>
                {
                    ConfToolSession.Field<TextBox>(form, "textBoxLoginName").Text = "bob";
                    ConfToolSession.Field<TextBox>(form, "textBoxFullName").Text = "Bob";
                    // Both password boxes get the same text, so the two entries agree when OK is
                    // clicked.
                    ConfToolSession.Field<TextBox>(form, "textBoxPassword1").Text = "pw-bob";
                    ConfToolSession.Field<TextBox>(form, "textBoxPassword2").Text = "pw-bob";
                    ConfToolSession.Field<Button>(form, "buttonOK").PerformClick();
                });
                ConfToolSession.Call(page, "buttonAdd_Click", null, System.EventArgs.Empty);

                Assert.True(s.Server.Server.State.CheckPassword("bob", "pw-bob"));
                Assert.Equal("Bob", s.Server.Server.State.Users["bob"].DisplayName);
                Assert.Contains("bob", s.Persistence.Users.Users);
            }
            });
        }

        /// <summary>
        /// The same pattern as the users page: a handler for GroupSettingsForm names the group and
        /// clicks OK, and then the add handler is called.
        /// </summary>
        [Fact]
        public void GroupsPageAddsAGroup()
        {
            ConfToolSession.Run(() =>
            {
            using (var s = new ConfToolSession())
            {
                var page = s.Page<GroupsConfigControl>();
                ConfToolSession.OnDialog<GroupSettingsForm>(form =>
                {
                    ConfToolSession.Field<TextBox>(form, "textBoxName").Text = "operators";
                    ConfToolSession.Field<Button>(form, "buttonOK").PerformClick();
                });
                ConfToolSession.Call(page, "buttonAdd_Click", null, System.EventArgs.Empty);

                // The group must appear both in the server state's group table and in the
                // persistence layer's group list.
                Assert.True(s.Server.Server.State.Groups.ContainsKey("operators"));
                Assert.Contains("operators", s.Persistence.Groups.Groups);
            }
            });
        }

        /// <summary>
        /// The host is read on load, then the host and port are changed and applied; the port is
        /// stored as the string "2525".
        /// </summary>
        [Fact]
        public void MailPageLoadsAndSavesTheSmtpServer()
        {
            ConfToolSession.Run(() =>
            {
            using (var s = new ConfToolSession())
            {
                s.Server.SetConfig("smtpHost", "mail.example");
                s.Server.SetConfig("smtpPort", "25");
                var page = s.Page<MailConfigControl>();
                var host = ConfToolSession.Field<TextBox>(page, "textBoxServer");
                Assert.Equal("mail.example", host.Text);

                host.Text = "127.0.0.1";
                // The int 2525 converts to decimal for NumericUpDown.Value.
                ConfToolSession.Field<NumericUpDown>(page, "numericUpDownPort").Value = 2525;
                ConfToolSession.Call(page, "buttonApply_Click", null, System.EventArgs.Empty);

                Assert.Equal("127.0.0.1", s.Server.GetConfig("smtpHost"));
                Assert.Equal("2525", s.Server.GetConfig("smtpPort"));
            }
            });
        }

        /// <summary>
        /// A one-mail SMTP server on loopback: takes the mail of one client and keeps its envelope
        /// and data.
        /// </summary>
        private sealed class SmtpListener : IDisposable
        {
            /// <summary>
            /// Port 0 lets the operating system choose a free port; Port reads the chosen one back
            /// from LocalEndpoint, which works only after Start has run in the constructor.
            /// </summary>
            private readonly System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            public int Port => ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            /// <summary>
            /// Every line the client sends is appended here under a lock on the builder itself,
            /// from the thread that runs the accept callback.
            /// </summary>
            public System.Text.StringBuilder Received { get; } = new System.Text.StringBuilder();

            /// <summary>
            /// Only one accept is begun, and Accepted never begins another, so exactly one client
            /// conversation is served.
            /// </summary>
            public SmtpListener()
            {
                listener.Start();
                listener.BeginAcceptTcpClient(Accepted, null);
            }

            /// <summary>
            /// The reply scheme: a 220 greeting; "354" for DATA; then every line until a lone "."
            /// is recorded, and the "." gets "250 queued"; QUIT gets "221 bye" and ends the
            /// conversation; any other command gets "250 ok". Traced: EHLO gets 250, MAIL FROM 250,
            /// RCPT TO 250, DATA 354, the body is recorded, "." gets 250, QUIT gets 221.
            /// </summary>
            private void Accepted(IAsyncResult result)
            {
                // Any exception, from a listener stopped before a client came or from a read that
                // timed out, ends the conversation without a reply.
                try
                {
                    // The writer flushes each reply right away and ends lines with CRLF, as SMTP
                    // requires; the using blocks dispose the writer, reader, stream and client in
                    // reverse order.
                    using (var client = listener.EndAcceptTcpClient(result))
                    using (var stream = client.GetStream())
                    using (var reader = new System.IO.StreamReader(stream))
                    using (var writer = new System.IO.StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" })
                    {
                        // After ten seconds without data, ReadLine throws instead of blocking
                        // forever, and the catch below ends the conversation.
                        client.ReceiveTimeout = 10000;
                        writer.WriteLine("220 localhost");
                        // While data is true, lines are message body: they are recorded but get no
                        // reply, even when they look like commands.
                        bool data = false;
                        string line;
                        // ReadLine returns null once the client closes its side, which ends the
                        // loop.
                        while ((line = reader.ReadLine()) != null)
                        {
                            lock (Received)
                            {
                                // Body lines, and the "." that ends the body, are recorded as well
                                // as commands.
                                Received.AppendLine(line);
                            }
                            if (data)
                            {
                                // Only a line that is exactly "." ends the body.
                                if (line == ".")
                                {
                                    data = false;
                                    writer.WriteLine("250 queued");
                                }
                            }
                            else if (line.StartsWith("DATA"))
                            {
                                data = true;
                                writer.WriteLine("354 go on");
                            }
                            else if (line.StartsWith("QUIT"))
                            {
                                // After the reply, break leaves the loop, and the using blocks
                                // close the connection.
                                writer.WriteLine("221 bye");
                                break;
                            }
                            else
                            {
                                writer.WriteLine("250 ok");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Stopping the listener while its accept is still pending makes EndAcceptTcpClient
            /// throw in Accepted, where the catch ends it.
            /// </summary>
            public void Dispose()
            {
                listener.Stop();
            }
        }

        /// <summary>
        /// Entry 1 of the mail list is chosen as the sender and entry 0 as the admin recipient, by
        /// their indexes; the envelope the listener records must show them in those roles.
        /// </summary>
        [Fact]
        public void TestMailGoesToTheSmtpServerOfThePage()
        {
            ConfToolSession.Run(() =>
            {
                // The listener is created first, so it is disposed last, after the session.
                using (var smtp = new SmtpListener())
                using (var s = new ConfToolSession())
                {
                    s.Server.SetConfig("emailList/0", "admin@example.org");
                    s.Server.SetConfig("emailList/1", "recorder@example.org");
                    s.Server.SetConfig("smtpAdminAddressIdx", "0");
                    s.Server.SetConfig("smtpFromIdx", "1");
                    var page = s.Page<MailConfigControl>();
                    // Host and port are typed into the page but not applied; the test mail must
                    // use what the page shows.
                    ConfToolSession.Field<TextBox>(page, "textBoxServer").Text = "127.0.0.1";
                    ConfToolSession.Field<NumericUpDown>(page, "numericUpDownPort").Value = smtp.Port;
                    // The status is captured inside the dialog handler, because the form is closed
                    // before the test goes on.
                    string status = null;
                    ConfToolSession.OnDialog<TestMailForm>(form =>
                    {
                        var pictureBoxStatus = ConfToolSession.Field<PictureBox>(form, "pictureBoxStatus");
                        // Messages are pumped until the status picture shows, for at most 20000
                        // ms, and only then is the label read.
                        ConfToolSession.Pump(() => pictureBoxStatus.Visible, 20000);
                        status = ConfToolSession.Field<Label>(form, "labelStatusMessage").Text;
                        form.Close();
                    });
                    // This click shows TestMailForm, and the handler registered above runs against
                    // it.
                    ConfToolSession.Call(page, "buttonTest_Click", null, EventArgs.Empty);

                    Assert.Equal("Test mail sent successfully", status);
                    var received = smtp.Received.ToString();
                    Assert.Contains("MAIL FROM:<recorder@example.org>", received);
                    Assert.Contains("RCPT TO:<admin@example.org>", received);
                }
            });
        }

        /// <summary>
        /// The dialogs nest: the page's select opens StorageManagerForm, its add opens
        /// QuotaSettingsForm, and that form's directory action opens RemoteBrowserForm. Each inner
        /// handler is registered inside the outer one, before the call that shows the inner form.
        /// </summary>
        [Fact]
        public void StorageLocationIsANewFolderMadeInTheRemoteFolderBrowserAndMadeTheDefault()
        {
            ConfToolSession.Run(() =>
            {
                using (var s = new ConfToolSession())
                {
                    var page = s.Page<StorageLocationConfigControl>();
                    // Before any change, the page shows "recordings" as the storage folder.
                    Assert.Equal("recordings", ConfToolSession.Field<TextBox>(page, "textBoxDir").Text);

                    ConfToolSession.OnDialog<StorageManagerForm>(manager =>
                    {
                        ConfToolSession.OnDialog<QuotaSettingsForm>(quota =>
                        {
                            ConfToolSession.OnDialog<RemoteBrowserForm>(browser =>
                            {
                                // A new folder of the server, named in the tree's edit box.
                                var tree = ConfToolSession.Field<TreeView>(browser, "treeView");
                                // The root node is selected first, so the new folder is made under
                                // it.
                                tree.SelectedNode = tree.Nodes[0];
                                ConfToolSession.Field<Button>(browser, "buttonCreateFolder").PerformClick();
                                // The click starts a label edit; the tree's one visible TextBox is
                                // that edit box, and its text becomes the folder's name.
                                tree.Controls.OfType<TextBox>().Single(t => t.Visible).Text = "archive";
                                tree.SelectedNode.EndEdit(false);
                                Assert.True(System.IO.Directory.Exists(System.IO.Path.Combine(s.Server.DataDirectory, "archive")));
                                ConfToolSession.Field<Button>(browser, "buttonOK").PerformClick();
                            });
                            // Called after the browser handler is registered, so the browser is
                            // answered as it opens.
                            ConfToolSession.Call(quota, "splitButtonSetDirectory_SetLocalDirectory", null, EventArgs.Empty);
                            ConfToolSession.Field<Button>(quota, "buttonOK").PerformClick();
                        });
                        ConfToolSession.Call(manager, "buttonAdd_Click", null, EventArgs.Empty);
                        var locations = ConfToolSession.Field<ListView>(manager, "listView");
                        // The manager lists the location that was there before and the new one;
                        // the new one, at index 1, is selected.
                        Assert.Equal(2, locations.Items.Count);
                        locations.Items[1].Selected = true;
                        ConfToolSession.Field<Button>(manager, "buttonSelect").PerformClick();
                    });
                    // The answerer is in place only while the page's select handler runs, and it
                    // answers with No.
                    using (new ConfToolSession.SheetAnswerer(DialogResult.No))
                    {
                        ConfToolSession.Call(page, "buttonSelect_Click", null, EventArgs.Empty);
                    }

                    // DirIdx "1" matches the index of the selected location; the stored entry
                    // starts with the folder path and a "|", and the fields after it are not
                    // checked.
                    Assert.Equal("1", s.Server.GetConfig("DirIdx"));
                    Assert.StartsWith(@"\archive|", s.Server.GetConfig("folderList/1"));
                }
            });
        }

        /// <summary>
        /// One prefix row is added in the dialog; the saved modifiers must summarise it as
        /// "'0049*'=&gt;'0*'", the two prefixes each with a trailing "*".
        /// </summary>
        [Fact]
        public void TapiPageSavesCallMatchingWithItsNumberPrefixModifiers()
        {
            ConfToolSession.Run(() =>
            {
                using (var s = new ConfToolSession())
                {
                    var page = s.Page<TapiConfigControl>();
                    ConfToolSession.Field<CheckBox>(page, "checkBoxEnabled").Checked = true;
                    ConfToolSession.Field<TextBox>(page, "textBoxOutboundDialPrefix").Text = "9";
                    ConfToolSession.OnDialog<PartyNumberPrefixListForm>(form =>
                    {
                        // The three cells are filled positionally as given; the third is left as
                        // true.
                        ConfToolSession.Field<DataGridView>(form, "dataGridView").Rows.Add("0049", "0", true);
                        // Setting DialogResult on a modal form closes it with OK, and the page
                        // then takes over the rows.
                        form.DialogResult = DialogResult.OK;
                    });
                    ConfToolSession.Call(page, "buttonLocalNumberPrefixModifiers_Click", null, EventArgs.Empty);
                    // Returning from the dialog with OK must mark the page as changed, before
                    // anything is applied.
                    Assert.True(page.Modified);
                    ConfToolSession.Call(page, "buttonApply_Click", null, EventArgs.Empty);

                    // The checked box is stored as "1", and the dial prefix is stored as typed.
                    Assert.Equal("1", s.Server.GetConfig("TapiEnabled"));
                    Assert.Equal("9", s.Server.GetConfig("TapiOutboundDialPrefix"));
                    var modifiers = s.Persistence.TapiSettings.LocalNumberPrefixModifiers;
                    Assert.Equal("'0049*'=>'0*'", modifiers.Summary);
                }
            });
        }

        /// <summary>
        /// The form's public properties are set directly rather than through its controls, and then
        /// Apply is clicked. Adding must show no sheet, list one set, and, after Apply, store it as
        /// "collector/000".
        /// </summary>
        [Fact]
        public void CollectorTransferSetIsAddedAfterLoggingInToTheSourceAndExchangingKeys()
        {
            ConfToolSession.Run(() =>
            {
                using (var s = new ConfToolSession())
                {
                    var page = s.Page<CollectorConfigControl>();
                    ConfToolSession.OnDialog<CollectorSettingsForm>(form =>
                    {
                        form.SourceHostname = s.Server.Host;
                        form.SourceHostPort = s.Server.Port + 1;
                        form.SourceDatabase = "recordings";
                        form.SourceUser = selraren.Tests.RecordingServer.RecordingServerFixture.AdminUser;
                        // The password goes in as a SecureString built from the fixture's plain
                        // admin password.
                        form.SourceSecurePassword = com.selraren.ServiceAPI.SecureStringHelper.CreateSecureString(selraren.Tests.RecordingServer.RecordingServerFixture.AdminPassword);
                        form.DestinationDatabaseIdx = 0;
                        form.CopyRecordings = false;
                        ConfToolSession.Field<Button>(form, "buttonApply").PerformClick();
                    });
                    using (var sheets = new ConfToolSession.SheetAnswerer(DialogResult.OK))
                    {
                        ConfToolSession.Call(page, "buttonAdd_Click", null, EventArgs.Empty);
                        // Texts collects what sheets showed while the add handler ran; being empty
                        // means the add went through without any.
                        Assert.Empty(sheets.Texts);
                    }
                    var sets = ConfToolSession.Field<ListView>(page, "listViewTransferSets");
                    Assert.Single(sets.Items);
                    ConfToolSession.Call(page, "buttonApply_Click", null, EventArgs.Empty);

                    // The stored string is parsed back with index 0, the index that matches the
                    // key "collector/000".
                    var stored = new CollectorTransferSetModel(s.Server.GetConfig("collector/000"), 0);
                    Assert.Equal(s.Server.Host, stored.SourceHostname);
                    Assert.Equal("recordings", stored.SourceDatabase);
                    Assert.False(stored.CopyRecordings);
                    // The collector logs in to the source with the destination's system key.
                    Assert.Single(s.Server.Server.State.Users["###collector"].PublicKeys);
                }
            });
        }

        /// <summary>
        /// Choosing key generation and pressing Next opens the key form; the new key's DNS names
        /// are prefilled from the server's certificate.
        /// </summary>
        [Fact]
        public void SslPageGeneratesAKeyWhoseSigningRequestTheServerHandsOut()
        {
            ConfToolSession.Run(() =>
            {
                using (var s = new ConfToolSession())
                {
                    var page = s.Page<SslCertificateManagementControl>();
                    ConfToolSession.Field<RadioButton>(page, "radioButtonGenerateKey").Checked = true;
                    ConfToolSession.Field<Button>(page, "buttonOperationNext").PerformClick();
                    // The names of the server's certificate are offered for the new key.
                    Assert.Contains("localhost", ConfToolSession.Field<TextBox>(page, "textBoxDNSNames").Lines);
                    ConfToolSession.Field<TextBox>(page, "textBoxCommonName").Text = "recorder.example";
                    using (var sheets = new ConfToolSession.SheetAnswerer(DialogResult.Yes))
                    {
                        ConfToolSession.Call(page, "buttonGenerateKey_Click", null, EventArgs.Empty);
                        // Exactly one sheet appears while the key is generated, and it is answered
                        // Yes.
                        Assert.Single(sheets.Texts);
                    }
                    // The signing request is read from the persistence layer, and it must begin
                    // with the PEM request header.
                    Assert.StartsWith("-----BEGIN CERTIFICATE REQUEST-----", s.Persistence.GetSslCertificateSigningRequest());
                    // The download panel becomes visible once a request exists.
                    Assert.True(ConfToolSession.Field<TableLayoutPanel>(page, "tableLayoutPanelDownloadCsr").Visible);
                }
            });
        }

        [Fact]
        public void InformationPageShowsTheServerAndNoUpdateWhenTheUpdateServiceCannotBeReached()
        {
            ConfToolSession.Run(() =>
            {
                // What ConfTool shows as a crash: an exception that no one handles.
                Exception crash = null;
                // Only the first unhandled exception is kept; later ones do not replace it.
                UnhandledExceptionEventHandler crashed = (sender, e) => crash = crash ?? (Exception)e.ExceptionObject;
                // The handler is removed in finally, so exceptions from later tests never reach
                // it.
                AppDomain.CurrentDomain.UnhandledException += crashed;
                try
                {
                    using (var s = new ConfToolSession())
                    {
                        var page = s.Page<InformationConfigControl>();
                        Assert.Equal(com.selraren.RecordingServerStandIn.RecordingServer.Version, ConfToolSession.Field<Label>(page, "labelServerVersionValue").Text);
                        // The update checks of the program and of the server find no update service
                        // (none is set up for the tests) while the page is shown.
                        ConfToolSession.Pump(() => crash != null, 3000);
                        // The pump above ends early on a crash, or after 3000 ms; no crash may
                        // have been seen.
                        Assert.Null(crash);
                        // With no update service, neither update link may appear.
                        Assert.False(ConfToolSession.Field<LinkLabel>(page, "linkLabelNewClientVersion").Visible);
                        Assert.False(ConfToolSession.Field<LinkLabel>(page, "linkLabelNewServerVersion").Visible);
                    }
                }
                finally
                {
                    AppDomain.CurrentDomain.UnhandledException -= crashed;
                }
            });
        }

        /// <summary>
        /// The page lists 9 distinct language names, English among them, and choosing "Deutsch"
        /// must take effect at once, with no Apply.
        /// </summary>
        [Fact]
        public void LanguagePageNamesEachLanguageInItselfAndSwitchesToTheChosenOne()
        {
            ConfToolSession.Run(() =>
            {
                // The language read here is passed back to SetLanguage and stored in the finally
                // block, so tests that run later start with it.
                var before = L.GetLanguage();
                try
                {
                    using (var s = new ConfToolSession())
                    {
                        var page = s.Page<LanguageConfigControl>();
                        var languages = ConfToolSession.Field<ComboBox>(page, "comboBoxLanguage");
                        var names = languages.Items.Cast<string>().ToList();
                        // Distinct counts each name once, so 9 means there are 9 different names.
                        Assert.Equal(9, names.Distinct().Count());
                        Assert.Contains("English", names);

                        languages.SelectedItem = "Deutsch";
                        // The check runs right after the selection, so the switch has to happen
                        // without any Apply.
                        Assert.Equal(Lang.German, L.GetLanguage());
                    }
                }
                finally
                {
                    L.SetLanguage(before);
                    L.StoreLanguage();
                }
            });
        }

        /// <summary>
        /// Host and database go in through the form's controls, and the destination comes from
        /// StorageManagerForm; the stored set must name this machine, and one key must be
        /// registered for ###collector.
        /// </summary>
        [Fact]
        public void ArchivingSetOfThisServerIsAddedUnderTheMachineNameAndItsKeyRegistered()
        {
            ConfToolSession.Run(() =>
            {
                using (var s = new ConfToolSession())
                {
                    var page = s.Page<ArchivingConfigControl>();
                    ConfToolSession.OnDialog<CollectorSettingsForm>(form =>
                    {
                        // This server is named as the collector on another machine would reach it.
                        Assert.Equal(Environment.MachineName, ConfToolSession.Field<TextBox>(form, "textBoxHostname").Text);
                        ConfToolSession.Field<TextBox>(form, "textBoxDatabase").Text = "recordings";
                        // Registered before buttonDestination is clicked, so the manager is
                        // answered when that click shows it; its first location is chosen.
                        ConfToolSession.OnDialog<StorageManagerForm>(manager =>
                        {
                            ConfToolSession.Field<ListView>(manager, "listView").Items[0].Selected = true;
                            ConfToolSession.Field<Button>(manager, "buttonSelect").PerformClick();
                        });
                        ConfToolSession.Field<Button>(form, "buttonDestination").PerformClick();
                        var apply = ConfToolSession.Field<Button>(form, "buttonApply");
                        // The dialog (a sheet on the page's window) shows its buttons: under Mono its
                        // fixed size left them below its edge.
                        Assert.True(form.Parent.RectangleToScreen(form.Bounds).Contains(apply.RectangleToScreen(apply.ClientRectangle)), "Apply is outside the dialog");
                        apply.PerformClick();
                    });
                    using (var sheets = new ConfToolSession.SheetAnswerer(DialogResult.OK))
                    {
                        ConfToolSession.Call(page, "buttonAdd_Click", null, EventArgs.Empty);
                        // No sheet may appear while the set is added.
                        Assert.Empty(sheets.Texts);
                    }
                    ConfToolSession.Call(page, "buttonApply_Click", null, EventArgs.Empty);

                    var stored = new CollectorTransferSetModel(s.Server.GetConfig("collector/000"), 0);
                    Assert.Equal(Environment.MachineName, stored.SourceHostname);
                    Assert.Equal("recordings", stored.SourceDatabase);
                    Assert.Single(s.Server.Server.State.Users["###collector"].PublicKeys);
                }
            });
        }

        /// <summary>
        /// An empty entry sits between two addresses; the entry after the gap must still be listed,
        /// and after the first entry is removed it must keep its index 2.
        /// </summary>
        [Fact]
        public void MailAddressesAfterAnEmptyOneAreListedAndKept()
        {
            ConfToolSession.Run(() =>
            {
                using (var s = new ConfToolSession())
                {
                    s.Server.SetConfig("emailList/0", "admin@example.org");
                    s.Server.SetConfig("emailList/1", "");
                    s.Server.SetConfig("emailList/2", "sales@example.org");
                    var page = s.Page<MailConfigControl>();
                    // The listed names are copied inside the dialog handler, before anything is
                    // removed.
                    string[] listed = null;
                    ConfToolSession.OnDialog<EmailAddressManagerForm>(form =>
                    {
                        var list = Ui.Find<ListView>(form);
                        listed = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                        list.Items.Cast<ListViewItem>().First(i => i.Text == "admin@example.org").Selected = true;
                        // Messages are pumped after the selection, so the form has processed it
                        // before Remove is clicked.
                        ConfToolSession.Pump();
                        Ui.Find<Button>(form, b => b.Name == "buttonRemove").PerformClick();
                        Ui.Find<Button>(form, b => b.Name == "buttonClose").PerformClick();
                    });
                    // This click shows EmailAddressManagerForm, and the handler above runs against
                    // it.
                    Ui.Find<Button>(page, b => b.Name == "buttonBrowseAdminAddress").PerformClick();

                    Assert.Contains("sales@example.org", listed);
                    Assert.Null(s.Server.GetConfig("emailList/0"));
                    Assert.Equal("sales@example.org", s.Server.GetConfig("emailList/2"));
                }
            });
        }
    }
}
