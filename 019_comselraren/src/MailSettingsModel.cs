/*
 * Carries the mail settings: SMTP relay, credentials and TLS mode, admin and sender addresses with
 * their indexes, and the recording mail templates. Summary builds a one-line description from the
 * relay fields, and PrintTls turns the stored TLS number into text. Equals and GetHashCode cover
 * all twelve stored properties.
 */
using System;

namespace com.selraren
{
	// =====================================================================
	// MailSettingsModel
	// ---------------------------------------------------------------------
	// EXTERNAL pure data model for Mail settings.
	// =====================================================================
	public class MailSettingsModel
	{
		/// <summary>
		/// Member order gives the integer values kept in SmtpTls: No = 0, Try = 1, Always = 2.
		/// </summary>
		public enum UseTls
		{
			No,
			Try,
			Always
		}

		public string Summary
		{
			get
			{
				return string.IsNullOrEmpty(this.SmtpHost)
					? L.SOf("Direct delivery") + ", "
						+ this.PrintTls(this.SmtpTls)
					: L.SOf("Use mail relay")
						+ string.Format(" '{0}'@{1}:{2}, {3}",
							this.SmtpUser, this.SmtpHost, this.SmtpPort,
							this.PrintTls(this.SmtpTls));
			}
		}

		public int SmtpPort { get; set; }
		public string SmtpHost { get; set; }
		public string SmtpUser { get; set; }
		public string SmtpPass { get; set; }
		public int SmtpTls { get; set; }

		public string AdminAddress { get; set; }
		public int AdminAddressIdx { get; set; }
		public int AdminAlertMinInterval { get; set; }

		public string From { get; set; }
		public int FromIdx { get; set; }

		public string RecordingMailSubjectTemplate { get; set; }
		public string RecordingMailMsgTemplate { get; set; }

		/// <summary>
		/// String properties compare by value with ==, so null equals only null, and null is not
		/// equal to "".
		/// </summary>
		public override bool Equals(object obj)
		{
			bool retVal = false;
			MailSettingsModel other = obj as MailSettingsModel;
			if (other != null)
			{
				retVal = true;
				retVal = retVal && (SmtpPort == other.SmtpPort);
				retVal = retVal && (SmtpHost == other.SmtpHost);
				retVal = retVal && (SmtpUser == other.SmtpUser);
				retVal = retVal && (SmtpPass == other.SmtpPass);
				retVal = retVal && (SmtpTls == other.SmtpTls);
				retVal = retVal && (AdminAddress == other.AdminAddress);
				retVal = retVal && (AdminAddressIdx == other.AdminAddressIdx);
				retVal = retVal && (AdminAlertMinInterval == other.AdminAlertMinInterval);
				retVal = retVal && (From == other.From);
				retVal = retVal && (FromIdx == other.FromIdx);
				retVal = retVal && (RecordingMailSubjectTemplate == other.RecordingMailSubjectTemplate);
				retVal = retVal && (RecordingMailMsgTemplate == other.RecordingMailMsgTemplate);
			}
			return retVal;
		}

		/// <summary>
		/// Null strings are hashed as "", so a null value and "" give the same hash code even
		/// though Equals tells them apart. Equal models still always get equal hash codes.
		/// </summary>
		public override int GetHashCode()
		{
			return ((((((((((((13 * 7) + SmtpPort.GetHashCode()) * 7
				+ (SmtpHost ?? "").GetHashCode()) * 7
				+ (SmtpUser ?? "").GetHashCode()) * 7
				+ (SmtpPass ?? "").GetHashCode()) * 7
				+ SmtpTls.GetHashCode()) * 7
				+ (AdminAddress ?? "").GetHashCode()) * 7
				+ AdminAddressIdx.GetHashCode()) * 7
				+ AdminAlertMinInterval.GetHashCode()) * 7
				+ (From ?? "").GetHashCode()) * 7
				+ FromIdx.GetHashCode()) * 7
				+ (RecordingMailSubjectTemplate ?? "").GetHashCode()) * 7
				+ (RecordingMailMsgTemplate ?? "").GetHashCode();
		}

		/// <summary>
		/// Enum.ToObject does not check the range, so a value outside 0..2 (for example 5) matches
		/// no case and gives "".
		/// </summary>
		string PrintTls(int tls)
		{
			switch ((UseTls)Enum.ToObject(typeof(UseTls), tls))
			{
				case UseTls.No:
					return L.SOf("Insecure connection");
				case UseTls.Try:
					return L.SOf("Try TLS");
				case UseTls.Always:
					return L.SOf("Use TLS");
			}
			return "";
		}
	}
}
