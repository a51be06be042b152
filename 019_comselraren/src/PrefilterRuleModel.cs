/*
 * Holds one prefilter rule and turns it into a comma-separated line, or reads one back. The schema
 * version given to the constructor fixes two flags. One decides whether the mail token holds an
 * index or an address. The other decides whether a directory index is read and written.
 * Comma-stripping setters keep the text fields from adding tokens that would shift every later
 * field. Serialize writes the tokens in the same order that Deserialize reads them.
 */
using System;
using com.selraren.ServiceAPI;

namespace com.selraren
{
	// =====================================================================
	// PrefilterRuleModel
	// ---------------------------------------------------------------------
	// EXTERNAL pure data model for a prefilter rule.
	//
	// Serialize()/Deserialize() handle string parsing only (no UI).
	// =====================================================================
	public class PrefilterRuleModel
	{
		#region -------------------------------- Constants and Fields ----

		/// <summary>
		/// Set only in a constructor. For example, schema version 11 turns on the storage flag but
		/// leaves the mail address flag off.
		/// </summary>
		private readonly bool haveMailAddressManager = false;
		private readonly bool haveStorageManager = false;

		public PrefilterRuleModel(int serverParamsSchemaVersion)
		{
			this.haveMailAddressManager = (serverParamsSchemaVersion >= 12);
			this.haveStorageManager = (serverParamsSchemaVersion >= 11);
		}

		// Copy constructor
		public PrefilterRuleModel(PrefilterRuleModel model)
		{
			// The schema flags are copied too, so the copy writes the same line layout as its
			// source. Text fields are copied straight into their backing fields without passing
			// through the setters.
			haveMailAddressManager = model.haveMailAddressManager;
			haveStorageManager = model.haveStorageManager;

			name = model.name;
			oad = model.oad;
			OADAnon = model.OADAnon;
			dad = model.dad;
			DADAnon = model.DADAnon;

			DateFrom = model.DateFrom;
			DateFromValid = model.DateFromValid;
			DateTo = model.DateTo;
			DateToValid = model.DateToValid;
			TimeFrom = model.TimeFrom;
			TimeFromValid = model.TimeFromValid;
			TimeTo = model.TimeTo;
			TimeToValid = model.TimeToValid;

			Mo = model.Mo;
			Di = model.Di;
			Mi = model.Mi;
			Do = model.Do;
			Fr = model.Fr;
			Sa = model.Sa;
			So = model.So;

			Direction = model.Direction;
			Percent = model.Percent;

			Save = model.Save;
			Mail = model.Mail;
			SecureMail = model.SecureMail;
			Fax = model.Fax;

			MailIdx = model.MailIdx;
			MailAddress = model.MailAddress;

			ext0 = model.ext0; ext1 = model.ext1; ext2 = model.ext2; ext3 = model.ext3; ext4 = model.ext4;
			ext5 = model.ext5; ext6 = model.ext6; ext7 = model.ext7; ext8 = model.ext8; ext9 = model.ext9;

			DirIdx = model.DirIdx;
			Key = model.Key;
		}

		#endregion

		#region -------------------------------- Serialization -----------

		/// <summary>
		/// Reads the sign from the string, not the number, so "-000000" still comes out as
		/// unchecked. For example, "-143005" gives check = false, then 143005 / 10000 = 14 and the
		/// remainder 3005 splits into 30 and 5. A non-numeric string makes Int32.Parse throw.
		/// </summary>
		void ParseDateTimeString(
			string str,
			out bool check,
			out int i1, out int i2, out int i3)
		{
			// year-month-day or hour-minute-sec, negative if not checked
			int intDateTimeString = Int32.Parse(str);

			if (str.StartsWith("-"))
			{
				check = false;
				intDateTimeString *= -1;
			}
			else
			{
				check = true;
			}

			i1 = intDateTimeString / 10000;
			intDateTimeString = intDateTimeString - (10000 * i1);

			i2 = intDateTimeString / 100;
			i3 = intDateTimeString - (100 * i2);
		}

		/// <summary>
		/// The date is built even when it is unchecked, so the digits must still form a real date;
		/// otherwise the DateTime constructor throws.
		/// </summary>
		void DeserializeDate(
			string str,
			out DateTime date,
			out bool dateValid)
		{
			int year;
			int month;
			int day;

			ParseDateTimeString(str, out dateValid, out year, out month, out day);

			date = new DateTime(year, month, day);
		}

		/// <summary>
		/// Only the time of day matters here; the fixed calendar date just fills the DateTime. An
		/// hour above 23 throws.
		/// </summary>
		void DeserializeTime(
			string str,
			out DateTime time,
			out bool timeValid)
		{
			int hour;
			int minute;
			int second;

			this.ParseDateTimeString(str, out timeValid, out hour, out minute, out second);

			time = new DateTime(2005, 11, 1, hour, minute, second, 0);
		}

		/// <summary>
		/// Gives Name, which is null until a name is set.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Commas are stripped because each field becomes one comma-separated token. A null value
		/// throws in Replace.
		/// </summary>
		string name;
		public string Name
		{
			get { return name; }
			set { name = value.Replace(",", ""); }
		}

		string oad;
		public string OAD
		{
			get { return oad; }
			set { oad = value.Replace(",", ""); }
		}

		/// <summary>
		/// Written as "A" or "N"; on reading, any token other than "A" gives false.
		/// </summary>
		public bool OADAnon { get; set; }

		string dad;
		public string DAD
		{
			get { return dad; }
			set { dad = value.Replace(",", ""); }
		}

		public bool DADAnon { get; set; }

		public DateTime DateFrom { get; set; }
		public bool DateFromValid { get; set; }

		public DateTime DateTo { get; set; }
		public bool DateToValid { get; set; }

		/// <summary>
		/// The Valid flags become the leading "-" of the serialized number, not a separate token.
		/// </summary>
		public DateTime TimeFrom { get; set; }
		public bool TimeFromValid { get; set; }
		public DateTime TimeTo { get; set; }
		public bool TimeToValid { get; set; }

		/// <summary>
		/// Written as one token of seven letters in this order; upper case means the day is set.
		/// </summary>
		public bool Mo { get; set; }
		public bool Di { get; set; }
		public bool Mi { get; set; }
		public bool Do { get; set; }
		public bool Fr { get; set; }
		public bool Sa { get; set; }
		public bool So { get; set; }

		public string Direction { get; set; }
		public int Percent { get; set; }

		/// <summary>
		/// These four flags are written together as one action code (token 12), built by ActionId
		/// and decoded by the switch in Deserialize.
		/// </summary>
		public bool Save { get; set; }
		public bool Mail { get; set; }
		public bool SecureMail { get; set; }
		public bool Fax { get; set; }

		/// <summary>
		/// Written instead of MailAddress only when the mail address flag is on and the line is not
		/// for a file.
		/// </summary>
		public int MailIdx { get; set; }

		public string MailAddress { get; set; }

		/// <summary>
		/// The ten extension fields are tokens 14 to 23; missing tokens are read as "".
		/// </summary>
		string ext0;
		public string Ext0
		{
			get { return ext0; }
			set { ext0 = value.Replace(",", ""); }
		}

		string ext1;
		public string Ext1
		{
			get { return ext1; }
			set { ext1 = value.Replace(",", ""); }
		}

		string ext2;
		public string Ext2
		{
			get { return ext2; }
			set { ext2 = value.Replace(",", ""); }
		}

		string ext3;
		public string Ext3
		{
			get { return ext3; }
			set { ext3 = value.Replace(",", ""); }
		}

		string ext4;
		public string Ext4
		{
			get { return ext4; }
			set { ext4 = value.Replace(",", ""); }
		}

		string ext5;
		public string Ext5
		{
			get { return ext5; }
			set { ext5 = value.Replace(",", ""); }
		}

		string ext6;
		public string Ext6
		{
			get { return ext6; }
			set { ext6 = value.Replace(",", ""); }
		}

		string ext7;
		public string Ext7
		{
			get { return ext7; }
			set { ext7 = value.Replace(",", ""); }
		}

		string ext8;
		public string Ext8
		{
			get { return ext8; }
			set { ext8 = value.Replace(",", ""); }
		}

		string ext9;
		public string Ext9
		{
			get { return ext9; }
			set { ext9 = value.Replace(",", ""); }
		}

		/// <summary>
		/// Token 24; read and written only when the storage flag is on.
		/// </summary>
		public int DirIdx { get; set; }

		/// <summary>
		/// Written as Hash.GetHashOf of its ASCII bytes in token 25, and read back through
		/// Hash.GetKeyOf. The token is left out when Key is empty.
		/// </summary>
		public string Key { get; set; }

		public void Deserialize(string value, bool fromFile)
		{
			string[] tokens = value.Split(new char[] { ',' });

			// A token count outside 13..26 leaves the model unchanged without any error.
			if (tokens.Length >= 13 && tokens.Length <= 26)
			{
				DateTime dt;
				bool b;

				Name = tokens[0];

				OAD = tokens[1];
				OADAnon = (tokens[2].CompareTo("A") == 0);

				DAD = tokens[3];
				DADAnon = (tokens[4].CompareTo("A") == 0);

				// Tokens 5 to 8 hold the date and time numbers; a parse or range failure throws
				// out of Deserialize, with earlier fields already set.
				DeserializeDate(tokens[5], out dt, out b);
				DateFrom = dt;
				DateFromValid = b;

				DeserializeDate(tokens[6], out dt, out b);
				DateTo = dt;
				DateToValid = b;

				DeserializeTime(tokens[7], out dt, out b);
				TimeFrom = dt;
				TimeFromValid = b;

				DeserializeTime(tokens[8], out dt, out b);
				TimeTo = dt;
				TimeToValid = b;

				// A short weekday token ends the read early: the name, addresses, dates and times
				// are set, but the fields after them keep their old values.
				if (tokens[9].Length < 7)
				{
					return;
				}
				// Char.IsLower is false for anything that is not a lower-case letter, so a digit
				// here counts as a set day.
				Mo = !Char.IsLower(tokens[9], 0);
				Di = !Char.IsLower(tokens[9], 1);
				Mi = !Char.IsLower(tokens[9], 2);
				Do = !Char.IsLower(tokens[9], 3);
				Fr = !Char.IsLower(tokens[9], 4);
				Sa = !Char.IsLower(tokens[9], 5);
				So = !Char.IsLower(tokens[9], 6);

				Direction = tokens[10];

				Percent = Int32.Parse(tokens[11]);

				// An unknown code, such as 11 or -1, falls back to save only, the same as code 1.
				switch (Int32.Parse(tokens[12]))
				{
					case 0: // don't save, don't mail, no FAX
						Save = false;
						Mail = false;
						SecureMail = false;
						Fax = false;
						break;
					case 1: // save, don't mail, no FAX
						Save = true;
						Mail = false;
						SecureMail = false;
						Fax = false;
						break;
					case 2: // save, don't mail, FAX
						Save = true;
						Mail = false;
						SecureMail = false;
						Fax = true;
						break;
					case 3: // no save, mail, no FAX
						Save = false;
						Mail = true;
						SecureMail = false;
						Fax = false;
						break;
					case 4: // save, mail, no FAX
						Save = true;
						Mail = true;
						SecureMail = false;
						Fax = false;
						break;
					case 5: // no save, mail, FAX
						Save = false;
						Mail = true;
						SecureMail = false;
						Fax = true;
						break;
					case 6: // save, mail, FAX
						Save = true;
						Mail = true;
						SecureMail = false;
						Fax = true;
						break;
					case 7: // only SecureMail, no Save/Fax
						Save = false;
						Mail = true;
						SecureMail = true;
						Fax = false;
						break;
					case 8: // save, only SecureMail, no FAX
						Save = true;
						Mail = true;
						SecureMail = true;
						Fax = false;
						break;
					case 9: // no save, SecureMail + Fax
						Save = false;
						Mail = true;
						SecureMail = true;
						Fax = true;
						break;
					case 10: // save, SecureMail + Fax
						Save = true;
						Mail = true;
						SecureMail = true;
						Fax = true;
						break;
					default:
						Save = true;
						Mail = false;
						SecureMail = false;
						Fax = false;
						break;
				}

				// Reset first, so a missing or unparsable mail token leaves -1 and an empty
				// address.
				MailIdx = -1;
				MailAddress = string.Empty;
				if (haveMailAddressManager)
				{
					// The file form carries the address; the other form carries the index, which
					// is only taken when TryParse succeeds.
					if (fromFile)
					{
						if (tokens.Length >= 14)
						{
							MailAddress = tokens[13];
						}
					}
					else
					{
						int tmp;
						if (tokens.Length >= 14 && Int32.TryParse(tokens[13], out tmp))
						{
							MailIdx = tmp;
						}
					}
				}
				else
				{
					MailAddress = tokens.Length >= 14 ? tokens[13] : "";
				}

				Ext0 = tokens.Length >= 15 ? tokens[14] : "";
				Ext1 = tokens.Length >= 16 ? tokens[15] : "";
				Ext2 = tokens.Length >= 17 ? tokens[16] : "";
				Ext3 = tokens.Length >= 18 ? tokens[17] : "";
				Ext4 = tokens.Length >= 19 ? tokens[18] : "";
				Ext5 = tokens.Length >= 20 ? tokens[19] : "";
				Ext6 = tokens.Length >= 21 ? tokens[20] : "";
				Ext7 = tokens.Length >= 22 ? tokens[21] : "";
				Ext8 = tokens.Length >= 23 ? tokens[22] : "";
				Ext9 = tokens.Length >= 24 ? tokens[23] : "";

				if (haveStorageManager)
				{
					// TryParse writes 0 when it fails, so -1 stays only when token 24 is missing;
					// a non-numeric token gives 0.
					int tmp = -1;
					if (tokens.Length >= 25)
					{
						Int32.TryParse(tokens[24], out tmp);
					}
					DirIdx = tmp;
				}

				Key = tokens.Length >= 26
					? System.Text.Encoding.ASCII.GetString(Hash.GetKeyOf(tokens[25]))
					: "";
			}
		}

		/// <summary>
		/// The reverse of the decoding switch, tested in order. Codes 0 and 2 ignore SecureMail.
		/// Any combination that has no code of its own falls through to "1", for example Save
		/// alone, or Fax alone with Save and Mail off.
		/// </summary>
		string ActionId()
		{
			if (!Save && !Mail && !Fax)
			{
				return "0";
			}

			if (Save && !Mail && Fax)
			{
				return "2";
			}

			if (!Save && Mail && !SecureMail && !Fax)
			{
				return "3";
			}

			if (Save && Mail && !SecureMail && !Fax)
			{
				return "4";
			}

			if (!Save && Mail && !SecureMail && Fax)
			{
				return "5";
			}

			if (Save && Mail && !SecureMail && Fax)
			{
				return "6";
			}

			if (!Save && Mail && SecureMail && !Fax)
			{
				return "7";
			}

			if (Save && Mail && SecureMail && !Fax)
			{
				return "8";
			}

			if (!Save && Mail && SecureMail && Fax)
			{
				return "9";
			}

			if (Save && Mail && SecureMail && Fax)
			{
				return "10";
			}

			return "1";
		}

		/// <summary>
		/// Always writes tokens 0 to 24, with token 24 empty when the storage flag is off; a
		/// non-empty Key adds token 25. That gives 25 or 26 tokens, inside the range Deserialize
		/// accepts.
		/// </summary>
		public string Serialize(bool toFile)
		{
			string vt = Name + ",";

			vt += OAD + ",";
			vt += (OADAnon) ? "A" : "N";
			vt += "," + DAD + ",";
			vt += (DADAnon) ? "A" : "N";
			vt += ",";

			// Padding the year to four digits and the month and day to two keeps the / 10000 and /
			// 100 split in ParseDateTimeString lined up.
			vt += (DateFromValid ? "" : "-")
				+ DateFrom.Year.ToString("d4") + DateFrom.Month.ToString("d2") + DateFrom.Day.ToString("d2") + ",";

			vt += (DateToValid ? "" : "-")
				+ DateTo.Year.ToString("d4") + DateTo.Month.ToString("d2") + DateTo.Day.ToString("d2") + ",";

			// For example, 14:30:05 is written as "143005", or "-143005" when TimeFromValid is
			// false.
			vt += (TimeFromValid ? "" : "-")
				+ TimeFrom.Hour.ToString("d2") + TimeFrom.Minute.ToString("d2") + TimeFrom.Second.ToString("d2") + ",";

			vt += ((TimeToValid ? "" : "-"))
				+ TimeTo.Hour.ToString("d2") + TimeTo.Minute.ToString("d2") + TimeTo.Second.ToString("d2") + ",";

			// Two days share "T" and two share "S"; reading uses only position and letter case, so
			// the repeated letters don't matter.
			vt += (Mo ? "M" : "m")
				+ (Di ? "T" : "t")
				+ (Mi ? "W" : "w")
				+ (Do ? "T" : "t")
				+ (Fr ? "F" : "f")
				+ (Sa ? "S" : "s")
				+ (So ? "S," : "s,");

			vt += string.Format("{0},{1},{2},", Direction, Percent, ActionId());

			// The trailing comma after Ext9 always opens token 24, even when the directory index
			// is left out.
			vt += (haveMailAddressManager && !toFile ? MailIdx.ToString() : MailAddress)
				+ ","
				+ Ext0 + "," + Ext1 + "," + Ext2 + "," + Ext3 + "," + Ext4 + ","
				+ Ext5 + "," + Ext6 + "," + Ext7 + "," + Ext8 + "," + Ext9 + ",";

			vt += (haveStorageManager ? DirIdx.ToString() : "");

			if (!string.IsNullOrEmpty(Key))
			{
				vt += "," + Hash.GetHashOf(System.Text.Encoding.ASCII.GetBytes(Key));
			}

			return vt;
		}

		#endregion

		#region -------------------------------- Properties and Methods ---

		/// <summary>
		/// Fixed at 1000; nothing in this class checks rule counts against it.
		/// </summary>
		public static int MaxRules
		{
			get { return 1000; }
		}

		#endregion
	}
}
