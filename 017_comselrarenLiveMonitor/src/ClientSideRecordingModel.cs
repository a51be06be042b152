using System.Runtime.Serialization;

namespace com.selraren.LiveMonitor
{
	/// <summary>
	/// Whether calls are recorded into files on this computer (clientsiderecording.json).
	/// </summary>
	[DataContract]
	class ClientSideRecordingModel
	{
		[DataMember(Name = "enabled")]
		public bool Enabled { get; set; }
	}
}
