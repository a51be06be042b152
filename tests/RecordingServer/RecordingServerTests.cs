using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using com.selraren;
using com.selraren.ServiceAPI;
using Xunit;

namespace selraren.Tests.RecordingServer
{
    /// <summary>020 ServiceAPI's clients against the recording-server stand-in over loopback.</summary>
    public class RecordingServerTests
    {
        [Fact(Timeout = 60000)]
        public Task PasswordLogInThenConfigurationValueIsStoredAndReadBack() => Task.Run(() =>
        {
            using (var rs = new RecordingServerFixture())
            {
                using (var client = ConfigurationServiceClientFactory.Create(rs.Host, rs.Port, RecordingServerFixture.TrustedOnly, null, rs.AdminCredential))
                {
                    client.SetString("emailList/000", "ops@example.org");
                    client.SetInt("emailList/count", 1);
                    Assert.Equal("ops@example.org", client.GetString("emailList/000"));
                    Assert.Equal(1, client.GetInt("emailList/count"));
                    Assert.Equal(new[] { "000", "count" }, client.ValueNames("emailList").OrderBy(n => n));
                    Assert.Equal(new[] { "collector", "emailList", "folderList" }, client.SubKeyNames("").OrderBy(n => n));
                    client.DeleteValue("emailList/000");
                    Assert.Throws<IllegalConfigurationRequest>(() => client.GetString("emailList/000"));
                }
                Assert.Equal("1", rs.GetConfig("emailList/count"));
                Assert.Throws<AuthenticationFailedException>(() =>
                    ConfigurationServiceClientFactory.Create(rs.Host, rs.Port, RecordingServerFixture.TrustedOnly, null, RecordingServerFixture.Credential("admin", "wrong")));
            }
        });

        [Fact(Timeout = 60000)]
        public Task RsaKeyLogInWithARegisteredKeyOnly() => Task.Run(() =>
        {
            using (var rs = new RecordingServerFixture())
            using (var key = new RSACryptoServiceProvider(2048))
            using (var otherKey = new RSACryptoServiceProvider(2048))
            {
                rs.AddUser("agent", "pw", "admin");
                var pem = new StringWriter();
                RSAPem.ToPublicPem(key, pem);
                using (var admin = ConfigurationServiceClientFactory.Create(rs.Host, rs.Port, RecordingServerFixture.TrustedOnly, null, rs.AdminCredential))
                    admin.AddPublicRsaUserKey("agent", pem.ToString());

                using (var client = ConfigurationServiceClientFactory.Create(rs.Host, rs.Port, RecordingServerFixture.TrustedOnly, null, new RsaPubKeyCredential("agent", key)))
                    Assert.Equal("agent", ((ICommonServiceClient)client).GetUserInfo().User);
                Assert.Throws<AuthenticationFailedException>(() =>
                    ConfigurationServiceClientFactory.Create(rs.Host, rs.Port, RecordingServerFixture.TrustedOnly, null, new RsaPubKeyCredential("agent", otherKey)));
            }
        });

        [Fact(Timeout = 60000)]
        public Task CallsAreInsertedAndSelectedWithSqlAndTheChangeIsAnnounced() => Task.Run(() =>
        {
            using (var rs = new RecordingServerFixture())
            using (var db = DatabaseServiceClientFactory.Create(rs.Host, rs.Port, RecordingServerFixture.TrustedOnly, null, rs.AdminCredential))
            {
                Assert.Contains(RecordingServerFixture.DefaultDatabase, db.Databases);
                db.UseDatabase(RecordingServerFixture.DefaultDatabase);
                var inserted = new BlockingCollection<ulong>();
                db.RegisterDatabaseChangeNotification((ins, upd, del) => { foreach (var uid in ins ?? new ulong[0]) inserted.Add(uid); });

                db.ExecSql("insert into EyeSDN (uid, callingParty, calledParty, setupTime) values (4711, '201', '0301234', '2024-05-06 07:08:09');");
                var records = new List<Dictionary<string, object>>();
                db.ExecSqlGetRecords("select uid, callingParty, setupTime, seq from EyeSDN where [uid] = 4711;", (n, r) => records.Add(r));

                Assert.True(inserted.TryTake(out var announced, 5000));
                Assert.Equal(4711UL, announced);
                var record = Assert.Single(records);
                Assert.Equal("201", record["callingParty"]);
                Assert.Equal("2024-05-06 07:08:09", record["setupTime"]);
                Assert.IsType<string>(record["seq"]);
                Assert.Throws<IllegalConfigurationRequest>(() => db.ExecSql("select nothing from nowhere;"));
            }
        });

        [Fact(Timeout = 60000)]
        public Task RecordingFileIsDownloaded() => Task.Run(() =>
        {
            using (var rs = new RecordingServerFixture())
            {
                var content = Enumerable.Range(0, 200000).Select(i => (byte)(i * 7)).ToArray();
                rs.AddCall(new Dictionary<string, object> { ["uid"] = 99L, ["callingParty"] = "201" }, content);
                var downloads = Path.Combine(rs.DataDirectory, "downloads");
                using (var db = DatabaseServiceClientFactory.Create(rs.Host, rs.Port, RecordingServerFixture.TrustedOnly, null, rs.AdminCredential))
                {
                    db.SetDownloadPath(downloads);
                    db.UseDatabase(RecordingServerFixture.DefaultDatabase);
                    var file = db.GetFile(99, "", out var md5);
                    Assert.Equal(content, File.ReadAllBytes(file));
                    using (var m = MD5.Create())
                        Assert.Equal(m.ComputeHash(content), md5);
                }
            }
        });

        [Fact(Timeout = 60000)]
        public Task PhoneBookOverTheTcpDatabaseOf016sDbConnection() => Task.Run(() =>
        {
            using (var rs = new RecordingServerFixture())
            using (var db = new dbConnection(rs.Host, rs.Port + 1))
            {
                Assert.Equal(new[] { RecordingServerFixture.DefaultDatabase }, db.databases);
                db.openGlobalDatabase("phonebook");
                Assert.Equal(0, db.execSql("begin transaction;", null));
                Assert.Equal(0, db.execSql("insert into persons (key, name, description) values (5,'O''Neil','supplier');\n", null));
                Assert.Equal(7, db.execSql("select nothing from nowhere;\n", null));
                Assert.Equal(0, db.execSql("commit transaction;", null));

                var records = new List<ArrayList>();
                Assert.Equal(0, db.execSql("select id, name, description from persons where key=5;\n", (n, r) => records.Add(r)));
                Assert.Equal(new object[] { "id", "name", "description" }, records[0].ToArray());
                Assert.Equal(new object[] { "1", "O'Neil", "supplier" }, records[1].ToArray());
            }
        });

        class Listener : ILineStateNotification
        {
            public readonly BlockingCollection<ICallStateChangeParameter> Calls = new BlockingCollection<ICallStateChangeParameter>();
            public void L1StateChange(IL1StateChangeParameter parameter) { }
            public void CallStateChange(ICallStateChangeParameter parameter) => Calls.Add(parameter);
            public void CallIdentificationReply(ICallIdentificationParameter parameter) { }
            public void ExtendedCallInformationReply(IExtendedCallInformationParameter parameter) { }
            public void CommentReply(ICommentParameter parameter) { }
            public void ErrorIndication(IErrorIndicationParameter parameter) { }
            public void Log(ILogParameter parameter) { }
            public void ServiceConnectionStateChange(bool connected) { }
        }

        [Fact(Timeout = 60000)]
        public Task InjectedCallReachesTheLineStateListenerAndIsStoredWhenItEnds() => Task.Run(() =>
        {
            using (var rs = new RecordingServerFixture("4SM00001"))
            using (var control = RecordingControlServiceClientFactory.Create(rs.Host, rs.Port, RecordingServerFixture.TrustedOnly, null, rs.AdminCredential))
            {
                var listener = new Listener();
                control.RegisterLineStateNotification(listener);
                var uid = rs.StartCall("4SM00001", 1, "201", "0301234");

                Assert.True(listener.Calls.TryTake(out var initiated, 5000));
                Assert.Equal(CallState.Initiated, initiated.CallState);
                Assert.Equal("4SM00001", initiated.Serial);
                Assert.Equal("B", initiated.PortName);
                Assert.Equal("201", initiated.CallingParty);

                rs.SetCallState(uid, "connectedAutomaticallyRecording");
                Assert.Equal(CallState.ConnectedRecordManually, control.StartRecording("4SM00001", "B", uid));
                Assert.Equal(uid, rs.EndCall(uid));
                var row = Assert.Single(rs.Query("select callingParty, port from EyeSDN where uid = " + uid + ";").Rows);
                Assert.Equal(new[] { "201", "1" }, row);
            }
        });
    }
}
