/*
 * Holds the state of one B channel of a filtered port. Its id joins the port id with "B" and the
 * channel number, and each real change of State is reported back to the owning port.
 */
namespace com.selraren.CallIndicator.UI.Model
{
    class ChannelState : IChannelState
    {
        private readonly FilterredPortState portState;
        private ChannelStateEnum state;

        public ChannelState(FilterredPortState portState, int bChannel)
        {
            this.portState = portState;
            Name = "B" + bChannel;
            Id = portState.Id + "-" + Name;
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public ChannelStateEnum State { 
            get => state;
            set
            {
                // Equal values are dropped, so the port hears only real changes.
                if (state != value)
                {
                    this.state = value;
                    this.portState.OnChannelStateChanged(this);
                }
            }
        }
    }
}
