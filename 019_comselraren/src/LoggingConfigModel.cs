/*
 * Carries the logging settings as plain values: three log levels, a debug mask, the event log
 * switch, and size and age limits. Equals and GetHashCode both cover the same eight properties, so
 * two models with equal values also get equal hash codes.
 */
using System.Windows.Forms;

namespace com.selraren
{
	// =====================================================================
	// LoggingConfigModel
	// ---------------------------------------------------------------------
	// EXTERNAL pure data model for Logging configuration.
	// =====================================================================
	public class LoggingConfigModel
	{
		public int LogLevelSyslog { get; set; }
		public int LogLevelConsole { get; set; }
		public int LogLevelEMail { get; set; }
		public int DebugMask { get; set; }

		public bool EnableEventLog { get; set; }
		public int MaxSyslogSizeKB { get; set; }
		public int MaxSyslogAgeDays { get; set; }
		public int MaxEventLogAgeDays { get; set; }

		/// <summary>
		/// Returns false for null or any object that is not a LoggingConfigModel. Otherwise every
		/// property must match; the chain of &amp;&amp; stops at the first difference.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool retVal = false;
			LoggingConfigModel other = obj as LoggingConfigModel;
			if (other != null)
			{
				retVal = true;
				retVal = retVal && (LogLevelSyslog == other.LogLevelSyslog);
				retVal = retVal && (LogLevelConsole == other.LogLevelConsole);
				retVal = retVal && (LogLevelEMail == other.LogLevelEMail);
				retVal = retVal && (DebugMask == other.DebugMask);
				retVal = retVal && (EnableEventLog == other.EnableEventLog);
				retVal = retVal && (MaxSyslogSizeKB == other.MaxSyslogSizeKB);
				retVal = retVal && (MaxSyslogAgeDays == other.MaxSyslogAgeDays);
				retVal = retVal && (MaxEventLogAgeDays == other.MaxEventLogAgeDays);
			}
			return retVal;
		}

		/// <summary>
		/// Folds each property into the running value by multiplying by 7 and adding its hash,
		/// starting from 13 * 7 = 91. For a model with all zeros and false, every added hash is 0,
		/// so the result is 91 * 7^7 = 74942413.
		/// </summary>
		public override int GetHashCode()
		{
			return ((((((((13 * 7) + LogLevelSyslog.GetHashCode()) * 7
					+ LogLevelConsole.GetHashCode()) * 7
					+ LogLevelEMail.GetHashCode()) * 7
					+ DebugMask.GetHashCode()) * 7
					+ EnableEventLog.GetHashCode()) * 7
					+ MaxSyslogSizeKB.GetHashCode()) * 7
					+ MaxSyslogAgeDays.GetHashCode()) * 7
					+ MaxEventLogAgeDays.GetHashCode();
		}
	}
}
