/*
 * Bridges the recording control service to the Host, Probe, Port and Call model. Connect creates
 * the service client, Start registers this object for line-state and call-state notifications, and
 * Stop and Disconnect undo those steps. The notification methods run on the service's threads:
 * they find the Port through the host, update its activation and call list, let the Call process
 * the message, and raise CallChanged. The recording commands pass straight through to the service.
 */
using System.Collections.Generic;
using System.Net.Security;

using com.selraren.ServiceAPI;

namespace com.selraren.Data
{
  internal class LineStateTrackerClient : ILineStateNotification, IServiceConnectionStateNotification
  {
    /// <summary>
    /// Null until Connect succeeds, and null again after Disconnect.
    /// </summary>
    private IRecordingControlServiceClient? recordingControlService;
    private readonly Host host;

    public delegate void CallChangedHandler(Probe probe, Port port, Call call, CallState callState);
    public event CallChangedHandler? CallChanged;

    public LineStateTrackerClient(Host host)
    {
      this.host = host;
    }

    /// <summary>
    /// Any exception from creating the client is swallowed and reported as false, and the field
    /// keeps its previous value.
    /// </summary>
    public bool Connect(RemoteCertificateValidationCallback remoteCertificateValidationCallback, AuthenticationRequestHandler authenticationRequestHandler,
      ICredential? credential = null)
    {
      bool success = true;
      try
      {
        recordingControlService = RecordingControlServiceClientFactory.Create(host.Name, host.Port, remoteCertificateValidationCallback, authenticationRequestHandler, credential);
      }
      catch
      {
        success = false;
      }
      return success;
    }

    public void Disconnect()
    {
      if (recordingControlService != null)
      {
        recordingControlService.Dispose();
        recordingControlService = null;
      }
    }

    /// <summary>
    /// Returns true without doing anything when not connected, and returns false only if
    /// registration throws.
    /// </summary>
    public bool Start()
    {
      bool success = true;
      if (recordingControlService != null)
      {
        try
        {
          recordingControlService.RegisterLineStateNotification(this);
        }
        catch
        {
          success = false;
        }
      }
      return success;
    }

    /// <summary>
    /// Every exception is swallowed, including the one raised when no client exists, so calling
    /// Stop before Connect or calling it twice is silent.
    /// </summary>
    public void Stop()
    {
      try
      {
        recordingControlService!.UnregisterLineStateNotification();
      }
      catch { }
    }

    public ICredential? Credential => recordingControlService?.Credential;

    /// <summary>
    /// On a miss, refreshes the host with Update and tries once more, so a port added after the
    /// last refresh can still be found; a second miss returns null.
    /// </summary>
    private Port? LookUpPort(string serial, string portName)
    {
      Port? port = host.LookUpPort(serial, portName);
      if (port == null)
      {
        host.Update();
        port = host.LookUpPort(serial, portName);
      }
      return port;
    }

    /// <summary>
    /// The recording commands address a call by probe serial, port name and uid, and return the
    /// state the service reports; they throw unless Connect has succeeded.
    /// </summary>
    public CallState? KeepRecording(string serial, string portName, ulong uid)
    {
      return recordingControlService!.KeepRecording(serial, portName, uid);
    }

    public CallState? DropRecording(string serial, string portName, ulong uid)
    {
      return recordingControlService!.DropRecording(serial, portName, uid);
    }

    public CallState? StartRecording(string serial, string portName, ulong uid)
    {
      return recordingControlService!.StartRecording(serial, portName, uid);
    }
    public CallState? StopRecording(string serial, string portName, ulong uid)
    {
      return recordingControlService!.StopRecording(serial, portName, uid);
    }

    public CallState? MuteRecording(string serial, string portName, ulong uid)
    {
      return recordingControlService!.MuteRecording(serial, portName, uid);
    }

    /// <summary>
    /// Each part is sent only when it is non-empty; the additional note goes into the ninth of ten
    /// info fields, and the other fields are left empty.
    /// </summary>
    public void AddNotes(string serial, string portName, ulong uid, string note, string additionalNote)
    {
      if (!string.IsNullOrEmpty(note))
      {
        recordingControlService!.AddNote(uid, note);
      }
      if (!string.IsNullOrEmpty(additionalNote))
      {
        recordingControlService!.AddInfo(uid, new string[] { "", "", "", "", "", "", "", "", additionalNote, "" });
      }
    }

    public void EnableRtpMedia(bool enable, ulong uid, string inboundSdp, string outboundSdp)
    {
      recordingControlService!.EnableRtpMedia(enable, uid, inboundSdp, outboundSdp);
    }

    // Methods called asynchronously from (different thread!) external source!
    #region Methods called from external source
    #region Interface ILineStateNotification
    public void L1StateChange(IL1StateChangeParameter parameter)
    {
      Logging.Debug("Message from " + parameter.Serial + parameter.PortName + "@" + host.Name + ": " + parameter.L1State.ToString());
      Port? port = LookUpPort(parameter.Serial, parameter.PortName);
      if (port != null)
      {
        // Only Activated and Deactivated change the port; any other layer-1 state is logged and
        // ignored.
        switch (parameter.L1State)
        {
          case L1State.Activated:
            port.Activated = true;
            break;

          case L1State.Deactivated:
            // Locks the same monitor that Port's own methods use, so no call can be added between
            // clearing the list and marking the port inactive. The copy lets RemoveCall change the
            // list during the loop. PortDeactivated handlers run while this lock is held.
            lock (port)
            {
              foreach (Call call in new List<Call>(port.Calls))
              {
                port.RemoveCall(call);
              }
              port.Activated = false;
            }
            break;
        }
      }
    }

    public void CallStateChange(ICallStateChangeParameter parameter)
    {
      Logging.Debug("Message from " + parameter.Serial + parameter.PortName + "/" + parameter.QueueName + "@" + host.Name + ": " + parameter.CallState.ToString() + " (" + parameter.TeleService.ToString() + ")");
      Port? port = host.LookUpPort(parameter.Serial, parameter.PortName);
      // A Released message for an inactive port is dropped. Any other message for a known port
      // marks it active, so call traffic also implies layer-1 activation.
      if (port != null && (port.Activated || parameter.CallState != CallState.Released))
      {
        port.Activated = true;
        // The ULaw services map to ULaw; A-law and the unqualified speech, audio, telephony and
        // fax services map to ALaw; RTP maps to RTP; any other service stays Unknown.
        AudioFormat audioFormat = AudioFormat.Unknown;
        switch (parameter.TeleService)
        {
          case TeleService.Speech_ULAW:
          case TeleService.Audio_3__1kHz_ULAW:
          case TeleService.Telephony_3__1kHz_ULAW:
            audioFormat = AudioFormat.ULaw;
            break;
          case TeleService.Speech_ALAW:
          case TeleService.Speech:
          case TeleService.Audio_3__1kHz_ALAW:
          case TeleService.Audio_3__1kHz:
          case TeleService.Audio_7kHz:
          case TeleService.Telephony_3__1kHz_ALAW:
          case TeleService.Telephony_3__1kHz:
          case TeleService.Telephony_7kHz:
          case TeleService.Fax_Group_2___3:
          case TeleService.Fax_Group_3C:
          case TeleService.Fax_Group_4:
            audioFormat = AudioFormat.ALaw;
            break;
          case TeleService.RTP:
            audioFormat = AudioFormat.RTP;
            break;
        }
        // A uid not yet on the port starts a new Call; for a known call only the audio format is
        // refreshed before the message is applied.
        Call? call = port.LookUpCall(parameter.Uid);
        if (call == null)
        {
          call = new Call(port, parameter.QueueName, audioFormat);
          port.AssociateCall(call);
        }
        else
        {
          call.AudioFormat = audioFormat;
        }
        // When ProcessMessage returns false the call is removed from the port, but CallChanged is
        // still raised with its final state so listeners see the call end.
        if (!call.ProcessMessage(parameter))
        {
          port.RemoveCall(call);
        }
        CallChanged?.Invoke(port.Probe, port, call, call.CallState);
      }
    }

    public void CallIdentificationReply(ICallIdentificationParameter parameter)
    {
      Logging.Debug("Message from " + host.Name + ": call identification (" + parameter.RequestId + ")" +
        (parameter.Success ? "ok " : "failed ") + parameter.Uid.ToString());
    }

    public void ExtendedCallInformationReply(IExtendedCallInformationParameter parameter)
    {
      Logging.Debug("Message from " + parameter.Serial + parameter.PortName + "/" + parameter.QueueName + "@"
        + host.Name + ": extended call information " + (parameter.Success ? "ok " : "failed ") + parameter.Uid.ToString() +
        " (" + parameter.Ext[0] + ", " + parameter.Ext[1] + ", " + parameter.Ext[2] + ", " + parameter.Ext[3] + ", " + parameter.Ext[4] + ", " + parameter.Ext[5] + ", " +
        parameter.Ext[6] + ", " + parameter.Ext[7] + ", " + parameter.Ext[8] + ", " + parameter.Ext[9] + ", )");
      // The reply is applied only when it succeeded, and only to a still-active port whose call is
      // not yet released; otherwise it is only logged.
      if (parameter.Success)
      {
        Port? port = host.LookUpPort(parameter.Serial, parameter.PortName);
        if (port != null && port.Activated)
        {
          Call? call = port.LookUpCall(parameter.Uid);
          if (call != null && call.CallState != CallState.Released)
          {
            call.ProcessExtendedCallInformationReply(parameter);
            CallChanged?.Invoke(port.Probe, port, call, call.CallState);
          }
        }
      }
    }

    public void CommentReply(ICommentParameter parameter)
    {
      Logging.Debug("Message from " + parameter.Serial + parameter.PortName + "/" + parameter.QueueName + "@"
        + host.Name + ": comment " + (parameter.Success ? "ok " : "failed ") + parameter.Uid.ToString() +
        " (" + parameter.Comment + ")");
      // Uses the same filter as the extended information reply: success, an active port, and a
      // call not yet released.
      if (parameter.Success)
      {
        Port? port = host.LookUpPort(parameter.Serial, parameter.PortName);
        if (port != null && port.Activated)
        {
          Call? call = port.LookUpCall(parameter.Uid);
          if (call != null && call.CallState != CallState.Released)
          {
            call.ProcessCommentReply(parameter);
            CallChanged?.Invoke(port.Probe, port, call, call.CallState);
          }
        }
      }
    }

    #endregion Interface ILineStateNotification
    #region Interface IServiceConnectionStateNotification
    /// <summary>
    /// Connection state changes and error indications are received here but not acted on.
    /// </summary>
    public void ServiceConnectionStateChange(bool connected)
    {
    }

    public void ErrorIndication(IErrorIndicationParameter parameter)
    {
    }

    /// <summary>
    /// Log messages from either side of the service connection go to the debug log, prefixed with
    /// their origin.
    /// </summary>
    public void Log(ILogParameter parameter)
    {
      Logging.Debug((parameter.Origination == MessageOrigination.Client ? "Client: " : "Server: ") + parameter.Message);
    }
    #endregion Interface IServiceConnectionStateNotification
    #endregion Methods called from external source
  }
}
