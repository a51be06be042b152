/*
 * Receives line and call state notifications for one host from a recsClient.QueueLineState
 * connection and applies them to that host's ports, channels and calls. connect or start opens the
 * connection with this object as the notification sink, and stop disposes it. The recording and
 * note methods forward commands over that connection. A line state change updates a port's
 * activation and clears its calls. A call state change finds or creates the Call on the matching
 * channel, passes it the message and raises CallChanged.
 */
using System.Collections;

namespace com.selraren.Data
{
	internal class LineStateTrackerClient : recsClient.IQueueLineStateNotification, recsClient.IQueueNotification
	{
		public delegate void CallChangedHandler(Probe probe,Port port,Call call,recsClient.QueueLineState.CallState callState);
		public event CallChangedHandler CallChanged;

		/// <summary>
		/// Null while not connected; the command methods use it directly, so they need a successful
		/// connect first.
		/// </summary>
		private recsClient.QueueLineState queue = null;
		private Host host;

		public LineStateTrackerClient(Host host) 
        {
			this.host = host;
        }

		/// <summary>
		/// Any exception while opening the connection yields false and leaves queue null, so a
		/// later start can try again.
		/// </summary>
		public bool connect()
		{
			bool success = true;

			try 
			{
				queue = new recsClient.QueueLineState(host.Name, host.Port, this);
			}
			catch
			{
				success = false;
			}

			return success;
		}

		public void start()
		{
			// start ignores connect's result, so a failed attempt is left for the next start.
			if (queue==null)
			{
				connect();
			}
		}

		public void stop()
		{
			if (!(queue==null))
			{
				queue.Dispose();
				queue = null;
			}
		}

		/// <summary>
		/// When the port is unknown, this calls host.update and looks it up a second time, so a
		/// port that appeared since the last update can still be found. A second null means the
		/// caller drops the message.
		/// </summary>
		private Port lookUpPort(string serial,string portName)
		{
			Port port = host.lookUpPort(serial,portName);
						
            if(port == null)
			{
                // unknown port, perhaps new
				host.update();
				port = host.lookUpPort(serial,portName);
			}

			return port;
		}

		#region public methods

		/// <summary>
		/// These methods forward to the queue and throw NullReferenceException when no connection
		/// is open.
		/// </summary>
		public void keepRecording(string serial,string portName,ulong uid)
		{
			queue.keepRecording(serial,portName,uid);
		}

		public void dropRecording(string serial,string portName,ulong uid)
		{
			queue.dropRecording(serial,portName,uid);
		}

        public void startRecording(string serial, string portName, ulong uid)
        {
            queue.startRecording(serial, portName, uid);
        }

		public void stopRecording(string serial,string portName,ulong uid)
		{
			queue.stopRecording(serial,portName,uid);
		}

		public void muteRecording(string serial,string portName,ulong uid)
		{
			queue.muteRecording(serial,portName,uid);
		}

		public void addNotes(string serial,string portName,ulong uid,string note,string addtionalNote)
		{
			// Each note is sent only when it is non-empty. The additional note travels as the
			// ninth entry of a ten-entry string array passed to addExtendedCallInfo, with every
			// other field null.
			if (!string.IsNullOrEmpty(note))
			{
				queue.addNote(serial,portName,uid,note);
			}

			if (!string.IsNullOrEmpty(addtionalNote))
			{
				queue.addExtendedCallInfo(serial,portName,uid,recsClient.QueueLineState.EventTimeType.Undefined,null,null,null,null,null,null,null,null,null,null,null,null,null,new string[] { null,null,null,null,null,null,null,null,addtionalNote,null });
			}
		}
		#endregion

		#region i_queue_line_state_notification implementation

		public void l1StateChange(recsClient.QueueLineState.L1StateChangeParameter parameter)
		{
            Logging.debug("Message from " + parameter.serial + parameter.portName + "@" + host.Name + ": " + parameter.l1State.ToString());

            Port port = lookUpPort(parameter.serial,parameter.portName);

			if (port!=null)
			{
				switch (parameter.l1State)
				{
					// On Disconnected, every call on every channel is removed before the port is
					// marked inactive; other line states are ignored.
					case recsClient.QueueLineState.L1State.Disconnected : foreach (Channel channel in port.Channels) { foreach (Call tcall in channel.Calls) { channel.removeCall(tcall); } } port.Activated = false; break;
					case recsClient.QueueLineState.L1State.Connected    : port.Activated = true;  break;
				}
			}
		}

		public void callStateChange(recsClient.QueueLineState.CallStateChangeParameter parameter)
		{
            Logging.debug("Message from " + parameter.serial + parameter.portName + "/" + parameter.queueName + "@" + host.Name + ": " + parameter.callState.ToString()
                + " (" + parameter.teleService.ToString() + ")");
			
			// Unlike l1StateChange, this lookup does not refresh the host, so a call message for
			// an unknown port is dropped.
			Port port = host.lookUpPort(parameter.serial,parameter.portName);

			if (port!=null)
			{
                // An Idle message for an inactive port is ignored; any other message marks the
                // port active first.
                if (port.Activated || (parameter.callState != recsClient.QueueLineState.CallState.Idle))
                {
                    port.Activated = true;

                    Channel channel = port.lockUpChannel(parameter.queueName);

                    if (channel != null)
                    {
                        Audio.BaseAudio.AudioFormat audioFormat = Audio.BaseAudio.AudioFormat.Unknown;
                        // Speech-type services map to ALaw, three other services to ULaw and
                        // RtpPassThrough to RTP; anything else stays Unknown.
                        switch (parameter.teleService)
                        {
                            case recsClient.Queue.TeleService.SpeechUnspecific:
                            case recsClient.Queue.TeleService.Speech:
                            case recsClient.Queue.TeleService.AudioGroup:
                            case recsClient.Queue.TeleService.AudioShortMessageService:
                            case recsClient.Queue.TeleService.AudioPagingServices:
                            case recsClient.Queue.TeleService.AudioMessageWaitingIndication: audioFormat = Audio.BaseAudio.AudioFormat.ALaw; break;

                            case recsClient.Queue.TeleService.AlternatingSpeechG4FacsimileGroup : audioFormat = Audio.BaseAudio.AudioFormat.ULaw;  break;
                            case recsClient.Queue.TeleService.Facs7bpowerUpGroup32KBpsAdaptiveDifferentialPulseCodeModulation : audioFormat = Audio.BaseAudio.AudioFormat.ULaw;  break;
                            case recsClient.Queue.TeleService.Telephony7KHz : audioFormat = Audio.BaseAudio.AudioFormat.ULaw;  break;

                            case recsClient.Queue.TeleService.RtpPassThrough : audioFormat = Audio.BaseAudio.AudioFormat.RTP; break;
                        }
                        

                        // Calls are matched by uid within the channel. A new uid creates and
                        // associates a Call, while a known one only has its audio format
                        // refreshed.
                        Call call = channel.lookUpCall(parameter.uid);

                        if (call == null)
                        {
                            call = new Call(port, channel, audioFormat);
                            channel.associateCall(call);
                        }
                        else
                        {
                            call.AudioFormat = audioFormat;
                        }

                        // A false result takes the call off the channel, yet CallChanged is still
                        // raised with the call's final state.
                        if (call.processMessage(parameter) == false)
                        {
                            channel.removeCall(call);
                        }

                        if (CallChanged != null)
                        {
                            CallChanged(port.Probe, port, call, call.CallState);
                        }
                    }
                }
			}
		}

		public void queueStateChange(bool connected)
		{
		}

		public void errorIndication(recsClient.QueueLineState.ErrorIndicationParameter parameter)
		{
		}
		
		public void log(recsClient.QueueLineState.LogParameter parameter)
		{
            // Library log lines are written at Debug level, which is hidden unless -logcategory
            // Debug is given.
            Logging.debug((parameter.origination == recsClient.QueueLineState.MessageOrigination.Client?"Client: " : "Server: ") + parameter.message);
		}

        #endregion
    }
}
