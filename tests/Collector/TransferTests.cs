using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.selraren;
using com.selraren.ServiceAPI;
using selraren.Tests.RecordingServer;
using selraren.Tests.TapiConnector;
using Xunit;

namespace selraren.Tests.Collector
{
    /// <summary>
    /// Shares the Logging collection, so these tests do not run in parallel with the command-line
    /// tests.
    /// </summary>
    [Collection("Logging")]
    public class TransferTests
    {
        /// <summary>
        /// The collector's user "###collector" logs in with this machine's system key, as the
        /// configuration tool registers it at the recording servers.
        /// </summary>
        private static void AllowCollector(RecordingServerFixture server)
        {
            // The password is a fresh GUID that nothing uses; the collector logs in with the key
            // added below.
            server.AddUser("###collector", Guid.NewGuid().ToString());
            var publicKey = new StringWriter();
            // Writes the public part of the machine's system key as PEM text into publicKey.
            RSAPem.ToPublicPem(ConnectorFixture.MachineSystemKey(), publicKey);
            // The key is registered over the configuration service with the fixture's admin
            // credential.
            using (var admin = ConfigurationServiceClientFactory.Create(server.Host, server.Port, RecordingServerFixture.TrustedOnly, null, server.AdminCredential))
            {
                admin.AddPublicRsaUserKey("###collector", publicKey.ToString());
            }
        }

        /// <summary>
        /// A minimal call row: its uid and a calling party.
        /// </summary>
        private static Dictionary<string, object> Row(long uid) => new Dictionary<string, object> { ["uid"] = uid, ["callingParty"] = "201" };

        /// <summary>
        /// 50,000 bytes where byte i is (i × seed) mod 256. For seed 3 they run 0, 3, …, 255, then
        /// 2. Each call gets its own seed, so comparing a file shows which call it belongs to.
        /// </summary>
        private static byte[] Recording(int seed) => Enumerable.Range(0, 50000).Select(i => (byte)(i * seed)).ToArray();

        /// <summary>
        /// The uids come back as strings in ascending order, so they can be compared with ordered
        /// arrays.
        /// </summary>
        private static IEnumerable<string> Uids(RecordingServerFixture server, string database) => server.Query("SELECT uid FROM EyeSDN ORDER BY uid;", database).Rows.Select(row => row[0]);

        /// <summary>
        /// The body runs in Task.Run so the test returns a Task, which the 180 s Timeout bounds.
        /// </summary>
        [Fact(Timeout = 180000)]
        public Task CallsOfTheSourceEndUpInTheDestinationFoldersAndLeaveTheSourceUnlessCopied() => Task.Run(() =>
        {
            // Two fresh folders: folder 0 takes moved calls, folder 1 takes copied ones.
            string moved = Path.Combine(Path.GetTempPath(), "collected-" + Guid.NewGuid());
            string copied = Path.Combine(Path.GetTempPath(), "collected-" + Guid.NewGuid());
            Directory.CreateDirectory(moved);
            Directory.CreateDirectory(copied);
            try
            {
                using (var source = new RecordingServerFixture())
                using (var destination = new RecordingServerFixture())
                using (LocalRegistrySnapshot.Of("Port", "DirIdx", @"folderList\0", @"folderList\1", @"collector\000", @"collector\001"))
                {
                    AllowCollector(source);
                    AllowCollector(destination);
                    // Call 1001 goes into the default database and call 2001 into "archive".
                    source.AddCall(Row(1001), Recording(3));
                    source.AddCall(Row(2001), Recording(5), "archive");
                    using (var local = new LocalRegistry())
                    {
                        // The collector finds the destination through Port.
                        local.SetInt("Port", destination.Port);
                        local.SetInt("DirIdx", 0);
                        // Index 0 is the moved folder and index 1 the copied one; the "|0|0|0"
                        // tail is the folder entry's format.
                        local.SetString(@"folderList\0", moved + "|0|0|0");
                        local.SetString(@"folderList\1", copied + "|0|0|0");
                        // host:port:"database"[:dirIdx:copy] as the configuration tool writes them; the port is the database port (base + 1)
                        local.SetString(@"collector\000", "localhost:" + (source.Port + 1) + ":\"" + RecordingServerFixture.DefaultDatabase + "\"");
                        // This entry names folder 1 with copy 1, so archive's calls stay on the
                        // source. Entry 000 has neither field and ends up in folder 0, with its
                        // calls leaving the source.
                        local.SetString(@"collector\001", "localhost:" + (source.Port + 1) + ":\"archive\":1:1");
                    }

                    using (var collector = CollectorProcess.Child(""))
                    {
                        // the workers have opened the destination databases (the stand-in then makes their "in" folders)
                        // and wait until they are "hot": here until they are storage locations of the destination's
                        // configuration (the local one on a real machine)
                        Assert.True(CollectorProcess.WaitFor(() => Directory.Exists(Path.Combine(moved, "in")) && Directory.Exists(Path.Combine(copied, "in")), 30000), collector.Output);
                        // With the workers not yet hot, this pause gives them time to act too
                        // early; the asserts then show that 1001 is still on the source and has no
                        // file yet.
                        Thread.Sleep(1500);
                        Assert.Equal(new[] { "1001" }, Uids(source, RecordingServerFixture.DefaultDatabase));
                        Assert.Empty(Directory.GetFiles(moved, "1001.wav", SearchOption.AllDirectories));
                        // Registering both folders in the destination's configuration is what
                        // makes the workers hot.
                        destination.SetConfig(@"folderList\0", moved + "|0|0|0");
                        destination.SetConfig(@"folderList\1", copied + "|0|0|0");

                        // the first full scan; querying the destination takes in what its "in" folders hold
                        Assert.True(CollectorProcess.WaitFor(() => Uids(destination, moved).Contains("1001") && Uids(destination, copied).Contains("2001"), 60000), collector.Output);
                        // calls stored later come with the source's change events, long before the next full scan
                        source.AddCall(Row(1002), Recording(7));
                        // Both calls must arrive within 60 s, well before a full scan would find
                        // them.
                        source.AddCall(Row(2002), Recording(9), "archive");
                        Assert.True(CollectorProcess.WaitFor(() => Uids(destination, moved).Contains("1002") && Uids(destination, copied).Contains("2002"), 60000), collector.Output);
                    }

                    // Each transferred recording lies at the top of its folder as uid.wav, with
                    // the bytes it had on the source.
                    Assert.Equal(Recording(3), File.ReadAllBytes(Path.Combine(moved, "1001.wav")));
                    Assert.Equal(Recording(7), File.ReadAllBytes(Path.Combine(moved, "1002.wav")));
                    Assert.Equal(Recording(5), File.ReadAllBytes(Path.Combine(copied, "2001.wav")));
                    Assert.Equal(Recording(9), File.ReadAllBytes(Path.Combine(copied, "2002.wav")));
                    // The moved folder's tmp directory holds no leftover files.
                    Assert.Empty(Directory.GetFiles(Path.Combine(moved, "tmp")));
                    // moved: the calls and their recordings left the source; copied: they stay
                    Assert.Empty(Uids(source, RecordingServerFixture.DefaultDatabase));
                    // Moving also deletes the recording files in the source database's directory.
                    Assert.Empty(Directory.GetFiles(Path.Combine(source.DataDirectory, "databases", RecordingServerFixture.DefaultDatabase), "*.wav"));
                    // The copied calls are still in archive, in uid order.
                    Assert.Equal(new[] { "2001", "2002" }, Uids(source, "archive"));
                }
            }
            finally
            {
                Directory.Delete(moved, true);
                Directory.Delete(copied, true);
            }
        });

        [Fact(Timeout = 180000)]
        public Task ACallStoredWhileTheSourceWasAwayIsTransferredAsSoonAsTheWorkerIsBack() => Task.Run(() =>
        {
            string moved = Path.Combine(Path.GetTempPath(), "collected-" + Guid.NewGuid());
            Directory.CreateDirectory(moved);
            try
            {
                using (var source = new RecordingServerFixture())
                using (var destination = new RecordingServerFixture())
                using (LocalRegistrySnapshot.Of("Port", "DirIdx", @"folderList\0", @"collector\000"))
                {
                    AllowCollector(source);
                    AllowCollector(destination);
                    // The destination folder is configured before the collector starts, so its
                    // worker is hot at once.
                    destination.SetConfig(@"folderList\0", moved + "|0|0|0");
                    source.AddCall(Row(1001), Recording(3));
                    using (var local = new LocalRegistry())
                    {
                        local.SetInt("Port", destination.Port);
                        local.SetInt("DirIdx", 0);
                        local.SetString(@"folderList\0", moved + "|0|0|0");
                        local.SetString(@"collector\000", "localhost:" + (source.Port + 1) + ":\"" + RecordingServerFixture.DefaultDatabase + "\"");
                    }

                    using (var collector = CollectorProcess.Child(""))
                    {
                        Assert.True(CollectorProcess.WaitFor(() => Uids(destination, moved).Contains("1001"), 60000), collector.Output);

                        // the source goes away: the worker stops; it comes back with a call stored meanwhile
                        source.Server.Dispose();
                        // "due to error" in the output marks the worker stopping after losing the
                        // source.
                        Assert.True(CollectorProcess.WaitFor(() => collector.Output.Contains("due to error"), 30000), collector.Output);
                        // Same data directory and port, so the collector's entry at source.Port +
                        // 1 reaches it again.
                        using (var back = new com.selraren.RecordingServerStandIn.RecordingServer(source.DataDirectory, source.Port, RecordingServerFixture.CertificateFile, RecordingServerFixture.AdminUser, RecordingServerFixture.AdminPassword))
                        {
                            // The call is stored before Start, so only the worker's restart scan
                            // can find it, not a change event.
                            back.AddCall(RecordingServerFixture.DefaultDatabase, Row(1002), Recording(7));
                            back.Start();
                            // the worker is started again within 10 s and scans at once, not at its next full scan 10 minutes on
                            Assert.True(CollectorProcess.WaitFor(() => Uids(destination, moved).Contains("1002"), 60000), collector.Output);
                        }
                    }
                    // The call added while the source was away arrives with its own recording.
                    Assert.Equal(Recording(7), File.ReadAllBytes(Path.Combine(moved, "1002.wav")));
                }
            }
            finally
            {
                Directory.Delete(moved, true);
            }
        });

        /// <summary>
        /// A call without a recording is refused by the source, and the test checks that later
        /// calls still move past it.
        /// </summary>
        [Fact(Timeout = 180000)]
        public Task ACallWhoseRecordingTheSourceCannotExportStaysOnTheSource() => Task.Run(() =>
        {
            string moved = Path.Combine(Path.GetTempPath(), "collected-" + Guid.NewGuid());
            Directory.CreateDirectory(moved);
            try
            {
                using (var source = new RecordingServerFixture())
                using (var destination = new RecordingServerFixture())
                using (LocalRegistrySnapshot.Of("Port", "DirIdx", @"folderList\0", @"collector\000"))
                {
                    AllowCollector(source);
                    AllowCollector(destination);
                    destination.SetConfig(@"folderList\0", moved + "|0|0|0");
                    // a call whose recording the source has not got: its export is refused with an error code
                    source.AddCall(Row(1001));
                    using (var local = new LocalRegistry())
                    {
                        local.SetInt("Port", destination.Port);
                        local.SetInt("DirIdx", 0);
                        local.SetString(@"folderList\0", moved + "|0|0|0");
                        local.SetString(@"collector\000", "localhost:" + (source.Port + 1) + ":\"" + RecordingServerFixture.DefaultDatabase + "\"");
                    }

                    using (var collector = CollectorProcess.Child(""))
                    {
                        // The UID is printed in hex: 1001 appears as 3e9.
                        Assert.True(CollectorProcess.WaitFor(() => collector.Output.Contains("Could not transfer call with UID " + 1001.ToString("x2")), 60000), collector.Output);
                        // a later call is transferred (and leaves the source) after the refused one was dealt with
                        source.AddCall(Row(1002), Recording(7));
                        // The later call still arrives although the refused one came first.
                        Assert.True(CollectorProcess.WaitFor(() => Uids(destination, moved).Contains("1002"), 60000), collector.Output);
                        // Removing the call from the source comes after its transfer, so this is
                        // awaited on its own.
                        Assert.True(CollectorProcess.WaitFor(() => !Uids(source, RecordingServerFixture.DefaultDatabase).Contains("1002"), 30000), collector.Output);
                    }
                    // The refused call stays on the source, and only the later call reaches the
                    // destination.
                    Assert.Equal(new[] { "1001" }, Uids(source, RecordingServerFixture.DefaultDatabase));
                    Assert.Equal(new[] { "1002" }, Uids(destination, moved));
                }
            }
            finally
            {
                Directory.Delete(moved, true);
            }
        });
    }
}
