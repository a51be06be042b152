using System;
using System.Net.Security;
using System.Security;
using System.Collections.Generic;
using System.Net.Sockets;

namespace com.selraren.ServiceAPI.Rel4
{
    partial class RecordingControlServiceClient : ServiceClient, IRecordingControlServiceClient, ILineStateNotification
    {
        // Server connections
        QueueLineState queue = null;
        ILineStateNotification lineStateNotification = null;

        public RecordingControlServiceClient() : base(null, 0, null, null, null)
        {
        }

        public RecordingControlServiceClient(string host, int baseTcpPort, RemoteCertificateValidationCallback remoteCertificateValidationCallback, AuthenticationRequestHandler authenticationRequestHandler, ICredential credential)
            : base(host, baseTcpPort, remoteCertificateValidationCallback, authenticationRequestHandler, credential)
        {
        }

        public override void Connect()
        {
            try
            {
                // This client passes itself as the notification target and forwards each callback
                // to whatever target is registered at that moment.
                queue = new QueueLineState(Host, BaseTcpPort, this);
            }
            catch
            {
                queue = null;
                throw;
            }
        }

        public override void Disconnect()
        {
            // The field is cleared before Dispose runs, so commands issued during or after
            // disconnect find a null queue and do nothing.
            QueueLineState queue = this.queue;
            this.queue = null;

            queue?.Dispose();
        }
        /// <summary>
        /// version of the service
        /// </summary>
        public string Version
        {
            get
            {
                return queue?.Version;
            }
        }

        public bool RequiresAuthentication
        {
            get
            {
                return false;
            }
        }

        public ICredential Credential
        {
            get
            {
                return null;
            }
        }

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// The finalizer path (disposing false) does not disconnect. The queue's own finalizer
        /// handles its cleanup.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Disconnect();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
        //
        // PUBLIC MEMBER FUNCTIONS BELOW
        //

        /// <summary>
        /// Register a notification target
        /// </summary>
        /// <param name="lineStateNotification">the target for the notification</param>
        public void RegisterLineStateNotification(ILineStateNotification lineStateNotification)
        {
            // Replaces any earlier target. Callbacks that arrive while no target is registered are
            // dropped.
            this.lineStateNotification = lineStateNotification;
        }

        /// <summary>
        /// Unregister a notification target
        /// </summary>
        public void UnregisterLineStateNotification()
        {
            lineStateNotification = null;
        }


        /// <summary>
        /// Force recorders to record even without a call mapping
        /// </summary>
        /// <param name="serial">the serial number of the recording unit - eg. "A123"</param>
        /// <param name="portName">the port identifier - eg. "A" for a T1/E1 Island</param>
        /// <param name="uid">the user id supplied in the 'identifyCall' command, 0=match any</param>
        /// <returns>null</returns>
        public CallState? KeepRecording(string serial, string portName, ulong uid)
        {
            // Does nothing when not connected. The command is fire-and-forget, so the result is
            // always null.
            queue?.KeepRecording(serial, portName, uid);
            return null;
        }

        /// <summary>
        /// Drop recordings which were marked 'wanted for recording' by the 'KeepRecording' command, but were removed by a 'MatchFilters' command without being active anytime yet
        /// </summary>
        /// <param name="serial">the serial number of the recording unit - eg. "A123"</param>
        /// <param name="portName">the port identifier - eg. "A" for a T1/E1 Island</param>
        /// <param name="uid">the user id supplied in the 'identifyCall' command, 0=match any</param>
        /// <returns>null</returns>
        public CallState? DropRecording(string serial, string portName, ulong uid)
        {
            queue?.DropRecording(serial, portName, uid);
            return null;
        }

        /// <summary>
        /// Enable/Restart recording on a recorder
        /// </summary>
        /// <param name="serial">the serial number of the recording unit - eg. "A123"</param>
        /// <param name="portName">the port identifier - eg. "A" for a T1/E1 Island</param>
        /// <param name="uid">the user id supplied in the 'identifyCall' command, 0=match any</param>
        /// <returns>null</returns>
        public CallState? StartRecording(string serial, string portName, ulong uid)
        {
            queue?.StartRecording(serial, portName, uid);
            return null;
        }

        /// <summary>
        /// Disable recording on a recorder
        /// </summary>
        /// <param name="serial">the serial number of the recording unit - eg. "A123"</param>
        /// <param name="portName">the port identifier - eg. "A" for a T1/E1 Island</param>
        /// <param name="uid">the user id supplied in the 'identifyCall' command, 0=match any</param>
        /// <returns>null</returns>
        public CallState? StopRecording(string serial, string portName, ulong uid)
        {
            queue?.StopRecording(serial, portName, uid);
            return null;
        }

        /// <summary>
        /// Cancels a recording on a recorder
        /// </summary>
        /// <param name="serial">the serial number of the recording unit - eg. "A123"</param>
        /// <param name="portName">the port identifier - eg. "A" for a T1/E1 Island</param>
        /// <param name="uid">the user id supplied in the 'identifyCall' command, 0=match any</param>
        /// <returns>null</returns>
        public CallState? MuteRecording(string serial, string portName, ulong uid)
        {
            queue?.MuteRecording(serial, portName, uid);
            return null;
        }

        /// <summary>
        /// Identify a call with a UID on a given port.
        /// </summary>
        /// <param name="eventTimeType">event time type, i.e. setup, ring , connect, transfer or disconnect</param>
        /// <param name="eventTime">the time of the event</param>
        /// <param name="serial">the serial number of the recording unit - eg. "A123"</param>
        /// <param name="portName">the port identifier - eg. "A" for a T1/E1 Island</param>
        /// <param name="uid">the 'unique id' associated with that call</param>
        /// <param name="channel">the port channel/timeslot/subaddress number</param>
        /// <param name="callingPartyNumber">the calling number, i.e. A-party</param>
        /// <param name="callingPartyName">the calling party name, i.e. A-party name</param>
        /// <param name="calledPartyNumber">the called number, i.e. B-party</param>
        /// <param name="calledPartyName">the called party name, i.e. B-party name</param>
        /// <param name="redirectPartyNumber">the redirecting number, i.e. C-party</param>
        /// <param name="redirectPartyName">the redirecting party name, i.e. C-party name</param>
        /// <param name="connectPartyNumber">the connected number, i.e. D-party</param>
        /// <param name="connectPartyName">the connected party name, i.e. D-party name</param>
        /// <param name="teleService">the teleservice information</param>
        /// <param name="origination">the origination of the call</param>
        /// <returns>the reference generated for the call</returns>
        public string IdentifyCall(EventTimeType eventTimeType, DateTime? eventTime, string serial, string portName, ulong? uid, int? channel, 
            string callingPartyNumber, string callingPartyName, string calledPartyNumber, string calledPartyName, 
            string redirectPartyNumber, string redirectPartyName, string connectPartyNumber, string connectPartyName,
            TeleService? teleService, Origination? origination)
        {
            // Slot 9 of the ext fields carries the generated "TC-" reference. It is sent to the
            // server and returned so the caller can match the call later. Slots 0 to 8 stay null
            // and go out as empty fields.
            string[] extInfo = new string[10];
            extInfo[9] = string.Format("TC-{0}", IdGenerator.NewId());
            // If not connected, nothing is sent, but a reference is still returned.
            queue?.AddExtendedCallInfo(serial, portName, uid, eventTimeType, eventTime, channel, null, 
                callingPartyNumber, callingPartyName, calledPartyNumber, calledPartyName, 
                redirectPartyNumber, redirectPartyName, connectPartyNumber, connectPartyName, 
                teleService, origination, extInfo);
            return extInfo[9];
        }

        /// <summary>
        /// Add meta information to a call
        /// </summary>
        /// <param name="uid">the user id of the call</param>
        /// <param name="ext">up to ten fields with metadata</param>
        public void AddInfo(ulong uid, string[] ext)
        {
            // Sent as a Setup event with no serial, port or party details, so the server matches
            // the metadata by uid alone.
            queue?.AddExtendedCallInfo(null, null, uid, EventTimeType.Setup, null, null, null, 
                null, null, null, null, 
                null, null, null, null, 
                null, null, ext);
        }

        /// <summary>
        /// Add a note to the recording
        /// </summary>
        /// <param name="uid">the user id of the call</param>
        /// <param name="note">the note</param>
        public void AddNote(ulong uid, string note)
        {
            queue?.AddNote(uid, note);
        }

        // CALLBACKS FROM QUEUES

        public void L1StateChange(IL1StateChangeParameter parameter)
        {
            lineStateNotification?.L1StateChange(parameter);
        }

        public void CallStateChange(ICallStateChangeParameter parameter)
        {
            lineStateNotification?.CallStateChange(parameter);
        }

        public void CallIdentificationReply(ICallIdentificationParameter parameter)
        {
            lineStateNotification?.CallIdentificationReply(parameter);
        }

        public void ExtendedCallInformationReply(IExtendedCallInformationParameter parameter)
        {
            lineStateNotification?.ExtendedCallInformationReply(parameter);
        }

        public void CommentReply(ICommentParameter parameter)
        {
            lineStateNotification?.CommentReply(parameter);
        }

        public void ErrorIndication(IErrorIndicationParameter parameter)
        {
            lineStateNotification?.ErrorIndication(parameter);
        }

        public void Log(ILogParameter parameter)
        {
            lineStateNotification?.Log(parameter);
        }

        public void ServiceConnectionStateChange(bool connected)
        {
            lineStateNotification?.ServiceConnectionStateChange(connected);
        }

        public void UpdateUserExtensionInfo(IEnumerable<UserExtensionInfo> userExtensionInfos)
        {
        }
    }
}
