// Stand-in for the telephone system behind TAPI (not part of the JulMar.Atapi API): a try adds the
// lines here and raises calls, state changes and transfers on them. TapiManager sees these lines;
// the events reach the applications that monitor them, on the thread of the caller.
using System;
using System.Collections.Generic;
using System.Linq;

namespace JulMar.Atapi
{
    public static class TelephoneSystem
    {
        private static readonly List<TapiLine> lines = new List<TapiLine>();

        public static bool Available
        {
            get { return true; }
        }

        public static IList<TapiLine> Lines
        {
            get
            {
                lock (lines)
                {
                    return lines.ToList();
                }
            }
        }

        public static TapiLine AddLine(string name, string switchInfo, bool supportsVoiceCalls, params string[] addresses)
        {
            var line = new TapiLine(name, new LineCapabilities(supportsVoiceCalls, switchInfo), addresses);
            lock (lines)
            {
                lines.Add(line);
            }
            return line;
        }

        public static void Reset()
        {
            lock (lines)
            {
                lines.Clear();
            }
        }

        /// <summary>
        /// A new call appears on an address (state Idle until SetState).
        /// </summary>
        public static TapiCall NewCall(TapiAddress address, CallOrigins origin, CallReasons reason,
            string callerId, string callerName, string calledId, string calledName, long relatedId = 0)
        {
            var call = new TapiCall(address, relatedId, origin, reason)
            {
                CallerId = callerId,
                CallerName = callerName,
                CalledId = calledId,
                CalledName = calledName
            };
            address.Line.Add(call);
            return call;
        }

        public static void SetState(TapiCall call, CallState state, ConnectModes mode = ConnectModes.Owner)
        {
            CallState oldState = call.CallState;
            call.CallState = state;
            call.LastEventTime = DateTime.Now;
            call.Address.Line.RaiseCallState(call, oldState, mode);
        }

        public static void SetConnected(TapiCall call, string connectedId, string connectedName)
        {
            call.ConnectedId = connectedId;
            call.ConnectedName = connectedName;
            call.Address.Line.RaiseCallInfo(call, ChangeTypes.ConnectedId);
        }

        /// <summary>
        /// Transfers a call to another address (whose user is targetName): the new leg is offered
        /// there, related to the call and redirected from its address; then the transferred leg is
        /// disconnected and goes idle.
        /// </summary>
        public static TapiCall Transfer(TapiCall call, TapiAddress target, string targetName)
        {
            TapiCall leg = NewCall(target, call.CallOrigin, CallReasons.Transfer,
                call.CallerId, call.CallerName, target.Address, targetName, call.Id);
            leg.RedirectingId = call.Address.Address;
            leg.RedirectionId = target.Address;
            leg.ConnectedId = call.ConnectedId;
            leg.ConnectedName = call.ConnectedName;
            SetState(leg, CallState.Offering);
            SetState(call, CallState.Disconnected);
            SetState(call, CallState.Idle);
            return leg;
        }
    }
}
