// Test fixture around the stand-in for the recording server (stubs/RecordingServer): starts it in this
// process on a free loopback port pair (base port for recS/iciS and its syslog on UDP, base port + 1 for the TCP database)
// with a temp data directory and an admin user, and lets a test act as the device and look at what
// clients stored. Its TLS certificate is made once per machine by make-cert.sh and trusted for Mono,
// so clients that accept only a certificate without errors connect to "localhost" or "127.0.0.1".
//
// Use from any test:  using (var rs = new RecordingServerFixture("4SM00001")) { ... rs.Host, rs.Port,
// rs.AdminCredential, rs.StartCall(...), rs.SetCallState(...), rs.EndCall(...), rs.AddCall(...),
// rs.Query(...), rs.GetConfig(...), rs.SetConfig(...), rs.AddUser(...) ... }
// RecordingServerFixture.Rel4("4SM00001") starts it as with --rel4: the older protocol's RecS queues at the base port instead of Rel5.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using com.selraren.RecordingServerStandIn;
using com.selraren.ServiceAPI;

namespace selraren.Tests.RecordingServer
{
    public sealed class RecordingServerFixture : IDisposable
    {
        public const string AdminUser = "admin";
        public const string AdminPassword = "admin-secret";
        public const string DefaultDatabase = com.selraren.RecordingServerStandIn.RecordingServer.DefaultDatabase;

        static readonly object certificateLock = new object();
        static string certificateFile;

        /// <summary>Certificate check of a client that accepts only a certificate without errors.</summary>
        public static readonly RemoteCertificateValidationCallback TrustedOnly = (s, c, ch, errors) => errors == SslPolicyErrors.None;

        public com.selraren.RecordingServerStandIn.RecordingServer Server { get; }
        public string Host => "localhost";
        public int Port { get; }
        public string DataDirectory { get; }

        /// <summary>Starts the stand-in with these devices (serial numbers such as "4SM00001", four ports).</summary>
        public RecordingServerFixture(params string[] devices) : this(false, devices)
        {
        }

        /// <summary>Starts the stand-in as with --rel4: the base port serves the older protocol (RecS queues) instead of Rel5.</summary>
        public static RecordingServerFixture Rel4(params string[] devices) => new RecordingServerFixture(true, devices);

        RecordingServerFixture(bool rel4, string[] devices)
        {
            DataDirectory = Path.Combine(Path.GetTempPath(), "recording-server-" + Guid.NewGuid().ToString("N"));
            for (int attempt = 0; ; attempt++)
            {
                Port = FreePortPair();
                try
                {
                    Server = new com.selraren.RecordingServerStandIn.RecordingServer(DataDirectory, Port, rel4 ? null : CertificateFile, AdminUser, AdminPassword, rel4);
                    Server.Start();
                    break;
                }
                catch (Exception) when (attempt < 5)   // the port pair was taken meanwhile
                {
                    Server?.Dispose();
                }
            }
            foreach (var serial in devices)
                Server.AddDevice(serial);
        }

        /// <summary>
        /// The .pfx of the stand-in: made once per machine and synced into Mono's trusted list once
        /// per test process by make-cert.sh (another certificate's sync would have replaced it).
        /// </summary>
        public static string CertificateFile
        {
            get
            {
                lock (certificateLock)
                {
                    if (certificateFile == null)
                    {
                        var script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "make-cert.sh");
                        using (var p = Process.Start(new ProcessStartInfo("bash", "\"" + script + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
                        {
                            certificateFile = p.StandardOutput.ReadToEnd().Trim();
                            p.WaitForExit(60000);
                        }
                    }
                    return certificateFile;
                }
            }
        }

        static int FreePortPair()
        {
            var random = new Random();
            while (true)
            {
                int port = random.Next(20000, 60000);
                if (IsFree(port) && IsFree(port + 1) && IsFreeUdp(port))
                    return port;
            }
        }

        static bool IsFree(int port)
        {
            try
            {
                var l = new TcpListener(IPAddress.Loopback, port);
                l.Start();
                l.Stop();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        static bool IsFreeUdp(int port)
        {
            try
            {
                new UdpClient(new IPEndPoint(IPAddress.Loopback, port)).Close();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public ICredential AdminCredential => Credential(AdminUser, AdminPassword);

        public static ICredential Credential(string user, string password) => new UserPassCredential(user, SecureStringHelper.CreateSecureString(password));

        // ---- the device ----

        /// <summary>A call starts on a port ("initiated" line-state event); returns its uid.</summary>
        public ulong StartCall(string serial, int port, string callingParty, string calledParty, string origination = "TE")
            => Server.StartCall(serial, port, callingParty, calledParty, origination);

        /// <summary>The call changes state, e.g. "alerting", "connectedAutomaticallyRecording".</summary>
        public void SetCallState(ulong uid, string eventName) => Server.SetCallState(uid, eventName);

        /// <summary>The call ends; a connected call is stored (row and recording) in the default database. Returns the stored uid or 0.</summary>
        public ulong EndCall(ulong uid) => Server.EndCall(uid);

        public void SetL1State(string serial, int port, bool active) => Server.SetL1State(serial, port, active);

        // ---- stored data ----

        /// <summary>Puts a row into the calls table EyeSDN (column name to value; "uid" is required) with an optional recording file.</summary>
        public void AddCall(IDictionary<string, object> columns, byte[] file = null, string database = DefaultDatabase) => Server.AddCall(database, columns, file);

        /// <summary>Runs SQL on a recordings database, or with global on the phone book ("phonebook"); values come back as text.</summary>
        public SqlResult Query(string sql, string database = DefaultDatabase, bool global = false) => Server.Query(database, sql, global);

        public string GetConfig(string path) => Server.State.GetValue(path);

        public void SetConfig(string path, string value) => Server.State.SetValue(path, value);

        /// <summary>Adds a user with a password, member of a group ("admin" may do everything).</summary>
        public void AddUser(string user, string password, string group = "admin")
        {
            lock (Server.State)
            {
                var record = new UserRecord { Group = group, DisplayName = user };
                Server.State.SetPassword(record, password);
                Server.State.Users[user] = record;
                Server.State.Save();
            }
        }

        public void Dispose()
        {
            Server.Dispose();
            try
            {
                Directory.Delete(DataDirectory, true);
            }
            catch
            {
            }
        }
    }
}
