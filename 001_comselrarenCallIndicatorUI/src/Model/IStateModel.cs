/*
 * Contract for the runtime model built from a configuration and a StateService, plus the delegates
 * for its three events. StateModel raises StateChanged after every group event, and raises
 * GroupStateChanged after every channel event.
 */
using System.Collections.Generic;

namespace com.selraren.CallIndicator.UI.Model
{
    public delegate void StateChangedEventHandler(IStateModel stateModel);

    public delegate void GroupStateChangedEventHandler(IStateModel stateModel, IGroupState groupState);

    public delegate void ChannelStateChangedEventHandler(IStateModel stateModel, IGroupState groupState, IChannelState channelState);

    public interface IStateModel
    {
        event ChannelStateChangedEventHandler ChannelStateChanged;

        event GroupStateChangedEventHandler GroupStateChanged;

        event StateChangedEventHandler StateChanged;

        ICollection<IGroupState> GroupStates { get; }

        void Init(IConfigModel configModel, StateService globalState);
    }
}
