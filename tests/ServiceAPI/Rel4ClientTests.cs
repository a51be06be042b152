/*
 * Runs the service client factories against the rel4 server fixture, a bare TCP listener and a
 * collector listener. The tests cover device status with ports and channels, call-state
 * notifications, a database service that drops its greeting, fetching a recording over an existing
 * file, decrypting into a destination that cannot be opened, serial classification, and closing
 * client connections when the listener is disposed. The socket-bound tests return Task.Run so that
 * xUnit applies their Timeout. Each test creates and disposes its own server, listener or
 * temporary folder.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using com.selraren.ServiceAPI;
using selraren.Tests.RecordingServer;
using Xunit;

namespace selraren.Tests.ServiceAPI
{
    /// <summary>The factories against a server that speaks only the older protocol (the stand-in with --rel4) fall back to the rel4 clients.</summary>
    public class Rel4ClientTests
    {
        /// <summary>
        /// Collects notifications for the recording-control test: every call-state change is queued
        /// in Calls for the test thread to take in order, any layer-1 change sets L1, and the other
        /// callbacks are ignored.
        /// </summary>
        private class Listener : ILineStateNotification
        {
            public readonly BlockingCollection<ICallStateChangeParameter> Calls = new BlockingCollection<ICallStateChangeParameter>();
            public readonly ManualResetEventSlim L1 = new ManualResetEventSlim();
            public void L1StateChange(IL1StateChangeParameter parameter) => L1.Set();
            public void CallStateChange(ICallStateChangeParameter parameter) => Calls.Add(parameter);
            public void CallIdentificationReply(ICallIdentificationParameter parameter) { }
            public void ExtendedCallInformationReply(IExtendedCallInformationParameter parameter) { }
            public void CommentReply(ICommentParameter parameter) { }
            public void ErrorIndication(IErrorIndicationParameter parameter) { }
            public void Log(ILogParameter parameter) { }
            public void ServiceConnectionStateChange(bool connected) { }
        }

        /// <summary>
        /// xUnit enforces Timeout only on tests that return a Task, which is why the synchronous
        /// body is wrapped in Task.Run.
        /// </summary>
        [Fact(Timeout = 30000)]
        public Task StatusListsTheDevicesPortsWithNamesAndChannels() => Task.Run(() =>
        {
            using (var rs = RecordingServerFixture.Rel4("4SM00001"))
            using (var client = StatusServiceClientFactory.Create(rs.Host, rs.Port, RecordingServerFixture.TrustedOnly, null, rs.AdminCredential))
            {
                // The custom name is set through the configuration key of port index 0, and the
                // client reports that port with the port name A.
                rs.SetConfig("4SM00001/port0/Name", "Trunk 1");
                var device = client.GetDeviceStatus().Single();
                Assert.Equal("4SM00001", device.Serial);
                var port = device.Ports.First();
                Assert.Equal(4, device.Ports.Count());
                Assert.Equal("A", port.PortName);
                Assert.Equal("Trunk 1", port.CustomName);
                Assert.Equal(2, port.ChannelCount);
                Assert.True(port.Active);
            }
        });

        [Fact(Timeout = 30000)]
        public Task RecordingControlLogsInAndGetsTheLineStateOfACall() => Task.Run(() =>
        {
            var listener = new Listener();
            using (var rs = RecordingServerFixture.Rel4("4SM00001"))
            // as 011's LineStateTrackerClient: created with the user's credential, then the listener registered
            using (var client = RecordingControlServiceClientFactory.Create(rs.Host, rs.Port, RecordingServerFixture.TrustedOnly, null, rs.AdminCredential))
            {
                // The listener is registered before the layer-1 loop below. Each 200 ms wait that
                // times out sends the layer-1 state of port 0 again, so the loop ends only after a
                // notification has actually arrived.
                client.RegisterLineStateNotification(listener);
                // the LineState queue is selected once the device's layer-1 events reach the listener
                while (!listener.L1.Wait(200))
                    rs.SetL1State("4SM00001", 0, true);
                // The call is on port 0, with calling party 201, called number 0301234 and
                // origination NT. The state changes from this line and the next are expected in
                // Calls in that order.
                var uid = rs.StartCall("4SM00001", 0, "201", "0301234", "NT");
                rs.SetCallState(uid, "connectedAutomaticallyRecording");
                foreach (var state in new[] { CallState.Initiated, CallState.ConnectedRecordAutomatically })
                {
                    // Each state must arrive within 5 seconds, and an extra or reordered
                    // notification fails the CallState check.
                    Assert.True(listener.Calls.TryTake(out var call, 5000));
                    Assert.Equal(state, call.CallState);
                    Assert.Equal(uid, call.Uid);
                    Assert.Equal("4SM00001", call.Serial);
                    Assert.Equal("A", call.PortName);
                    Assert.Equal("201", call.CallingParty);
                    Assert.Equal(Origination.NT, call.Origination);
                }
            }
        });

        [Fact(Timeout = 30000)]
        public Task DatabaseThatClosesInTheMiddleOfItsGreetingIsNotConnected() => Task.Run(() =>
        {
            // a database service at the base port + 1 that ends the connection before its greeting's line ends
            var database = new TcpListener(IPAddress.Loopback, 0);
            database.Start();
            // A background thread accepts one connection, writes 12 bytes of text with no line
            // end, and closes, so the client sees the connection end in the middle of the
            // greeting.
            new Thread(() =>
            {
                using (var peer = database.AcceptTcpClient())
                    peer.GetStream().Write(Encoding.UTF8.GetBytes("iciS Version"), 0, 12);
            }) { IsBackground = true }.Start();
            try
            {
                // The factory is given the listener's port minus one because it connects to the
                // base port + 1; for a listener on 50001 the base is 50000. Any exception counts
                // as not connected.
                Assert.ThrowsAny<Exception>(() => DatabaseServiceClientFactory.Create("127.0.0.1", ((IPEndPoint)database.LocalEndpoint).Port - 1, (s, c, ch, e) => true, null));
            }
            finally
            {
                database.Stop();
            }
        });

        [Fact(Timeout = 30000)]
        public Task RecordingFetchedIntoAFolderHoldingALongerFileOfItsNameReplacesThatFile() => Task.Run(() =>
        {
            // Each byte is i*7 truncated to a byte (i=37 gives 259, stored as 3), so the content
            // is not uniform and differs from the zero-filled older file.
            var recording = Enumerable.Range(0, 20000).Select(i => (byte)(i * 7)).ToArray();
            var folder = Path.Combine(Path.GetTempPath(), "fetched-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                using (var rs = RecordingServerFixture.Rel4("4SM00001"))
                {
                    rs.AddCall(new Dictionary<string, object> { ["uid"] = 1001L, ["callingParty"] = "201" }, recording);
                    // an older, longer file of the same name, e.g. a recording of another server fetched before
                    File.WriteAllBytes(Path.Combine(folder, "1001.wav"), new byte[50000]);
                    using (var client = DatabaseServiceClientFactory.Create(rs.Host, rs.Port, RecordingServerFixture.TrustedOnly, null, rs.AdminCredential))
                    {
                        // The download folder and the database are set before GetFile, which
                        // returns the path of the file it wrote.
                        client.SetDownloadPath(folder);
                        client.UseDatabase(RecordingServerFixture.DefaultDatabase);
                        var file = client.GetFile(1001, null, out _);
                        // The older 50000-byte file is longer than the 20000-byte recording. If it
                        // were overwritten without truncation, its last 30000 zero bytes would
                        // remain and this comparison would fail.
                        Assert.Equal(recording, File.ReadAllBytes(file));
                    }
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        });

        [Fact]
        public void DecryptingIntoADestinationThatCannotBeOpenedReportsAFileError()
        {
            // A 100-byte zero buffer with RIFF at offset 0 and WAVE at offset 8, the positions of
            // those tags in a RIFF/WAVE header.
            var wave = new byte[100];
            Encoding.ASCII.GetBytes("RIFF").CopyTo(wave, 0);
            Encoding.ASCII.GetBytes("WAVE").CopyTo(wave, 8);
            // the destination is a folder, so no file can be opened there
            var folder = Path.Combine(Path.GetTempPath(), "decrypt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // The destination is the folder's own path. The failure must come back as the
                // VawErr code FileIO; an exception would fail the test.
                var err = new Vaw("s3cret").VawDecrypt(new BinaryReader(new MemoryStream(wave)), folder, wave.Length, out _);
                Assert.Equal(Vaw.VawErr.FileIO, err);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AT1FileSerialIsAFileAndNotADevice()
        {
            Assert.True(com.selraren.Interface.IsFile("T1F00001"));
            Assert.False(com.selraren.Interface.IsDevice("T1F00001"));
        }

        [Fact(Timeout = 30000)]
        public Task DisposedListenerClosesTheConnectionsOfItsClients() => Task.Run(() =>
        {
            // Port 0 lets the system choose a free port, and ListenAndServe returns the port it
            // got.
            var listener = CollectorServiceListenerFactory.Create(0, null);
            var port = listener.ListenAndServe();
            // The 5-second ReceiveTimeout makes a connection that the listener left open fail with
            // an IOException instead of hanging the test.
            using (var client = new TcpClient("127.0.0.1", port) { ReceiveTimeout = 5000 })
            {
                var reader = new StreamReader(client.GetStream());
                var writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
                // A reply to this single JSON request line shows that the connection is being
                // served before the listener is disposed.
                writer.WriteLine("{\"v\":\"1.0\",\"id\":1,\"req\":\"getVersion\"}");
                Assert.NotNull(reader.ReadLine());
                listener.Dispose();
                // ReadLine returns null only at end of stream, that is, once the server side has
                // closed this connection.
                Assert.Null(reader.ReadLine());
            }
        });
    }
}
