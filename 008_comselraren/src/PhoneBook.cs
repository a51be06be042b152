/*
 * Keeps phone book entries keyed by phone number in a bindable dictionary. It also remembers
 * stored entries that were removed, so a caller can tell what to write back. Changed reports
 * pending deletions or any changed entry, and setting it to false marks the whole book as saved.
 */
using System.Collections.Generic;

namespace com.selraren
{
	public class PhoneBook : BindableDictionary<string, PhoneBookEntry>
	{
		/// <summary>
		/// Only removed entries that carry a database id (0 or more) land here, through clearEntry;
		/// unsaved ones are just dropped.
		/// </summary>
		List<PhoneBookEntry> deletedEntries = new List<PhoneBookEntry>();

		public PhoneBook()
		{
		}

		public System.Collections.ICollection DeletedEntries
		{
			get
			{
				return deletedEntries;
			}
		}

		public bool Changed
		{
			get
			{
				bool bChanged = deletedEntries.Count > 0;
				if (!bChanged)
				{
					foreach (PhoneBookEntry e in Values)
					{
						if (e.Changed)
						{
							bChanged = true;
							break;
						}
					}
				}
				return bChanged;
			}
			set
			{
				// Setting true has no effect; only false resets every entry flag and forgets
				// pending deletions.
				if (!value)
				{
					foreach (PhoneBookEntry e in Values)
					{
						e.Changed = false;
					}
					deletedEntries.Clear();
				}
			}
		}

		private PhoneBookEntry getEntry(string number)
		{
			PhoneBookEntry e;
			if (!TryGetValue(number, out e))
			{
				e = null;
			}
			return e;
		}

		/// <summary>
		/// Returns false only when the number exists and overwrite is false, and the old entry then
		/// stays. A null entry with overwrite removes the existing one, adds nothing and still
		/// returns true.
		/// </summary>
		public bool setEntry(string number, PhoneBookEntry entry, bool overwrite)
		{
			bool bOverwrite = true;

			if (ContainsKey(number))
			{
				if (overwrite)
				{
					Remove(number);
				}
				else
				{
					bOverwrite = false;
				}
			}

			if (bOverwrite && entry != null)
			{
				Add(number, entry);
			}

			return bOverwrite;
		}

		private bool replaceEntry(string oldNumber, string newNumber, PhoneBookEntry entry, bool overwrite)
		{
			bool bSuccess = true;

			if (ContainsKey(newNumber))
			{
				if (overwrite)
				{
					Remove(newNumber);
				}
				else
				{
					bSuccess = false;
				}
			}

			if (bSuccess)
			{
				if (entry != null)
				{
					Add(newNumber, entry);
				}
				Remove(oldNumber);
			}

			return bSuccess;
		}

		private void clearEntry(string number)
		{
			PhoneBookEntry e = getEntry(number);
			if (e != null)
			{
				Remove(number);
				if (e.Id >= 0)
				{
					deletedEntries.Add(e);
				}
			}
		}

		/// <summary>
		/// Empties the entries but leaves DeletedEntries untouched.
		/// </summary>
		public void clear()
		{
			Clear();
		}
	}

}
