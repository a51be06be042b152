using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren.CallBrowser
{
	/// <summary>
	/// Keeps track of phone book entries with the same phone number on the same row in the call browser,
	/// so that if the phone book text is changed for one, it's changed for all
	/// </summary>
	public class PhoneBookEntryGroup
	{
		private readonly List<NameEntryTextBox> groupMembers = new List<NameEntryTextBox>();

		/// <summary>
		/// Initialises this instance
		/// </summary>
		/// <param name="number">The phone number identifying this group</param>
		/// <param name="name">The name initially associated with this group</param>
		public PhoneBookEntryGroup(string number, string name)
		{
			Number = number;
			Name = name;
		}

		/// <summary>
		/// The phone number identifying this group
		/// </summary>
		public string Number { get; }

		/// <summary>
		/// The current name of this group
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Adds the specified <see cref="NameEntryTextBox"/> to this group
		/// </summary>
		/// <param name="member">The text box to add</param>
		public void AddMember(NameEntryTextBox member)
		{
			groupMembers.Add(member);
			member.Group = this;
		}

		/// <summary>
		/// Clears this group
		/// </summary>
		public void Clear()
		{
			// Detached members stop spreading their edits to this group.
			foreach (NameEntryTextBox textBox in groupMembers)
				textBox.Group = null;
			groupMembers.Clear();
		}

		/// <summary>
		/// Updates the phone book text in the text boxes belonging to this group, excluding the specified one
		/// </summary>
		/// <param name="me">The text box to exclude from being updated; usually the one whose text has changed</param>
		/// <param name="text">The new phone book text</param>
		public void UpdateMembersPhoneBookText(NameEntryTextBox me, string text)
		{
			// A member whose text changes spreads it again in its own OnTextChanged. That stops
			// once every member already holds the text, because an unchanged Text raises no event.
			foreach (NameEntryTextBox member in groupMembers)
				if (member != me) 
					member.Text = text;
			Name = text;
		}
	}

	/// <summary>
	/// A textbox that does not respond to certain control characters in some situations
	/// </summary>
	public class SilentTextBox : TextBox
	{
		/// <summary>
		/// Raises the <see cref="Control.KeyPress"/> event, overridden to not respond to new line or escape characters
		/// </summary>
		/// <param name="e">A <see cref="KeyPressEventArgs"/> that contains the event data.</param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Enter and escape are marked handled, so the box ignores them.
			if (e.KeyChar == '\r' || e.KeyChar == 27)
				e.Handled = true;
			base.OnKeyPress(e);
		}
	}

	/// <summary>
	/// A text box for the call browser form that handles displaying and editing either the original recorded name for
	/// an incoming or outgoing contact's phone number, or the name that the user has changed it to
	/// </summary>
	public class NameEntryTextBox : SilentTextBox
	{
		private readonly Font unchangedFont;
		private readonly Font changedFont;
		private string originalCallText;
		private string originalPhoneBookText;
		private string callText;
		private string phoneBookText;
		private PhoneBookEntryGroup group;
		private bool editing = true;
		private bool phoneBookMode = true;
		private readonly Color callColor = Color.White;
		private readonly Color phoneBookColor = Color.White;

		/// <summary>
		/// Initialises this instance
		/// </summary>
		public NameEntryTextBox()
		{
			unchangedFont = new Font(Font, FontStyle.Regular);
			changedFont = new Font(Font, FontStyle.Bold);
		}

		/// <summary>
		/// Raises the <see cref="Control.TextChanged"/> event
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data</param>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (editing)
			{
				if (phoneBookMode)
				{
					phoneBookText = Text;
					// A phone-book edit clears the call text so that the phone-book name is what
					// shows.
					callText = string.Empty;
					if (group != null)
						group.UpdateMembersPhoneBookText(this, Text);
				}
				else
				{
					callText = Text;
					// A call-name edit leaves the phone book at its original value.
					phoneBookText = originalPhoneBookText;
				}
			}
			// The phone-book colour and image appear only when the shown name comes from the phone
			// book: no call text, but a phone-book name.
			if (string.IsNullOrEmpty(callText) && !string.IsNullOrEmpty(phoneBookText))
			{
				BackColor = phoneBookColor;
				if (Image != null)
					Image.Visible = true;
			}
			else
			{
				BackColor = callColor;
				if (Image != null)
					Image.Visible = false;
			}
			Font = Changed ? changedFont : unchangedFont;
		}

		/// <summary>
		/// Sets the group to which this text box belongs
		/// </summary>
		public PhoneBookEntryGroup Group { set => group = value; }

		/// <summary>
		/// Gets a value indicating whether the call or phone book text has changed from the original
		/// </summary>
		public bool Changed
		{
			get
			{
				// This compares with the original phone-book name only while the phone book is
				// shown. Otherwise it compares with the original call name.
				if (phoneBookMode && string.IsNullOrEmpty(callText))
					return !Text.Equals(originalPhoneBookText);
				return !Text.Equals(originalCallText);
			}
		}

		/// <summary>
		/// Gets or sets the call text
		/// </summary>
		public string CallText
		{
			get => callText;
			set
			{
				if (value == null)
					value = string.Empty;
				// Null becomes empty, so the Equals calls in Changed and ChangedCallText have a
				// string to work with.
				originalCallText = callText = value;
				Font = unchangedFont;
				// With editing off, the display change below does not overwrite callText or
				// phoneBookText and does not spread to the group.
				editing = false;
				// Setting Text to the string it already holds raises no TextChanged, so clearing
				// it first makes OnTextChanged always recompute colour, image and font.
				Text = string.Empty; // force update
				Text = string.IsNullOrEmpty(callText) ? phoneBookText : callText;
				editing = true;
			}
		}

		/// <summary>
		/// Gets the changed call text; <see langword="null"/> if it hasn't changed
		/// </summary>
		public string ChangedCallText => callText.Equals(originalCallText) ? null : callText;

		/// <summary>
		/// Gets or sets the phone book text
		/// </summary>
		public string PhoneBookText
		{
			get => phoneBookText;
			set
			{
				if (value == null)
					value = string.Empty;
				originalPhoneBookText = phoneBookText = value;
				Font = unchangedFont;
				editing = false;
				Text = string.Empty; // force update
				Text = string.IsNullOrEmpty(callText) ? phoneBookText : callText;
				editing = true;
			}
		}

		/// <summary>
		/// Sets a value indicating whether the control is displaying the phone book (as opposed to displaying the
		/// call text), and thus should change the phone book instead of the call text when it is edited
		/// </summary>
		public bool PhoneBookMode { set => phoneBookMode = value; }

		/// <summary>
		/// Gets or sets the <see cref="ThemedPictureBox"/> by which this control is accompanied
		/// </summary>
		public ThemedPictureBox Image { get; set; }

		/// <summary>
		/// Sets this instance's original text to its current text
		/// </summary>
		public void Accept()
		{
			// Reassigning through the setters makes the current texts the new originals. CallText
			// goes first so that the PhoneBookText setter shows the display from the final values
			// of both.
			CallText = callText;
			PhoneBookText = phoneBookText;
		}

		/// <summary>
		/// Changes the text back to its original value
		/// </summary>
		public void Restore()
		{
			CallText = originalCallText;
			PhoneBookText = originalPhoneBookText;
		}
	}
}
