/*
 * Drives the network configuration tool through its main window in xUnit tests. Each test starts
 * the app with NetConfigToolApp.Run and clicks buttons or sets view properties as a user would.
 * Answers for the dialogs a click will open are queued before that click. Results are checked in
 * three places: the tree of config items, the dialog names recorded in app.Dialogs, and the stored
 * device state in app.Device and the hosts file. Tests needing a recording service start one
 * around the app run, and the ConfTool test reads Linux /proc to find and kill what it launched.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using com.selraren.NetConfigTool;
using com.selraren.NetConfigTool.UI.View.WinForms;
using selraren.Tests.RecordingServer;
using Xunit;

namespace selraren.Tests.NetConfigTool
{
    /// <summary>
    /// The tool's jobs from its main window, on the device the sysConfigTool stand-in offers
    /// (REC-0001 at 127.0.0.1, password "admin").
    /// </summary>
    [Collection("NetConfigTool")]
    public class NetConfigToolTests
    {
        private static string Table(XElement device, string name, string item)
        {
            XElement table = device.Descendants("TABLE").First(t => (string)t.Attribute("name") == name);
            XElement element = table.Elements().FirstOrDefault(e => (string)e.Attribute("name") == item);
            return element == null ? null : element.Value;
        }

        [Fact]
        public void ScanShowsTheServerWithItsNetworkVolumesAndSystemItems()
        {
            NetConfigToolApp.Run(app =>
            {
                // Waits until three items hang directly under a host, so the host and all its
                // pages exist before the asserts below read them.
                app.WaitFor(() => app.TreeItems.Count(i => i.ParentItem != null && i.ParentItem.ItemType == ConfigItemType.Host) == 3);

                IConfigItem host = app.TreeItems.Single(i => i.ItemType == ConfigItemType.Host);
                Assert.Equal("REC-0001", host.PropertiesText);
                Assert.Equal(ConfigItemOperationState.Operational, host.OperationState);
                // OrderBy on the enum sorts by its underlying values, so the expected array is in
                // the enum's declaration order, not in the tree's display order.
                Assert.Equal(new[] { ConfigItemType.NetworkSettings, ConfigItemType.Volumes, ConfigItemType.System },
                    host.SubItems.Select(i => i.ItemType).OrderBy(t => t).ToArray());
            });
        }

        [Fact]
        public void HostsAreAddedToAndRemovedFromTheManualListAndItsFile()
        {
            NetConfigToolApp.Run(app =>
            {
                // Clicking Add opens an in-place TextBox on the device tree; Single fails if none
                // or more than one is open.
                app.Tree.ButtonAdd.PerformClick();
                TextBox edit = app.MainView.DeviceTree.Controls.OfType<TextBox>().Single();
                edit.Text = "127.0.0.5";
                // Enter in the edit box accepts the new host.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(edit, new object[] { new KeyEventArgs(Keys.Enter) });

                IConfigItem host = null;
                // The assignment inside the condition keeps the found item for the selection and
                // removal below.
                app.WaitFor(() => (host = app.TreeItems.FirstOrDefault(i => i.Name == "127.0.0.5")) != null);
                // The hosts file keeps insertion order: the "localhost" the run starts with, then
                // the added host.
                Assert.Equal(new[] { "localhost", "127.0.0.5" }, XDocument.Load(NetConfigToolApp.HostsFile).Root.Elements("host").Select(h => (string)h.Attribute("name")));

                app.MainView.DeviceTree.SelectedTreeItem = host;
                // PerformClick does nothing on a disabled button, so the click waits until
                // selecting the host has enabled Remove.
                app.WaitFor(() => app.Tree.ButtonRemove.Enabled);
                app.Tree.ButtonRemove.PerformClick();
                app.WaitFor(() => !app.TreeItems.Any(i => i.Name == "127.0.0.5"));
                Assert.Equal(new[] { "localhost" }, XDocument.Load(NetConfigToolApp.HostsFile).Root.Elements("host").Select(h => (string)h.Attribute("name")));
            }, new[] { "localhost" }, false);
        }

        [Fact]
        public void LockedRecordingServiceIsUnlockedByLoggingIn()
        {
            // The recording server stays up for the whole app run and is disposed after it.
            using (var server = NetConfigToolApp.StartRecordingServer())
            {
                NetConfigToolApp.Run(app =>
                {
                    // Selecting the recording service item opens its page; the service reports
                    // Locked until a login succeeds.
                    RecsConfigView page = app.Select<RecsConfigView>(i => i.ItemType == ConfigItemType.RecordingService);
                    IConfigItem recs = app.TreeItems.Single(i => i.ItemType == ConfigItemType.RecordingService);
                    Assert.Equal(ConfigItemOperationState.Locked, recs.OperationState);
                    Assert.True(page.UnlockVisible);

                    // a wrong password is told as such, and the dialog stays for the right one
                    string refusal = null;
                    // Queues both login attempts before the click: first the wrong password, whose
                    // error text goes to the callback, then the right one.
                    app.AnswerLoginAfterWrongPassword(RecordingServerFixture.AdminUser, "wrong", RecordingServerFixture.AdminPassword, error => refusal = error);
                    app.Click(page, "buttonUnlock");
                    Assert.Equal("Invalid user name or password.", refusal);
                    // Only one LoginForm is recorded, so the retry happened in the same dialog
                    // rather than in a newly opened one.
                    Assert.Equal(new[] { "LoginForm" }, app.Dialogs);
                    Assert.Equal(ConfigItemOperationState.Operational, recs.OperationState);
                    Assert.False(page.UnlockVisible);
                }, new[] { "localhost" }, false);
            }
        }

        [Fact]
        public void HostDiscoveryStartedAgainEndsWithOneStop()
        {
            NetConfigToolApp.Run(app =>
            {
                HostConfigItem host = null;
                // The assignment in the condition keeps the first HostConfigItem once the scan has
                // added it.
                app.WaitFor(() => (host = app.TreeItems.OfType<HostConfigItem>().FirstOrDefault()) != null);
                // Starting and then stopping discovery on the same host must leave no discovery
                // running, which the wait below checks.
                host.StartSubItemDiscovery();
                host.StopSubItemDiscovery();

                // No host is left to find the recording service once it comes up (hosts retry every 10 s).
                using (var server = NetConfigToolApp.StartRecordingServer())
                {
                    // 15 s is longer than the 10 s retry, so a discovery still running would have
                    // found the service; WaitUntil returning false means no sub item appeared in
                    // that time.
                    Assert.False(UiThread.WaitUntil(() =>
                    {
                        // Pumps the window message queue on each poll so work posted to the UI
                        // thread is handled while the test waits.
                        Application.DoEvents();
                        return host.SubItems.Count > 0;
                    }, 15000));
                }
            }, new[] { "localhost" }, false);
        }

        [Fact]
        public void RecordingServiceShowsItsDevicesAndPortsLive()
        {
            using (var server = NetConfigToolApp.StartRecordingServer())
            {
                NetConfigToolApp.Run(app =>
                {
                    RecsConfigView page = app.Select<RecsConfigView>(i => i.ItemType == ConfigItemType.RecordingService);
                    // The login answer is queued before the Unlock click that opens the dialog.
                    app.AnswerLogin(RecordingServerFixture.AdminUser, RecordingServerFixture.AdminPassword);
                    app.Click(page, "buttonUnlock");

                    IConfigItem port = null;
                    // The port named "B" appears only after the unlocked service has listed its
                    // devices.
                    app.WaitFor(() => (port = app.TreeItems.FirstOrDefault(i => i.ItemType == ConfigItemType.Port && i.Name == "B")) != null);
                    Assert.Equal("4SM00001", port.ParentItem.Name);
                    Assert.Equal(4, port.ParentItem.SubItems.Count);

                    // Index 1 here drives the port shown as "B": layer 1 up must turn it
                    // Operational and down must turn it Failure, both reaching the tree without
                    // another click.
                    server.SetL1State("4SM00001", 1, true);
                    app.WaitFor(() => port.OperationState == ConfigItemOperationState.Operational);
                    server.SetL1State("4SM00001", 1, false);
                    app.WaitFor(() => port.OperationState == ConfigItemOperationState.Failure);
                }, new[] { "localhost" }, false);
            }
        }

        /// <summary>
        /// Processes running the ConfTool beside these tests, with their command lines.
        /// </summary>
        private static Dictionary<int, string> ConfToolProcesses()
        {
            // Processes are matched by the full path beside the test binaries, so ConfTool copies
            // elsewhere are ignored.
            string confTool = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfTool.exe");
            Dictionary<int, string> processes = new Dictionary<int, string>();
            // Each numeric directory in /proc is a process id; other entries leave commandLine
            // null and are skipped.
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int pid;
                string commandLine = null;
                if (int.TryParse(Path.GetFileName(dir), out pid))
                {
                    // A process can exit between listing and reading, so an IOException just skips
                    // it.
                    try
                    {
                        // cmdline holds the arguments each ended by a NUL byte; replacing them
                        // with spaces gives one line ending in a space.
                        commandLine = File.ReadAllText(Path.Combine(dir, "cmdline")).Replace('\0', ' ');
                    }
                    catch (IOException)
                    {
                    }
                }
                if (commandLine != null && commandLine.Contains(confTool))
                {
                    processes[pid] = commandLine;
                }
            }
            return processes;
        }

        [Fact]
        public void ConfToolIsLaunchedForTheRecordingServiceOnce()
        {
            using (var server = NetConfigToolApp.StartRecordingServer())
            {
                NetConfigToolApp.Run(app =>
                {
                    RecsConfigView page = app.Select<RecsConfigView>(i => i.ItemType == ConfigItemType.RecordingService);
                    app.AnswerLogin(RecordingServerFixture.AdminUser, RecordingServerFixture.AdminPassword);
                    app.Click(page, "buttonUnlock");

                    Dictionary<int, string> started = null;
                    try
                    {
                        app.Click(page, "buttonLaunchConfigTool");
                        // Waits until the first click has started ConfTool, keeping the set that
                        // was found.
                        app.WaitFor(() => (started = ConfToolProcesses()).Count > 0);
                        // A second click finds the program running.
                        app.Click(page, "buttonLaunchConfigTool");
                        // One second gives a second launch, if the click made one, time to show up
                        // in /proc before counting.
                        Thread.Sleep(1000);
                        started = ConfToolProcesses();
                        Assert.Single(started);
                        // Expected arguments are host, port 20000 and user; the trailing space
                        // comes from the NUL ending the command line.
                        Assert.EndsWith("ConfTool.exe localhost 20000 " + RecordingServerFixture.AdminUser + " ", started.Values.Single());
                    }
                    finally
                    {
                        // Runs even when an assertion fails, so no launched ConfTool outlives the
                        // test.
                        foreach (int pid in ConfToolProcesses().Keys)
                        {
                            Process.GetProcessById(pid).Kill();
                        }
                    }
                }, new[] { "localhost" }, false);
            }
        }

        [Fact]
        public void LockAndUnlockByPasswordHoldForAllPagesOfTheDevice()
        {
            NetConfigToolApp.Run(app =>
            {
                SystemConfigView page = app.Select<SystemConfigView>(i => i.ItemType == ConfigItemType.System);
                Assert.True(page.Locked);

                // Three answers are queued in the order the dialogs open: the wrong password, OK
                // on its error, then the right password; the dialog list below confirms that
                // order.
                app.AnswerPassword("wrong");
                app.Answer(DialogResult.OK);
                app.AnswerPassword("admin");
                app.Click(page, "buttonUnlock");
                Assert.Equal(new[] { "PasswordForm", "Error", "PasswordForm" }, app.Dialogs);
                Assert.False(page.Locked);
                // The firmware version is checked only once the page is unlocked.
                Assert.Equal("4.2.0", page.ActiveFirmwareVersion);

                NetworkConfigView network = app.Select<NetworkConfigView>(i => i.ItemType == ConfigItemType.NetworkSettings);
                // The network page of the same device is already unlocked, and locking from it
                // locks the system page too, so the lock belongs to the device rather than to a
                // page.
                Assert.False(network.Locked);
                app.Click(network, "buttonLock");
                Assert.True(network.Locked);
                Assert.True(page.Locked);
            });
        }

        [Fact]
        public void NetworkPageLoadsAndAppliesInterfacesDnsAndNtpThenRediscoversTheDevice()
        {
            NetConfigToolApp.Run(app =>
            {
                NetworkConfigView page = app.Select<NetworkConfigView>(i => i.ItemType == ConfigItemType.NetworkSettings);
                app.AnswerPassword("admin");
                app.Click(page, "buttonUnlock");
                // Invalid stays true until the page has loaded its values from the device.
                app.WaitFor(() => !page.Invalid);
                Assert.Equal(NetworkInterfaceIpV4ConfigMode.Dhcp, page.Eth0IpV4Mode);
                Assert.Equal(DnsConfigMode.Dhcp, page.DnsMode);
                Assert.Equal(new[] { "pool.ntp.org" }, page.NtpServers);

                page.DnsMode = DnsConfigMode.Static;
                // a DNS server is added as a user does: "+", the address typed in, Return
                com.selraren.EditableListView dnsServers = page.Controls.Find("listViewServers", true).OfType<com.selraren.EditableListView>().Single(l => l.LabelTitle.Text == "DNS Servers");
                dnsServers.ButtonAdd.PerformClick();
                TextBox[] fields = page.Controls.Find("iacServer", true).Single().Controls.OfType<TextBox>().ToArray();
                string[] bytes = "10.1.2.3".Split('.');
                for (int i = 0; i < fields.Length; i++)
                {
                    fields[i].Text = bytes[i];
                }
                // Enter in the last octet field commits the address to the list; OnKeyDown is
                // protected, hence the reflection call.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fields[3], new object[] { new KeyEventArgs(Keys.Enter) });
                Assert.Equal(new[] { "10.1.2.3" }, dnsServers.Items.Cast<ListViewItem>().Select(i => i.Text));
                // NtpServers is the page's own list, so adding to it is enough for Apply to send
                // it.
                page.NtpServers.Add("ntp.example.org");
                app.Click(page, "buttonApply");

                Assert.Equal("Information", app.Dialogs.Last());
                XElement device = app.Device;
                // eth0 keeps dhcp "1" since only DNS and NTP changed; the new NTP server lands in
                // server1 because pool.ntp.org holds server0.
                Assert.Equal("1", Table(device, "eth0", "dhcp"));
                Assert.Equal("10.1.2.3", Table(device, "dns", "server0"));
                Assert.Equal("ntp.example.org", Table(device, "ntp", "server1"));
                // The device is dropped from the tree and found again by the scan.
                app.WaitFor(() => app.TreeItems.Any(i => i.ItemType == ConfigItemType.NetworkSettings));
            });
        }

        [Fact]
        public void NetworkPageRefusesAStaticAddressThatIsNotAHostAddressForItsNetmask()
        {
            NetConfigToolApp.Run(app =>
            {
                NetworkConfigView page = app.Select<NetworkConfigView>(i => i.ItemType == ConfigItemType.NetworkSettings);
                app.AnswerPassword("admin");
                app.Click(page, "buttonUnlock");
                app.WaitFor(() => !page.Invalid);

                page.Eth0IpV4Mode = NetworkInterfaceIpV4ConfigMode.Static;
                // The gateway stays valid for every case, so each refusal comes from the address
                // and mask alone.
                page.Eth0IpV4Gateway = IPAddress.Parse("10.0.0.1");
                foreach (string[] addressAndMask in new[] {
                    new[] { "10.0.0.5", "255.0.255.0" },        // mask with a gap
                    new[] { "0.0.0.5", "255.255.255.0" },       // zero network part
                    new[] { "10.0.0.255", "255.255.255.0" },    // broadcast address
                    new[] { "127.0.0.5", "255.0.0.0" } })       // loopback
                {
                    page.Eth0IpV4Address = IPAddress.Parse(addressAndMask[0]);
                    page.Eth0IpV4Netmask = IPAddress.Parse(addressAndMask[1]);
                    app.Click(page, "buttonApply");
                    // Dialogs grows over the loop, so only its last entry is checked; the address
                    // is the failure message.
                    Assert.True(app.Dialogs.Last() == "Error", addressAndMask[0]);
                }
                // Still "1" after all four refusals, so nothing was written to the device.
                Assert.Equal("1", Table(app.Device, "eth0", "dhcp"));
            });
        }

        [Fact]
        public void NetworkPageRefusesTheNetworkAddressOfItsNetmask()
        {
            NetConfigToolApp.Run(app =>
            {
                NetworkConfigView page = app.Select<NetworkConfigView>(i => i.ItemType == ConfigItemType.NetworkSettings);
                app.AnswerPassword("admin");
                app.Click(page, "buttonUnlock");
                app.WaitFor(() => !page.Invalid);

                page.Eth0IpV4Mode = NetworkInterfaceIpV4ConfigMode.Static;
                page.Eth0IpV4Address = IPAddress.Parse("10.0.0.0");
                page.Eth0IpV4Netmask = IPAddress.Parse("255.255.255.0");
                page.Eth0IpV4Gateway = IPAddress.Parse("10.0.0.1");
                app.Click(page, "buttonApply");

                Assert.Equal("Error", app.Dialogs.Last());
                Assert.Equal("1", Table(app.Device, "eth0", "dhcp"));
            });
        }

        [Fact]
        public void VolumePageShowsInfoAndInitializesChecksMountsAndEjects()
        {
            NetConfigToolApp.Run(app =>
            {
                // Unlocking is done once on the Volumes page; the sdb1 page below is read without
                // a second unlock.
                VolumesConfigView volumes = app.Select<VolumesConfigView>(i => i.ItemType == ConfigItemType.Volumes);
                app.AnswerPassword("admin");
                app.Click(volumes, "buttonUnlock");

                VolumeConfigView page = app.Select<VolumeConfigView>(i => i.Name == "sdb1");
                app.WaitFor(() => !page.Invalid);
                Assert.Equal("Stick", page.Model);
                // The cast reaches the interface's Name, which shows the volume label, because
                // page.Name is Control.Name.
                Assert.Equal("BACKUP", ((com.selraren.NetConfigTool.UI.View.IVolumeConfigView)page).Name);
                Assert.Equal("14 GB", page.VolumeSize);
                // "---" is shown as free space while the volume is not mounted.
                Assert.Equal("---", page.Free);
                Assert.Equal("left", page.Slot);
                Assert.False(page.Mounted);
                // every row of the volume shows in its box, down to the last (Mounted)
                Control box = page.Controls.Find("groupBoxVolume", true).Single();
                Control mounted = page.Controls.Find("checkBoxMounted", true).Single();
                // The Mounted checkbox rectangle, mapped through screen coordinates into the group
                // box's client coordinates, must lie inside the box.
                Assert.True(box.ClientRectangle.Contains(box.RectangleToClient(mounted.RectangleToScreen(mounted.ClientRectangle))), "the Mounted row is cut off");

                // Each Yes answers the confirmation that the next click asks for; Mount needs
                // none.
                app.Answer(DialogResult.Yes);
                app.Click(page, "buttonInit");
                app.Click(page, "buttonMount");
                Assert.True(page.Mounted);
                app.Answer(DialogResult.Yes);
                app.Click(page, "buttonCheck");
                app.Answer(DialogResult.Yes);
                app.Click(page, "buttonUmount");
                Assert.False(page.Mounted);

                // One Question and Information pair per confirmed action, plus a single
                // Information for Mount.
                Assert.Equal(new[] { "PasswordForm", "Question", "Information", "Information", "Question", "Information", "Question", "Information" }, app.Dialogs);
                XElement volume = app.Device.Elements("volume").Single(v => (string)v.Attribute("id") == "sdb1");
                Assert.Equal("RECORDINGS", (string)volume.Attribute("name"));
                // After initialization the volume is empty, with free equal to size, and renamed
                // RECORDINGS; Umount leaves every volume unmounted.
                Assert.Equal((string)volume.Attribute("sizeKiB"), (string)volume.Attribute("freeKiB"));
                Assert.True(app.Device.Elements("volume").All(v => (string)v.Attribute("mounted") == "0"));
            });
        }

        [Fact]
        public void SystemPageSetsTimeUpdatesFirmwareRebootsRunsSupportImageChangesPasswordResetsAndShutsDown()
        {
            NetConfigToolApp.Run(app =>
            {
                SystemConfigView page = app.Select<SystemConfigView>(i => i.ItemType == ConfigItemType.System);
                app.AnswerPassword("admin");
                app.Click(page, "buttonUnlock");

                app.Click(page, "buttonSyncTime");
                // Seconds since the Unix epoch, taken after the click, so the device's time must
                // fall within the 60 s before now.
                long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
                Assert.InRange((long)app.Device.Attribute("time"), now - 60, now);

                // The image is written next to the app's data file, with its version as its only
                // text.
                string image = Path.Combine(Path.GetDirectoryName(app.DataFile), "firmware-5.0.0.img");
                File.WriteAllText(image, "5.0.0\n");
                page.FirmwareImageName = image;
                // With UpdateBootloader set, the bootloader must take the new version as well as
                // the active firmware.
                page.UpdateBootloader = true;
                app.Answer(DialogResult.Yes);
                app.Click(page, "buttonUpdateFirmware");
                Assert.Equal("5.0.0", page.ActiveFirmwareVersion);
                Assert.Equal("5.0.0", (string)app.Device.Attribute("bootloader"));
                app.Answer(DialogResult.Yes);
                app.Click(page, "buttonReboot");
                Assert.Equal("5.0.0", (string)app.Device.Attribute("running"));

                // The same file serves as support image; only its arguments are checked on the
                // device.
                page.SupportImageName = image;
                page.SupportArguments = "--collect logs";
                app.Click(page, "buttonUploadSupportImage");
                Assert.Equal("--collect logs", (string)app.Device.Element("exec").Attribute("arguments"));

                page.NewPassword1 = "secret";
                page.NewPassword2 = "secret";
                app.Click(page, "buttonSetPassword");
                Assert.Equal("secret", (string)app.Device.Attribute("password"));
                // Changing the password keeps the page unlocked, while factory defaults below
                // reset it to "admin" and lock the page.
                Assert.False(page.Locked);

                app.Answer(DialogResult.Yes);
                app.Click(page, "buttonFactoryDefaults");
                Assert.Equal("admin", (string)app.Device.Attribute("password"));
                Assert.True(page.Locked);

                // Shutdown needs the page unlocked again, now with the default password.
                app.AnswerPassword("admin");
                app.Click(page, "buttonUnlock");
                app.Answer(DialogResult.Yes);
                app.Click(page, "buttonShutdown");
                Assert.Equal("off", (string)app.Device.Attribute("power"));
                // No step along the way opened an error dialog.
                Assert.DoesNotContain("Error", app.Dialogs);
            });
        }
    }
}
