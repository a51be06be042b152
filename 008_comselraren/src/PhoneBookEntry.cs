/*
 * Describes one phone number with its database id, the owning person's id, and that person's name
 * as read from a join. Only a Number assignment that differs flags the entry changed, and
 * PhoneBook.Changed collects that flag.
 */
namespace com.selraren
{
	public class PhoneBookEntry
	{
		private int id;
		private string number;
		private string name;
		private int personId;

		private bool changed = false;

		/// <summary>
		/// An unsaved entry has id -1, while personId and name keep their defaults, 0 and null.
		/// </summary>
		public PhoneBookEntry(string number)
		{
			id = -1;
			this.number = number;
		}

		public PhoneBookEntry(int id, string number, string name, int personId)
		{
			this.id = id;
			this.personId = personId;
			this.number = number;
			this.name = name;
		}

		[System.ComponentModel.Browsable(false)]
		public int Id
		{
			get
			{
				return id;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool Changed
		{
			get
			{
				return changed;
			}
			set
			{
				changed = value;
			}
		}

		public string Number
		{
			get
			{
				return number;
			}
			set
			{
				if (number != value)
				{
					number = value;
					changed = true;
				}
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public int PersonId
		{
			get
			{
				return personId;
			}
			set
			{
				personId = value;
			}
		}

	}

}
