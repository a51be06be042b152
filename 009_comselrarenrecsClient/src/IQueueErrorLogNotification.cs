/*
 * Callback contract, extending IQueueNotification, for receiving QueueErrorLog error-log
 * parameters.
 */
namespace com.selraren.recsClient
{
	public interface IQueueErrorLogNotification : IQueueNotification
	{
		void errorLog(QueueErrorLog.ErrorLogParameter parameter);
	}
}
