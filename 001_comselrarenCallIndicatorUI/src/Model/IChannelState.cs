/*
 * Read-only view of one channel: its id, name and state. FilterredOut marks a call in progress
 * that the port filters rejected.
 */
namespace com.selraren.CallIndicator.UI.Model
{
    public enum ChannelStateEnum
    {
        Unknown = 0,
        Missing = 1,
        Deactivated = 2,

        Idle = 3,
        Connecting = 4,
        Connected = 5,
        FilterredOut = 6,
    }

    public interface IChannelState
    {
        string Id { get; }

        string Name { get; }

        ChannelStateEnum State { get; }
    }
}
