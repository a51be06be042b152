using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace com.selraren {
	/// <summary>
	/// supplies the names of the resource that use (Selraren.CDR).CdrIdx
	/// </summary>
	public class CdrResourceUsageChecker {
		private readonly IConfigPersistence persistence;

		/// <param name="persistence">registry or file property accessor</param>
		public CdrResourceUsageChecker(IConfigPersistence persistence) {
			this.persistence = persistence;
		}

		/// <summary>list names of resources that use (Selraren.CDR).cdrIdx</summary>
		/// <param name="cdrIdx">of interest</param>
		public ICollection<ResourceOwner> DetermineUsage(int cdrIdx) {
			List<ResourceOwner> users = new List<ResourceOwner>();
			// Only top-level keys whose name maps to a known interface type are treated as device
			// serials; other keys are skipped.
			foreach (string serial in persistence.Registry.SubKeyNames("")) {
				if(Interface.TypeFromSerial(serial)!=Interface.Type.None) {
					foreach (string port in persistence.Registry.SubKeyNames(serial)) {
						// A port counts as a user only when its CdrIdx value equals cdrIdx
						// exactly.
						if (persistence.Registry.GetInt(serial + persistence.Registry.Delimiter + port + persistence.Registry.Delimiter + "CdrIdx") == cdrIdx) {
							users.Add(new DeviceSpecificCDRSourceOwner(string.Format("{0}-{1}", serial, PortName(port)), ""));
						} // if
					} // foreach port
				} // if
			} // foreach serial
			return users;
		}

		/// <summary>
		/// Uses only the last character of the port key as its number, so "Port2" gives 'C' ('A' +
		/// 2); a non-digit last character throws FormatException.
		/// </summary>
		char PortName(string port) {
			int portNumber = Int32.Parse(port.Substring(port.Length-1));
			return Convert.ToChar(Convert.ToInt32('A') + portNumber);
		}
	} // CdrResourceUsageChecker
}
