/*
 * Checks that QueueLineState, connected to a release-4 recording-server fixture, reports one
 * call's state changes in order to its notification listener. The Listener keeps each call-state
 * change in a blocking collection and signals on any layer-1 event. The test repeats the layer-1
 * state until that signal arrives, then starts, connects and ends one call. It then takes four
 * events and checks each one's state, uid, device serial, port name and both parties.
 */
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using com.selraren.recsClient;
using selraren.Tests.RecordingServer;
using Xunit;

namespace selraren.Tests.recsClient
{
    public class QueueLineStateTests
    {
        private class Listener : IQueueLineStateNotification
        {
            /// <summary>
            /// Calls is filled on the queue's notification thread and drained by the test, so
            /// TryTake can block until an event arrives.
            /// </summary>
            public readonly BlockingCollection<QueueLineState.CallStateChangeParameter> Calls = new BlockingCollection<QueueLineState.CallStateChangeParameter>();
            public readonly ManualResetEventSlim L1 = new ManualResetEventSlim();
            public void queueStateChange(bool connected) { }
            public void l1StateChange(QueueLineState.L1StateChangeParameter parameter) => L1.Set();
            public void callStateChange(QueueLineState.CallStateChangeParameter parameter) => Calls.Add(parameter);
            public void extendedCallInformationReply(QueueLineState.ExtendedCallInformationParameter parameter) { }
            public void commentReply(QueueLineState.CommentParameter parameter) { }
            public void errorIndication(QueueLineState.ErrorIndicationParameter parameter) { }
            public void log(QueueLineState.LogParameter parameter) { }
        }

        [Fact(Timeout = 30000)]
        public Task DeliversTheEventsOfACallOnTheDevice() => Task.Run(() =>
        {
            var listener = new Listener();
            using (var rs = RecordingServerFixture.Rel4("4SM00001"))
            using (new QueueLineState(rs.Host, rs.Port, listener))
            {
                // the queue is selected once the device's layer-1 events reach the listener
                while (!listener.L1.Wait(200))
                    rs.SetL1State("4SM00001", 1, true);
                var uid = rs.StartCall("4SM00001", 1, "201", "0301234");
                rs.SetCallState(uid, "connectedAutomaticallyRecording");
                // Ending the call is expected to yield two events in this order:
                // DisconnectedWaitingForCallMatch, then Released.
                rs.EndCall(uid);
                foreach (var state in new[] { QueueLineState.CallState.Initiated, QueueLineState.CallState.ConnectedRecordAutomatically,
                    QueueLineState.CallState.DisconnectedWaitingForCallMatch, QueueLineState.CallState.Released })
                {
                    // TryTake returns false after five seconds without an event, so a missing
                    // event fails here instead of blocking until the 30-second test timeout.
                    Assert.True(listener.Calls.TryTake(out var call, 5000));
                    Assert.Equal(state, call.callState);
                    Assert.Equal(uid, call.uid);
                    Assert.Equal("4SM00001", call.serial);
                    Assert.Equal("B", call.portName);
                    Assert.Equal("201", call.callingParty);
                    Assert.Equal("0301234", call.calledParty);
                }
            }
        });
    }
}
