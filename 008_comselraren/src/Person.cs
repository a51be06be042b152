/*
 * Holds a person's name, description and comments, read from or written to the database by
 * PhoneBookConnection, and tracks whether anything needs saving. Setters raise the changed flag
 * only when the new value differs. Changed also turns true when any comment reports a change.
 */
using System.Collections.Generic;

namespace com.selraren
{
	public class Person
	{
		private string name = null;
		private string description = null;
		private bool changed = false;
		private int id = -1;		// id only available from Db

		private List<PhoneBookComment> comments = new List<PhoneBookComment>();

		/// <summary>
		/// An unsaved person has id -1 and empty strings rather than null.
		/// </summary>
		public Person()
		{
			id = -1;
			name = "";
			description = "";
		}

		public Person(string name)
		{
			id = -1;
			this.name = name;
			description = "";
		}

		public Person(int id, string name, string description)
		{
			this.id = id;
			this.name = name;
			this.description = description;
		}

		[System.ComponentModel.Browsable(false)]
		public int Id
		{
			get
			{
				return id;
			}
			set
			{
				if (id != value)
				{
					id = value;
					changed = true;
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool Changed
		{
			get
			{
				// The flag latches: once a changed comment is seen it stays true. Setting Changed
				// to false does not clear the comments' own flags, so a comment that is still
				// changed makes it true again on the next read.
				if (!changed)
				{
					foreach (PhoneBookComment e in comments)
					{
						if (e.Changed)
						{
							changed = true;
							break;
						}
					}
				}
				return changed;
			}
			set
			{
				changed = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				if (name != value)
				{
					name = value;
					changed = true;
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				if (description != value)
				{
					description = value;
					changed = true;
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		public List<PhoneBookComment> Comments
		{
			get
			{
				return comments;
			}
			set
			{
				comments = value;
			}
		}
	}

}
