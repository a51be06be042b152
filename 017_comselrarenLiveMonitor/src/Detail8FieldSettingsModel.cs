using System.Runtime.Serialization;

namespace com.selraren.LiveMonitor
{
	/// <summary>
	/// The user editable call field Detail 8: its name, shown as column header and as label of the
	/// additional note, and whether editing it is offered (by default while a name is set).
	/// </summary>
	[DataContract]
	public class Detail8FieldSettingsModel
	{
		[DataMember(Name = "enabled")]
		bool? enabled;

		[DataMember(Name = "name")]
		public string Name { get; set; }

		public bool Enabled
		{
			get { return enabled ?? !string.IsNullOrEmpty(Name); }
			set { enabled = value; }
		}
	}
}
