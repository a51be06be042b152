/*
 * Root of an XML document named Persist, holding an untyped Hosts list that starts empty.
 */
using System.Collections;
using System.Xml.Serialization;

namespace com.selraren
{
	[XmlRoot("Persist")]
	public class LoginHistoryModel
	{
		public LoginHistoryModel()
		{
			Hosts = new ArrayList();
		}

		public ArrayList Hosts { get; set; }
	}
}
