/*
 * Holds one timestamped comment on a person, with a numeric uid. Its id stays -1 unless it was
 * built by the constructor that takes an id. Only assigning Text marks it changed, and
 * PhoneBookConnection checks that flag before updating the stored text.
 */
using System;

namespace com.selraren
{
	public class PhoneBookComment
	{
		private bool changed = false;
		private DateTime timestamp = new DateTime();
		private string text;
		private ulong uid;
		private int id = -1;		// id only available from Db

		public PhoneBookComment(DateTime timestamp, string text, ulong uid)
		{
			this.timestamp = timestamp;
			this.text = text;
			this.uid = uid;
		}

		public PhoneBookComment(int id, DateTime timestamp, string text, ulong uid)
		{
			this.id = id;
			this.timestamp = timestamp;
			this.text = text;
			this.uid = uid;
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

		public DateTime Timestamp
		{
			get
			{
				return timestamp;
			}
			set
			{
				timestamp = value;
			}
		}

		public string Text
		{
			get
			{
				return text;
			}
			// Marks the comment changed on every assignment, even with the same text; Timestamp
			// and Uid assignments never do.
			set
			{
				text = value;
				changed = true;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public ulong Uid
		{
			get
			{
				return uid;
			}
			set
			{
				uid = value;
			}
		}
	}

}
