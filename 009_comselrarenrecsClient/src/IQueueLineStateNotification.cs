/*
 * Callback contract that QueueLineState calls: one method per parsed server reply kind,
 * errorIndication for parse errors on either side, and log for every line sent or received.
 */
namespace com.selraren.recsClient
{
	public interface IQueueLineStateNotification : IQueueNotification
	{
		void l1StateChange( QueueLineState.L1StateChangeParameter parameter );
		void callStateChange( QueueLineState.CallStateChangeParameter parameter );
		void extendedCallInformationReply( QueueLineState.ExtendedCallInformationParameter parameter );
		void commentReply( QueueLineState.CommentParameter parameter );
		void errorIndication( QueueLineState.ErrorIndicationParameter parameter );
		void log( QueueLineState.LogParameter parameter );
	}
}
