/*
 * Holds the TAPI settings compared by Equals and renders them as a one-line Summary. Summary reads
 * serverVersion.ParamsSchema on every call rather than caching it. Below schema 23 it shows host,
 * port and dial prefix. From 23 onwards it shows only the prefix.
 */
namespace com.selraren
{
	public class TapiConfigModel
	{
		public TapiConfigModel(ServerVersionModel serverVersion)
		{
			this.serverVersion = serverVersion;
		}

		public string Summary
		{
			get
			{
				// The enabled or disabled text always comes first, and the details are appended
				// only when TAPI is enabled.
				string value = TapiEnabled ? L.SOf("enabled") : L.SOf("disabled");

				if(TapiEnabled)
				{
					if(serverVersion.ParamsSchema < 23)
					{
						// Example: Host "", Port 5038 and prefix "0" append " (localhost:5038:
						// '0')". From schema 23 the same settings append " ('0')".
						value += " (";
						if(Host == "")
							value += "localhost";
						else
							value += Host;
						value += ":" + Port.ToString();

						if(OutboundDialPrefix != "")
							value += ": '" + OutboundDialPrefix + "'";

						value += ")";
					}
					else if(OutboundDialPrefix != "") {
						value += " ('" + OutboundDialPrefix + "')";
					}
				}

				return value;
			}
		}

		public string Host { get; set; }
		public int Port { get; set; }
		public bool TapiEnabled { get; set; }
		public string OutboundDialPrefix { get; set; }
		/// <summary>
		/// Both modifier lists start as empty, non-null models, so two new models compare as equal.
		/// </summary>
		public PartyNumberPrefixModifierListModel LocalNumberPrefixModifiers { get; set; } = new PartyNumberPrefixModifierListModel();
        public PartyNumberPrefixModifierListModel RemoteNumberPrefixModifiers { get; set; } = new PartyNumberPrefixModifierListModel();
		public bool OverwriteAgentInfo { get; set; }

	    public override bool Equals(object obj)
		{
			bool result = false;
			TapiConfigModel other = obj as TapiConfigModel;
			if(other != null)
			{
				result = true;
				// serverVersion takes no part in equality. Only the settings themselves do.
				result = result && (Port == other.Port);
				result = result && (Host == other.Host);
				result = result && (TapiEnabled == other.TapiEnabled);
				result = result && (OutboundDialPrefix == other.OutboundDialPrefix);
				// The static object.Equals tolerates null lists and otherwise calls the list
				// model's own Equals.
				result = result && (Equals(LocalNumberPrefixModifiers, other.LocalNumberPrefixModifiers));
				result = result && (Equals(RemoteNumberPrefixModifiers, other.RemoteNumberPrefixModifiers));
				result = result && (OverwriteAgentInfo == other.OverwriteAgentInfo);
			}
			return result;
		}

		/// <summary>
		/// Uses the same fields as Equals. Host or OutboundDialPrefix being null counts as 0 here,
		/// as Equals accepts null.
		/// </summary>
		public override int GetHashCode()
		{
			// unchecked lets the multiply-add wrap around on overflow instead of throwing in a
			// checked build.
			unchecked
			{
				int hash = 13;
				hash = (hash * 7) + Port.GetHashCode();
				hash = (hash * 7) + (Host == null ? 0 : Host.GetHashCode());
				hash = (hash * 7) + TapiEnabled.GetHashCode();
				hash = (hash * 7) + (OutboundDialPrefix == null ? 0 : OutboundDialPrefix.GetHashCode());
				hash = (hash * 7) + (LocalNumberPrefixModifiers == null ? 0 : LocalNumberPrefixModifiers.GetHashCode());
				hash = (hash * 7) + (RemoteNumberPrefixModifiers == null ? 0 : RemoteNumberPrefixModifiers.GetHashCode());
				hash = (hash * 7) + OverwriteAgentInfo.GetHashCode();
				return hash;
			}
		}

		private readonly ServerVersionModel serverVersion;
	}
}
