/*
 * Read-only runtime view of a group, with four group states. GroupState maps a Missing host to
 * Problem, a Locked host to Locked and an unknown host to Unknown.
 */
using System.Collections.Generic;

namespace com.selraren.CallIndicator.UI.Model
{
    public enum GroupStateEnum
    {
        Unknown = 0,
        Normal = 1,
        Locked = 2,
        Problem = 3,
    }

    public interface IGroupState
    {
        string Id { get; }

        string Name { get; }

        int ChannelLimit { get; }

        int AvailableChannels { get; }

        IEnumerable<IChannelState> ChannelStates { get; }

        GroupStateEnum State { get; }
    }
}
