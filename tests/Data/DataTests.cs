using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using com.selraren;
using com.selraren.Data;
using com.selraren.login;
using com.selraren.ServiceAPI;
using selraren.Tests.RecordingServer;
using selraren.Tests.Shared;
using Xunit;

namespace selraren.Tests.Data
{
    /// <summary>011's data model (com.selraren.Data) against the recording-server stand-in.</summary>
    public class DataTests
    {
        const string Serial = "4SM00001";

        /// <summary>
        /// Each call names a new directory under the temp path, so separate host lists never share
        /// a hosts.xml; it is not created here.
        /// </summary>
        static string TempDir() => Path.Combine(Path.GetTempPath(), "data-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The stand-in with one four-port device; port A has user priority, port B is controlled by
        /// the client with 7 s disconnect waiting, C and D are neither. The admin's password is kept
        /// for the session, as a log-in dialog leaves it for the silent log-in.
        /// </summary>
        static RecordingServerFixture StandIn()
        {
            var rs = new RecordingServerFixture(Serial);
            // The ports are numbered from 0, so port0 to port3 are the ports named A to D in the
            // assertions.
            rs.SetConfig(Serial + "/port0/controlMode", "8");
            rs.SetConfig(Serial + "/port1/controlMode", "2");
            rs.SetConfig(Serial + "/port1/disconnectWaiting", "7");
            rs.SetConfig(Serial + "/port2/controlMode", "0");
            rs.SetConfig(Serial + "/port3/controlMode", "0");
            // Storing the admin credential for the host lets AddHost log in without asking.
            new AuthenticationManager().UpdateStoredCredential(rs.Host, rs.AdminCredential, false);
            return rs;
        }

        /// <summary>
        /// Adds the stand-in to a host list as the programs do and waits until its probe is shown and
        /// line-state events arrive (layer 1 of port B is reported active).
        /// </summary>
        static HostService Connected(RecordingServerFixture rs, BlockingCollection<string> events)
        {
            // A fresh temp directory keeps this host list apart from those of other tests.
            var hostService = new HostService(TempDir(), "hosts.xml", null);
            hostService.HostConnected += h => events.Add("connected " + h.Name);
            hostService.ProbeAdded += (h, p) => events.Add("probe " + p.Name);
            hostService.PortActivated += (h, p, port) => events.Add("active " + port.Name);
            hostService.PortDeactivated += (h, p, port) => events.Add("inactive " + port.Name);
            // Call changes are recorded as the port name followed by the call state, for example
            // "B Initiated".
            hostService.CallChanged += (h, p, port, call, state) => events.Add(port.Name + " " + state);
            Assert.True(hostService.AddHost(rs.Host, rs.Port, RecordingServerFixture.AdminUser));
            // The connection event has to come before the probe event, and both are taken here so
            // the tests start with an empty queue.
            Assert.Equal("connected localhost", Next(events));
            Assert.Equal("probe " + Serial, Next(events));
            // Layer 1 of port B is set again each round until its event is seen, for at most 50 ×
            // 200 ms = 10 s; Contains only looks at the queue and takes nothing.
            for (int i = 0; i < 50 && !events.Contains("active B"); i++)
            {
                rs.SetL1State(Serial, 1, true);
                System.Threading.Thread.Sleep(200);
            }
            // The activation has to be the next event, so nothing else can have arrived between
            // the probe and it.
            Assert.Equal("active B", Next(events));
            return hostService;
        }

        static string Next(BlockingCollection<string> events)
        {
            // Waits up to 15 s for an event and fails the test if none arrives.
            Assert.True(events.TryTake(out var e, 15000), "no event");
            return e;
        }

        /// <summary>
        /// The body runs inside Task.Run, because xUnit applies a Timeout only to tests that return
        /// a Task.
        /// </summary>
        [Fact(Timeout = 60000)]
        public Task HostListIsSavedToHostsXmlAndLoadedAgain() => Task.Run(() =>
        {
            var dir = TempDir();
            // The port is only stored and compared; nothing is connected in this test.
            int port = new Random().Next(40000, 60000);
            var first = new HostService(dir, "hosts.xml", null);
            Assert.True(first.AddHost("localhost", port, "alice"));
            Assert.True(first.AddHost("127.0.0.1", port + 1, null));
            // The second host is removed again, so hosts.xml is expected to hold only the first
            // one.
            first.RemoveHost(first.Hosts.Single(h => h.Name == "127.0.0.1"));
            // The first list is shut down before the second one reads the same directory.
            first.Shutdown();

            var second = new HostService(dir, "hosts.xml", null);
            second.Startup();
            var host = Assert.Single(second.Hosts);
            second.Shutdown();
            // The directory is deleted before the assertions, so it is removed even when one of
            // them fails.
            Directory.Delete(dir, true);
            Assert.Equal("localhost", host.Name);
            Assert.Equal(port, host.Port);
            Assert.Equal("alice", host.User);
        });

        [Fact(Timeout = 60000)]
        public Task AHostWhosePortIsNotANumberIsSkippedAndTheHostsAfterItAreLoadedAndKept() => Task.Run(() =>
        {
            var dir = TempDir();
            int port = new Random().Next(40000, 60000);
            Directory.CreateDirectory(dir);
            // The first host has an empty port and is expected to be skipped; the second is valid.
            File.WriteAllText(Path.Combine(dir, "hosts.xml"), "<?xml version=\"1.0\" encoding=\"UTF-8\"?><hosts>" +
                "<host name=\"127.0.0.1\" port=\"\" user=\"\" /><host name=\"localhost\" port=\"" + port + "\" user=\"alice\" /></hosts>");
            var first = new HostService(dir, "hosts.xml", null);
            first.Startup();
            var host = Assert.Single(first.Hosts);
            first.Shutdown();

            // A second load still finds only the valid host, so the host skipped at the first load
            // does not come back.
            var second = new HostService(dir, "hosts.xml", null);
            second.Startup();
            var kept = Assert.Single(second.Hosts);
            second.Shutdown();
            Directory.Delete(dir, true);
            Assert.Equal("localhost", host.Name);
            Assert.Equal(port, host.Port);
            Assert.Equal("alice", host.User);
            Assert.Equal("localhost", kept.Name);
            Assert.Equal(port, kept.Port);
        });

        [Fact(Timeout = 90000)]
        public Task AddedHostLogsInSilentlyAndShowsItsProbeAndPorts() => Task.Run(() =>
        {
            using (var rs = StandIn())
            {
                var hostService = Connected(rs, new BlockingCollection<string>());
                var host = hostService.Hosts.Single();
                // The host list is shut down before the assertions, which read values already held
                // by the host.
                hostService.Shutdown();

                Assert.Equal(RecordingServerFixture.AdminUser, host.UserInfo.User);
                var probe = Assert.Single(host.Probes);
                Assert.Equal(Serial, probe.Name);
                Assert.Equal(new[] { "A", "B", "C", "D" }, probe.Ports.Select(p => p.Name));
                Assert.All(probe.Ports, p => Assert.Equal(2, p.AvailableChannels));
                Assert.Equal(new[] { false, true, false, false }, probe.Ports.Select(p => p.CanControlRecording));
                Assert.Equal(new[] { true, false, false, false }, probe.Ports.Select(p => p.UserPriority));
                // Only port B had a disconnect wait set, so ports A, C and D show 3.
                Assert.Equal(new[] { 3, 7, 3, 3 }, probe.Ports.Select(p => p.DisconnectWaiting));
            }
        });

        [Fact(Timeout = 90000)]
        public Task InjectedCallAppearsChangesStateTakesItsCommentAndEnds() => Task.Run(() =>
        {
            using (var rs = StandIn())
            {
                var events = new BlockingCollection<string>();
                var hostService = Connected(rs, events);
                var port = hostService.Hosts.Single().LookUpPort(Serial, "B");

                // Index 1 is port B; the arguments after it are the calling number, the called
                // number and the origin.
                var uid = rs.StartCall(Serial, 1, "201", "0301234", "NT");
                Assert.Equal("B Initiated", Next(events));
                var call = Assert.Single(port.Calls);
                Assert.Equal(uid, call.Uid);
                Assert.Equal("201", call.CallingParty);
                Assert.Equal("0301234", call.CalledParty);
                Assert.Equal(Origination.NT, call.Origination);

                // The server's state names differ from the model's: "alerting" turns into
                // Alerting, and "connectedAutomaticallyRecording" into
                // ConnectedRecordAutomatically.
                rs.SetCallState(uid, "alerting");
                Assert.Equal("B Alerting", Next(events));
                rs.SetCallState(uid, "connectedAutomaticallyRecording");
                Assert.Equal("B ConnectedRecordAutomatically", Next(events));
                Assert.True(call.Connected);
                Assert.NotEqual(DateTime.MinValue, call.StartTime);

                // Adding the notes is expected to cause two call events with the state unchanged,
                // and both are taken before the fields are checked.
                call.AddNotes("customer asks for a call back", "ticket 42");
                Assert.Equal("B ConnectedRecordAutomatically", Next(events));
                Assert.Equal("B ConnectedRecordAutomatically", Next(events));
                Assert.Equal("customer asks for a call back", call.Comment);
                Assert.Equal("ticket 42", call.Ext8);

                // Ending the call causes two events, waiting for a call match and then released,
                // after which the port holds no calls.
                rs.EndCall(uid);
                Assert.Equal("B DisconnectedWaitingForCallMatch", Next(events));
                Assert.Equal("B Released", Next(events));
                Assert.Empty(port.Calls);
                Assert.False(call.Active);

                rs.StartCall(Serial, 1, "202", "0305678");
                Assert.Equal("B Initiated", Next(events));
                // Layer 1 going down while a call is open deactivates port B and clears its calls.
                rs.SetL1State(Serial, 1, false);
                Assert.Equal("inactive B", Next(events));
                Assert.Empty(port.Calls);
                hostService.Shutdown();
            }
        });

        [Fact(Timeout = 90000)]
        public Task KeepDropAndMuteReachTheServer() => Task.Run(() =>
        {
            using (var rs = StandIn())
            {
                var events = new BlockingCollection<string>();
                var hostService = Connected(rs, events);
                var port = hostService.Hosts.Single().LookUpPort(Serial, "B");

                var kept = rs.StartCall(Serial, 1, "201", "0301234");
                rs.SetCallState(kept, "connectedAutomaticallyRecording");
                var dropped = rs.StartCall(Serial, 1, "202", "0305678");
                rs.SetCallState(dropped, "connectedAutomaticallyRecording");
                // Each call causes two events, initiated and connected, so four events are taken
                // before the calls are looked up.
                for (int i = 0; i < 4; i++)
                    Next(events);

                var keptCall = port.Calls.Single(c => c.Uid == kept);
                // Muting leaves the call state as it was and only sets Muted.
                keptCall.MuteRecording();
                Assert.True(keptCall.Muted);
                Assert.Equal(CallState.ConnectedRecordAutomatically, keptCall.CallState);
                // Keeping the recording locks the call and clears the mute.
                keptCall.KeepRecording();
                Assert.Equal(CallState.ConnectedLocked, keptCall.CallState);
                Assert.False(keptCall.Muted);
                var droppedCall = port.Calls.Single(c => c.Uid == dropped);
                droppedCall.DropRecording();
                Assert.Equal(CallState.ConnectedTaggedForDeletion, droppedCall.CallState);
                hostService.Shutdown();

                Assert.Equal(kept, rs.EndCall(kept));
                Assert.Equal(0UL, rs.EndCall(dropped));
            }
        });

        /// <summary>
        /// The worker asks for a credential, the handler posts the admin's, and the connected host
        /// arrives in the completion event.
        /// </summary>
        [Fact]
        public void LogInDialogWorkerAsksForTheCredentialAndHandsOverTheConnectedHost() => UiThread.RunOnOwnThread(() =>
        {
            using (var rs = StandIn())
            using (var parent = new Form())
            using (var worker = new HostLoginDialogWorker(null, parent, null, null))
            {
                ConnectionCompletedEventArgs completed = null;
                // The credential is posted from inside the request event, so the connection goes
                // on without a dialog.
                worker.AuthenticationRequired += (s, e) => worker.PostCredential(rs.AdminCredential);
                // Closing the parent ends Application.Run, so the assertions run only after the
                // connection has completed.
                worker.ConnectionCompleted += (s, e) => { completed = e; parent.Close(); };
                // Connecting starts when the parent is shown, once the message loop is running to
                // deliver the worker's events.
                parent.Shown += (s, e) => worker.BeginConnect(rs.Host, rs.Port);
                Ui.Drive(() => completed != null, 30000);
                Application.Run(parent);

                Assert.NotNull(completed);
                Assert.Equal(ConnectionCompletedEventArgs.StatusEnum.Success, completed.Status);
                var host = Assert.IsType<Host>(completed.Connection);
                Assert.True(host.Connected);
                Assert.Equal(Serial, host.Probes.Single().Name);
                // The test owns the connected host and disposes it after the checks.
                host.Dispose();
            }
        });
    }
}
