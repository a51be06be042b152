// The devices page of ConfTool against the recording-server stand-in: status, start/stop (which
// enables a disabled port), dumps, removing; a new SIP device behind the licence; the demo device;
// the port editor and its sub-dialogs.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.selraren;
using selraren.Tests.Shared;
using Xunit;

namespace selraren.Tests.ConfTool
{
    /// <summary>
    /// The session helpers keep dialog state in static fields, so tests of this collection are not
    /// run in parallel with each other.
    /// </summary>
    [Collection("ConfTool")]
    public class DeviceTests
    {
        /// <summary>
        /// The list can still be empty just after Page returns. This pumps window messages until it
        /// holds an item, for at most Pump's default of 10 s, and fails the test otherwise.
        /// </summary>
        private static ListView DeviceList(DevicesConfigControl page)
        {
            var list = ConfToolSession.Field<ListView>(page, "listViewDevices");
            Assert.True(ConfToolSession.Pump(() => list.Items.Count > 0), "the device list was not filled");
            return list;
        }

        [Fact]
        public void DevicesPageStartsADisabledPortBlocksItAndTurnsTheDumpOn()
        {
            // Run executes the body on the UI thread and rethrows a dialog handler's failure ahead
            // of what the body threw.
            ConfToolSession.Run(() =>
            {
                using (var s = new ConfToolSession("4SM00001"))
                {
                    var page = s.Page<DevicesConfigControl>();
                    var list = DeviceList(page);
                    // One device with serial 4SM00001 is listed as four ports, A to D.
                    Assert.Equal(new[] { "4SM00001-A", "4SM00001-B", "4SM00001-C", "4SM00001-D" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                    // Item 1 is port B, which the Persistence calls below address as port 1.
                    list.Items[1].Selected = true;

                    // The port is disabled at the server after it is selected, so starting has to
                    // enable it again.
                    s.Persistence.DisablePort("4SM00001", 1);
                    using (var sheets = new ConfToolSession.SheetAnswerer(DialogResult.OK))
                    {
                        // Handlers are called by name through reflection with a null sender;
                        // Assert.Single shows that exactly one message sheet came up and was
                        // answered OK.
                        ConfToolSession.Call(page, "buttonStartStop_Click", null, EventArgs.Empty);
                        Assert.Single(sheets.Texts);
                    }
                    // Starting has enabled the port and lifted the device's block.
                    Assert.True(s.Persistence.IsPortEnabled("4SM00001", 1));
                    Assert.False(s.Persistence.IsDeviceBlocked("4SM00001"));

                    var startStop = ConfToolSession.Field<Button>(page, "buttonStartStop");
                    // The button text changes only after the new status is read, so it is waited
                    // for.
                    Assert.True(ConfToolSession.Pump(() => startStop.Text == "Stop"), "the running device offers no stop");
                    ConfToolSession.Call(page, "buttonStartStop_Click", null, EventArgs.Empty);
                    // Stopping blocks the device at the server.
                    Assert.True(s.Persistence.IsDeviceBlocked("4SM00001"));
                    Assert.True(ConfToolSession.Pump(() => startStop.Text == "Start"), "the stopped device offers no start");

                    // The USB dump item switches dump-file creation on for the device.
                    ConfToolSession.Call(page, "toolStripMenuItemUsbDump_Click", null, EventArgs.Empty);
                    Assert.True(s.Persistence.IsCreatingDumpFile("4SM00001"));
                }
            });
        }

        [Fact]
        public void RemovingADeviceDeletesItAtTheServer()
        {
            ConfToolSession.Run(() =>
            {
                // After the E1M00002 device is removed, only the four ports of 4SM00001 should
                // remain listed.
                using (var s = new ConfToolSession("4SM00001", "E1M00002"))
                {
                    var page = s.Page<DevicesConfigControl>();
                    var list = DeviceList(page);
                    list.Items.Cast<ListViewItem>().First(i => i.Text == "E1M00002-A").Selected = true;
                    // Yes answers the confirmation sheet the removal asks.
                    using (new ConfToolSession.SheetAnswerer(DialogResult.Yes))
                    {
                        ConfToolSession.Call(page, "buttonRemove_Click", null, EventArgs.Empty);
                    }
                    // The device is checked at the server first, then the refreshed list.
                    Assert.DoesNotContain(s.Persistence.DevicesStatus.Devices, d => d.Serial == "E1M00002");
                    Assert.True(ConfToolSession.Pump(() => list.Items.Count == 4), "the removed device is still listed");
                }
            });
        }

        [Fact]
        public void NewSipDeviceIsRefusedWithoutALicense()
        {
            ConfToolSession.Run(() =>
            {
                using (var s = new ConfToolSession("4SM00001"))
                {
                    var page = s.Page<DevicesConfigControl>();
                    DeviceList(page);
                    // Set in the handler, which runs from a timer tick while the wizard is modal,
                    // and checked after the wizard has closed.
                    bool wizardShown = false;
                    // The handler is registered before the call that opens the wizard, because
                    // that call returns only after the wizard closes.
                    ConfToolSession.OnDialog<LicenseWizardForm>(wizard =>
                    {
                        wizardShown = true;
                        var next = ConfToolSession.Field<Button>(wizard, "buttonNext");
                        // Choosing another way changes the steps, not the wizard's size.
                        var size = wizard.Size;
                        ConfToolSession.Field<RadioButton>(wizard, "radioButtonLicenseFile").Checked = true;
                        // A condition that is never true makes Pump handle messages for the full
                        // 300 ms, so the layout can change if it is going to.
                        ConfToolSession.Pump(() => false, 300);
                        ConfToolSession.Field<RadioButton>(wizard, "radioButtonOnlineActivation").Checked = true;
                        ConfToolSession.Pump(() => false, 300);
                        Assert.Equal(size, wizard.Size);
                        // The first Next goes on with online activation, the choice made last.
                        next.PerformClick();
                        ConfToolSession.Field<MaskedTextBox>(wizard, "maskedTextBoxActivationKey").Text = "ABCDE12345ABCDE12345ABCDE";
                        next.PerformClick();
                        var interfaces = ConfToolSession.Field<ListView>(wizard, "listViewInterfaces");
                        Assert.NotEmpty(interfaces.Items);
                        // The first interface whose second column holds text is checked.
                        interfaces.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text.Length > 0).Checked = true;
                        using (var sheets = new ConfToolSession.SheetAnswerer(DialogResult.OK))
                        {
                            next.PerformClick();
                            Assert.NotEmpty(sheets.Texts);
                        }
                        // The licence was refused: the wizard stays before the check page.
                        Assert.False(ConfToolSession.Field<Button>(wizard, "buttonFinish").Visible);
                        // Cancel closes the wizard, so the create call can return.
                        ConfToolSession.Field<Button>(wizard, "buttonCancel").PerformClick();
                    });
                    ConfToolSession.Call(page, "splitButtonCreate_CreateSIPDevice", null, EventArgs.Empty);

                    Assert.True(wizardShown);
                    // No device of any SIP serial exists after the refusal.
                    Assert.DoesNotContain(s.Persistence.DevicesStatus.Devices, d => Interface.IsSIPDevice(d.Serial));
                }
            });
        }

        [Fact]
        public void DemoDeviceIsCreatedFromAnEmulationFile()
        {
            ConfToolSession.Run(() =>
            {
                using (var s = new ConfToolSession("4SM00001"))
                {
                    var page = s.Page<DevicesConfigControl>();
                    DeviceList(page);
                    // An empty dump file in the server's data directory is enough for the browser
                    // to offer it.
                    var file = Path.Combine(s.Server.DataDirectory, "recordings", "dbg", "E1M12345.dmp");
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    File.WriteAllText(file, "");
                    // The browser's handler is registered inside the form's handler, just before
                    // the call that opens the browser.
                    ConfToolSession.OnDialog<CreateDemoDeviceForm>(form =>
                    {
                        ConfToolSession.OnDialog<RemoteBrowserForm>(browser =>
                        {
                            // The remote path of the file, as the browser's tree gives it.
                            typeof(RemoteBrowserForm).GetProperty("SelectedItem").SetValue(browser, @"\recordings\dbg\E1M12345.dmp");
                            // OK with the path set makes the browser return it as the selected
                            // emulation file.
                            browser.DialogResult = DialogResult.OK;
                        });
                        ConfToolSession.Call(form, "buttonSelectEmulationFile_Click", null, EventArgs.Empty);
                        // The form derives the serial from the chosen file: E1M12345.dmp gives
                        // E1F12345.
                        Assert.Equal("E1F12345", ConfToolSession.Field<TextBox>(form, "textBoxSerial").Text);
                        ConfToolSession.Field<Button>(form, "buttonCreate").PerformClick();
                    });
                    ConfToolSession.Call(page, "splitButtonCreate_CreateDemoDevice", null, EventArgs.Empty);

                    Assert.Contains(s.Persistence.DevicesStatus.Devices, d => d.Serial == "E1F12345");
                    // The new device keeps the remote path as its data source.
                    Assert.Equal(@"\recordings\dbg\E1M12345.dmp", s.Persistence.GetDataSource("E1F12345"));
                }
            });
        }

        [Fact]
        public void PortEditorSavesNameRuleAndLocationPrefixes()
        {
            ConfToolSession.Run(() =>
            {
                using (var s = new ConfToolSession("4SM00001"))
                {
                    var page = s.Page<DevicesConfigControl>();
                    var list = DeviceList(page);
                    // Item 2 is port C, which is stored under the port2 keys.
                    list.Items[2].Selected = true;
                    ConfToolSession.Call(page, "buttonEdit_Click", null, EventArgs.Empty);
                    // buttonEdit_Click returns with the editor still open, and exactly one editor
                    // form may be open.
                    var editor = Application.OpenForms.OfType<ConfigDeviceForm>().Single();
                    Assert.Equal("4SM00001-C", editor.DeviceName);

                    ConfToolSession.Field<TextBox>(editor, "textBoxName").Text = "Sales";
                    // The rule dialog is confirmed unchanged, which adds one rule.
                    ConfToolSession.OnDialog<PrefilterRuleForm>(rule => ConfToolSession.Field<Button>(rule, "buttonOK").PerformClick());
                    ConfToolSession.Call(editor, "buttonNew_Click", null, EventArgs.Empty);
                    Assert.Single(editor.Rules);
                    // Only the international prefix is set before Apply.
                    ConfToolSession.OnDialog<Dss1LocationSettingsForm>(dss1 =>
                    {
                        var boxes = ConfToolSession.Field<TextBox>(dss1, "textBoxInternationalPrefix");
                        boxes.Text = "00";
                        ConfToolSession.Field<Button>(dss1, "buttonApply").PerformClick();
                    });
                    ConfToolSession.Call(editor, "buttonDss1Location_Click", null, EventArgs.Empty);
                    // OK saves the port and hides the editor.
                    ConfToolSession.Field<Button>(editor, "buttonOK").PerformClick();

                    Assert.False(editor.Visible);
                    Assert.Equal("Sales", s.Server.GetConfig("4SM00001/port2/Name"));
                    // The first rule is stored as rule00, and its value starts with "Rule 0,".
                    Assert.StartsWith("Rule 0,", s.Server.GetConfig("4SM00001/port2/rule00"));
                    Assert.Equal("00", s.Server.GetConfig("4SM00001/port2/internationalPrefix"));
                }
            });
        }

        [Fact]
        public void LineOptionsShowTheVoltageOfTheAnalogueLine()
        {
            ConfToolSession.Run(() =>
            {
                using (var s = new ConfToolSession("A2M00002"))
                {
                    var page = s.Page<DevicesConfigControl>();
                    var list = DeviceList(page);
                    list.Items.Cast<ListViewItem>().First(i => i.Text == "A2M00002-B").Selected = true;
                    ConfToolSession.Call(page, "buttonEdit_Click", null, EventArgs.Empty);
                    var editor = Application.OpenForms.OfType<ConfigDeviceForm>().Single();
                    string connected = null, disconnected = null;
                    ConfToolSession.OnDialog<PhoneLineSettingsForm>(form =>
                    {
                        var voltage = ConfToolSession.Field<TextBox>(form, "textBoxVoltage");
                        // The dialog fills the voltage after it opens, so the first value is
                        // waited for.
                        ConfToolSession.Pump(() => voltage.Text.Length > 0);
                        connected = voltage.Text;
                        s.Server.SetL1State("A2M00002", 1, false);
                        ConfToolSession.Pump(() => voltage.Text != connected);
                        disconnected = voltage.Text;
                        ConfToolSession.Field<Button>(form, "buttonCancel").PerformClick();
                    });
                    ConfToolSession.Call(editor, "buttonPhoneLine_Click", null, EventArgs.Empty);
                    ConfToolSession.Field<Button>(editor, "buttonCancel").PerformClick();

                    Assert.Equal("48V", connected);
                    Assert.Equal("0V", disconnected);
                }
            });
        }

        [Fact]
        public void VoiceActivationKeepsAStoredLevelThatNoListedLevelMatches()
        {
            ConfToolSession.Run(() =>
            {
                using (var s = new ConfToolSession("A2M00002"))
                {
                    // The stored level 10 and delay 5 are read when the port editor opens.
                    s.Server.SetConfig("A2M00002/port1/A2VoxLevel", "10");
                    s.Server.SetConfig("A2M00002/port1/A2VoxDelay", "5");
                    var page = s.Page<DevicesConfigControl>();
                    var list = DeviceList(page);
                    list.Items.Cast<ListViewItem>().First(i => i.Text == "A2M00002-B").Selected = true;
                    // Ui.Find locates the button by name and clicks it as a user would, instead of
                    // calling its handler.
                    Ui.Find<Button>(page, b => b.Name == "buttonEdit").PerformClick();
                    var editor = Application.OpenForms.OfType<ConfigDeviceForm>().Single();
                    ConfToolSession.OnDialog<VoxModeSettingsForm>(form => Ui.Find<Button>(form, b => b.Name == "buttonApply").PerformClick());
                    Ui.Find<Button>(editor, b => b.Name == "buttonVoxMode").PerformClick();
                    Ui.Find<Button>(editor, b => b.Name == "buttonOK").PerformClick();

                    Assert.False(editor.Visible);
                    // Applying the dialog unchanged keeps the stored level rather than replacing
                    // it with a listed one.
                    Assert.Equal("10", s.Server.GetConfig("A2M00002/port1/A2VoxLevel"));
                }
            });
        }

        [Fact]
        public void TimeslotMapIsKeptWhenTheTimeslotDialogIsAppliedUnchanged()
        {
            ConfToolSession.Run(() =>
            {
                using (var s = new ConfToolSession("E1M00002"))
                {
                    // Every slot unassigned (the last digit of its number), but bits 7:6 of slot 1.
                    var map = string.Concat(Enumerable.Range(0, 32).Select(slot => new string((slot % 10).ToString()[0], 4)));
                    // 32 slots of 4 characters make 128: slot 0 is "0000", slot 1 "1111", slot 12
                    // "2222". Characters 4 to 7, slot 1, become "A111".
                    map = map.Substring(0, 4) + "A111" + map.Substring(8);
                    s.Server.SetConfig("E1M00002/port0/tsMap", map);
                    // isT1 "0" treats the port as E1.
                    s.Server.SetConfig("E1M00002/port0/isT1", "0");
                    var page = s.Page<DevicesConfigControl>();
                    var list = DeviceList(page);
                    list.Items.Cast<ListViewItem>().First(i => i.Text == "E1M00002-A").Selected = true;
                    Ui.Find<Button>(page, b => b.Name == "buttonEdit").PerformClick();
                    var editor = Application.OpenForms.OfType<ConfigDeviceForm>().Single();
                    string shown = null;
                    ConfToolSession.OnDialog<TimeslotsForm>(form =>
                    {
                        // The first entry of the dialog's list is read before Apply.
                        shown = Ui.Find<ListBox>(form).Items[0].ToString();
                        Ui.Find<Button>(form, b => b.Name == "buttonApply").PerformClick();
                    });
                    Ui.Find<Button>(editor, b => b.Name == "buttonTimeslots").PerformClick();
                    Ui.Find<Button>(editor, b => b.Name == "buttonOK").PerformClick();

                    // Slot 1's assignment is shown as bits 7:6.
                    Assert.StartsWith("TS01-7:6 ", shown);
                    // Applying unchanged writes back the exact map string.
                    Assert.Equal(map, s.Server.GetConfig("E1M00002/port0/tsMap"));
                }
            });
        }

        [Fact]
        public void DevicesRemovedOneAfterTheOtherWhileTheListIsReadAreAllGone()
        {
            ConfToolSession.Run(() =>
            {
                // Sixteen serials, 4SM00010 to 4SM00025.
                var serials = Enumerable.Range(10, 16).Select(i => "4SM000" + i).ToArray();
                using (var s = new ConfToolSession(serials))
                {
                    var page = s.Page<DevicesConfigControl>();
                    var list = DeviceList(page);
                    var remove = Ui.Find<Button>(page, b => b.Name == "buttonRemove");
                    using (new ConfToolSession.SheetAnswerer(DialogResult.Yes))
                    {
                        foreach (var serial in serials)
                        {
                            // Each removal asks for a fresh read of the list at once, while the
                            // read the one before asked for is still running.
                            var item = list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text.StartsWith(serial));
                            // Only a device shown in the list can be selected and removed.
                            if (item != null)
                            {
                                item.Selected = true;
                                remove.PerformClick();
                            }
                            // 30 ms between removals keeps the list reads each removal asks for
                            // overlapping.
                            ConfToolSession.Pump(() => false, 30);
                        }
                    }
                    // Every device is gone at the server, and then from the list once the last
                    // read has finished.
                    Assert.Empty(s.Persistence.DevicesStatus.Devices);
                    Assert.True(ConfToolSession.Pump(() => list.Items.Count == 0), "removed devices are still listed");
                }
            });
        }
    }
}
