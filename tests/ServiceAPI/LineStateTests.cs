using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using com.selraren.ServiceAPI;
using Newtonsoft.Json.Linq;
using Xunit;

namespace selraren.Tests.ServiceAPI
{
    public class LineStateTests
    {
        private class Listener : ILineStateNotification
        {
            public BlockingCollection<ICallStateChangeParameter> Calls = new BlockingCollection<ICallStateChangeParameter>();
            public void L1StateChange(IL1StateChangeParameter parameter) { }
            public void CallStateChange(ICallStateChangeParameter parameter) => Calls.Add(parameter);
            public void CallIdentificationReply(ICallIdentificationParameter parameter) { }
            public void ExtendedCallInformationReply(IExtendedCallInformationParameter parameter) { }
            public void CommentReply(ICommentParameter parameter) { }
            public void ErrorIndication(IErrorIndicationParameter parameter) { }
            public void Log(ILogParameter parameter) { }
            public void ServiceConnectionStateChange(bool connected) { }
        }

        [Fact(Timeout = 30000)]
        public Task Rel5LineStateEventReachesTheListenerAsACallStateChange() => Task.Run(() =>
        {
            using (var server = new FakeRel5Service("recS", request =>
            {
                switch ((string)request["req"])
                {
                    case "authUserPassword":
                        return new object[] { FakeRel5Service.Response(request, null) };
                    case "enableLineStateEvents":
                        return new object[] { FakeRel5Service.Response(request, null), new JObject { ["v"] = "1.0", ["id"] = 99, ["evt"] = "eventLineState",
                            ["data"] = new JObject { ["eventName"] = "connectedAutomaticallyRecording", ["uid"] = 42, ["messageTime"] = "01.02.2024-10:00:00.000000",
                                ["timestamp"] = "01.02.2024-09:59:58.500000", ["source"] = "E1M00001.a/3", ["callingParty"] = "201", ["calledParty"] = "0301234",
                                ["teleservice"] = 0, ["origination"] = "TE", ["cause"] = 0 } } };
                }
                return new object[0];
            }))
            using (var client = RecordingControlServiceClientFactory.Create("localhost", server.Port, (s, c, ch, e) => true, null,
                new UserPassCredential("agent", SecureStringHelper.CreateSecureString("pw"))))
            {
                var listener = new Listener();
                client.RegisterLineStateNotification(listener);
                Assert.True(listener.Calls.TryTake(out var call, 10000));
                Assert.Equal("E1M00001", call.Serial);
                Assert.Equal("A", call.PortName);
                Assert.Equal(CallState.ConnectedRecordAutomatically, call.CallState);
                Assert.Equal(42UL, call.Uid);
                Assert.Equal("201", call.CallingParty);
                Assert.Equal(TeleService.Speech_ALAW, call.TeleService);
                Assert.Equal(Origination.TE, call.Origination);
            }
        });
    }
}
