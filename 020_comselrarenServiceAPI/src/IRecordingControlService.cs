/*
 * Extends ICommonService with control of recordings. Per-call actions are keyed by device serial,
 * port name and 64-bit uid, and each returns a nullable CallState. It also provides call
 * identification from party details, extra info and notes, RTP media toggling, and line-state
 * notification registration.
 */
using System;

namespace com.selraren.ServiceAPI
{
    public interface IRecordingControlService : ICommonService
    {
        void RegisterLineStateNotification(ILineStateNotification lineStateNotification);
        void UnregisterLineStateNotification();

        CallState? KeepRecording(string serial, string portName, UInt64 uid);
        CallState? DropRecording(string serial, string portName, UInt64 uid);
        CallState? StartRecording(string serial, string portName, UInt64 uid);
        CallState? StopRecording(string serial, string portName, UInt64 uid);
        CallState? MuteRecording(string serial, string portName, UInt64 uid);
        /// <summary>
        /// eventTime, uid, channel, teleService and origination are nullable, so callers can leave
        /// out whatever is unknown.
        /// </summary>
        string IdentifyCall(EventTimeType eventTimeType, DateTime? eventTime,
            string serial, string portName, UInt64? uid, int? channel,
            string callingPartyNumber, string callingPartyName, string calledPartyNumber, string calledPartyName,
            string redirectPartyNumber, string redirectPartyName, string connectPartyNumber, string connectPartyName,
            TeleService? teleService, Origination? origination);
  		/// <summary>
  		/// ext is a params array, so any number of strings may follow the uid.
  		/// </summary>
  		void AddInfo(UInt64 uid, params string[] ext);
		void AddNote(UInt64 uid, string note);
        void EnableRtpMedia(bool enable, UInt64 uid, string inboundSdp, string outboundSdp);
    }
}
