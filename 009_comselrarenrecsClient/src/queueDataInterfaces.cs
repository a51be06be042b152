/*
 * Declares two callback contracts extending IQueueNotification, whose parameter types are nested
 * in QueueDChannel (five callbacks) and QueueBChannel (audio data only).
 */
namespace com.selraren.recsClient
{
	public interface IQueueDChannelNotification : IQueueNotification
	{
		void l1StateChange( QueueDChannel.L1StateChangeParameter parameter );
		void ntTeMessage( QueueDChannel.NtTeMessageParameter parameter );
		void l2InstanceCnt( QueueDChannel.L2InstanceCntParameter parameter );
		void ldcc( QueueDChannel.LdccParameter parameter );
		void cdr( QueueDChannel.CdrParameter parameter );
	}

	public interface IQueueBChannelNotification : IQueueNotification
	{
		void audioData( QueueBChannel.AudioDataParameter parameter );
	}
}
