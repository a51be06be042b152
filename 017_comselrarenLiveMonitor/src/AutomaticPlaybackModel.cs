using System.Runtime.Serialization;

namespace com.selraren.LiveMonitor
{
	/// <summary>
	/// Whether a call that connects is played at once (automaticplayback.json).
	/// </summary>
	[DataContract]
	class AutomaticPlaybackModel
	{
		[DataMember(Name = "enabled")]
		public bool Enabled { get; set; }
	}
}
