namespace com.selraren.recsClient
{
	/// <summary>
	/// Base of the queue listeners: told true each time the queue has been selected on a
	/// connection, and false when the connection fails or breaks.
	/// </summary>
	public interface IQueueNotification
	{
		void queueStateChange(bool connected);
	}
}
