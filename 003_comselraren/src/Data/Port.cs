/*
 * Models one port on a probe: fixed settings given at construction, an activation flag that raises
 * an event only when it changes, and a list of channels. The channel list is guarded by locking on
 * the port itself. Channels hands out copies, so callers can iterate without holding the lock.
 */
using System.Collections.Generic;

namespace com.selraren.Data
{
	public class Port
	{
		public delegate void PortChangedHandler(Port port);
		public event PortChangedHandler PortActivated;
		public event PortChangedHandler PortDeactivated;

		private bool activated = false;
		private List<Channel> channels = new List<Channel>();

		public Port(Probe probe, string name, string portName, bool canControlRecording, int disconnectWaiting, bool userPriority) 
		{
			Probe = probe;
			Name = name;
			PortName = portName;
			CanControlRecording = canControlRecording;
			UserPriority = userPriority;
			DisconnectWaiting = disconnectWaiting;
		}

        public Probe Probe { get; private set; }
        public string Name { get; private set; }
        public string PortName { get; private set; }
        public bool CanControlRecording { get; private set; }
		public bool UserPriority { get; private set; }
		public int DisconnectWaiting { get; private set; }

		public bool Activated
		{
			get { return activated; }
			set 
            { 
                // Setting the same value again does nothing, so PortActivated and PortDeactivated
                // fire once per real change.
                if (activated != value)
                {
                    activated = value;
                    
                    if(activated)
                    {
                        if(PortActivated!=null)
                        {
                            PortActivated(this);
                        }
                    }
                    else
                    {
                        if(PortDeactivated!=null)
                        {
                            PortDeactivated(this);
                        }
                    }
                }
            }
		}

		public Channel[] Channels
		{
			get 
			{
                Channel[] result;

				lock (this)
				{
					result = channels.ToArray();
				}

				return result;
			}
		}

		public void addChannel(Channel channel)
		{
			lock (this)
			{
                channels.Add(channel);
			}
		}

		/// <summary>
		/// Returns the first channel whose QueueName equals the given name, or null when none does.
		/// </summary>
		public Channel lockUpChannel(string channelName)
		{
			Channel result = null;

			lock (this)
			{
				foreach (Channel channel in channels)
				{
					if (channel.QueueName==channelName)
					{
						result = channel;
                        break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Adds to the caller's counters without resetting them, so totals can accumulate over
		/// several ports. Channels named "D" are skipped. Example: a "D" channel plus two others,
		/// one with a connected call and one with no call, give available +2, used +1 and connected
		/// +1.
		/// </summary>
		public void getChannelStatistics(ref int channelsConnected,ref int channelsUsed,ref int channelsAvailable)
		{
			foreach(Channel channel in Channels)
			{
				if (channel.Name!="D")
				{
					channelsAvailable+=1;

					Call call = channel.ActiveCall;

					if (call!=null)
					{
						channelsUsed +=1;

						if (call.Connected)
						{
							channelsConnected+=1;
						}
					}
				}
			}
		}
	}
}
