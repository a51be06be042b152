/*
 * A modal dialog that edits a timeslot configuration string with four characters per slot. The
 * constructor parses the string into slotConfig entries in a sorted list box and fills the editor
 * controls. Apply builds one entry from the controls and replaces any overlapping entries of that
 * slot. timeSlotDialog shows the dialog and rebuilds the string from the list. slotConfig converts
 * between a mode character and a trace format plus NT/TE direction through its static table, and
 * its ToString supplies the list text.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace selraren
{
	/// <summary>
	/// Dialog to edit timeslot assignments
	/// </summary>
	public class timeslots : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBoxTs;
		private System.Windows.Forms.ComboBox comboBoxSlot;
		private System.Windows.Forms.ComboBox comboBoxBits;
		private System.Windows.Forms.ComboBox comboBoxMode;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.ListBox listBoxSlots;
		private System.Windows.Forms.Label labelMode;
		private System.Windows.Forms.Label labelSlot;
		/// <summary>
		/// Number of slots; the configuration string must hold at least 4 * numSlots characters.
		/// </summary>
		private int numSlots;
		private System.Windows.Forms.Button buttonDelete;
		/// <summary>
		/// The string passed in, kept so timeSlotDialog can report an unchanged result as null.
		/// </summary>
		private string oldValue;
		private System.Windows.Forms.CheckBox checkBoxNT;
		private System.Windows.Forms.CheckBox checkBoxTE;
		/// <summary>
		/// Set only by the OK and Cancel handlers; timeSlotDialog sets it to true before showing
		/// the dialog.
		/// </summary>
		private bool cancelled;

		private System.ComponentModel.Container components = null;

		public timeslots (string oldValue, int numSlots)
		{
			InitializeComponent();

			this.oldValue=oldValue;
			// numSlots must be set before fillListFromString, whose loop bound depends on it.
			this.numSlots=numSlots;

			LocalizeComponent();

			fillListFromString (oldValue);

			/* fill sub slot combo box */
			for (int s=0; s < numSlots; s++)
			{
				comboBoxSlot.Items.Add (s.ToString("d"));
			}
			// Selecting index 0 needs at least one slot in the combo box.
			comboBoxSlot.SelectedIndex=0;

			// The list index is used directly as the sub value: 0 is the whole slot, and 1 to 4
			// are bit pairs, as slotConfig.ToString formats them.
			comboBoxBits.Items.Add ("7:0");
			comboBoxBits.Items.Add ("1:0");
			comboBoxBits.Items.Add ("3:2");
			comboBoxBits.Items.Add ("5:4");
			comboBoxBits.Items.Add ("7:6");
			comboBoxBits.SelectedIndex=0;

			checkBoxNT.Checked = true;
			checkBoxTE.Checked = true;

			TraceFmt [] modeList = slotConfig.getModeList ();
			foreach (TraceFmt tfmt in modeList)
			{
				comboBoxMode.Items.Add(slotConfig.getNameOfTraceFmt (tfmt));
			}
			// Selecting a mode fires comboBoxMode_SelectedIndexChanged, which may force both check
			// boxes on and disable them.
			comboBoxMode.SelectedIndex=0;

		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Initialise the form.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(timeslots));
			this.groupBoxTs = new System.Windows.Forms.GroupBox();
			this.checkBoxTE = new System.Windows.Forms.CheckBox();
			this.checkBoxNT = new System.Windows.Forms.CheckBox();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.labelMode = new System.Windows.Forms.Label();
			this.labelSlot = new System.Windows.Forms.Label();
			this.comboBoxMode = new System.Windows.Forms.ComboBox();
			this.comboBoxBits = new System.Windows.Forms.ComboBox();
			this.comboBoxSlot = new System.Windows.Forms.ComboBox();
			this.buttonApply = new System.Windows.Forms.Button();
			this.listBoxSlots = new System.Windows.Forms.ListBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxTs.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxTs
			// 
			this.groupBoxTs.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.checkBoxTE,
																					  this.checkBoxNT,
																					  this.buttonDelete,
																					  this.labelMode,
																					  this.labelSlot,
																					  this.comboBoxMode,
																					  this.comboBoxBits,
																					  this.comboBoxSlot,
																					  this.buttonApply});
			this.groupBoxTs.Location = new System.Drawing.Point(8, 8);
			this.groupBoxTs.Name = "groupBoxTs";
			this.groupBoxTs.Size = new System.Drawing.Size(352, 112);
			this.groupBoxTs.TabIndex = 0;
			this.groupBoxTs.TabStop = false;
			this.groupBoxTs.Text = "groupBoxTs";
			// 
			// checkBoxTE
			// 
			this.checkBoxTE.Location = new System.Drawing.Point(168, 80);
			this.checkBoxTE.Name = "checkBoxTE";
			this.checkBoxTE.Size = new System.Drawing.Size(48, 24);
			this.checkBoxTE.TabIndex = 9;
			this.checkBoxTE.Text = "TE";
			// 
			// checkBoxNT
			// 
			this.checkBoxNT.Location = new System.Drawing.Point(120, 80);
			this.checkBoxNT.Name = "checkBoxNT";
			this.checkBoxNT.Size = new System.Drawing.Size(48, 24);
			this.checkBoxNT.TabIndex = 8;
			this.checkBoxNT.Text = "NT";
			// 
			// buttonDelete
			// 
			this.buttonDelete.Location = new System.Drawing.Point(264, 56);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(75, 24);
			this.buttonDelete.TabIndex = 7;
			this.buttonDelete.Text = "Delete";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// labelMode
			// 
			this.labelMode.Location = new System.Drawing.Point(8, 56);
			this.labelMode.Name = "labelMode";
			this.labelMode.Size = new System.Drawing.Size(104, 24);
			this.labelMode.TabIndex = 6;
			this.labelMode.Text = "labelMode";
			this.labelMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelSlot
			// 
			this.labelSlot.Location = new System.Drawing.Point(8, 24);
			this.labelSlot.Name = "labelSlot";
			this.labelSlot.Size = new System.Drawing.Size(104, 24);
			this.labelSlot.TabIndex = 5;
			this.labelSlot.Text = "labelSlot";
			this.labelSlot.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxMode
			// 
			this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMode.Location = new System.Drawing.Point(120, 56);
			this.comboBoxMode.Name = "comboBoxMode";
			this.comboBoxMode.Size = new System.Drawing.Size(128, 21);
			this.comboBoxMode.TabIndex = 2;
			this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxMode_SelectedIndexChanged);
			// 
			// comboBoxBits
			// 
			this.comboBoxBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBits.Location = new System.Drawing.Point(184, 24);
			this.comboBoxBits.Name = "comboBoxBits";
			this.comboBoxBits.Size = new System.Drawing.Size(64, 21);
			this.comboBoxBits.TabIndex = 1;
			// 
			// comboBoxSlot
			// 
			this.comboBoxSlot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSlot.Location = new System.Drawing.Point(120, 24);
			this.comboBoxSlot.Name = "comboBoxSlot";
			this.comboBoxSlot.Size = new System.Drawing.Size(56, 21);
			this.comboBoxSlot.TabIndex = 0;
			// 
			// buttonApply
			// 
			this.buttonApply.Location = new System.Drawing.Point(264, 24);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(75, 24);
			this.buttonApply.TabIndex = 4;
			this.buttonApply.Text = "Apply";
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// listBoxSlots
			// 
			this.listBoxSlots.Location = new System.Drawing.Point(8, 128);
			this.listBoxSlots.Name = "listBoxSlots";
			this.listBoxSlots.ScrollAlwaysVisible = true;
			this.listBoxSlots.Size = new System.Drawing.Size(352, 121);
			this.listBoxSlots.Sorted = true;
			this.listBoxSlots.TabIndex = 1;
			this.listBoxSlots.SelectedIndexChanged += new System.EventHandler(this.listBoxSlots_SelectedIndexChanged);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(72, 264);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 24);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(224, 264);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 24);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// timeslots
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(368, 303);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonCancel,
																		  this.buttonOK,
																		  this.listBoxSlots,
																		  this.groupBoxTs});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "timeslots";
			this.Text = "timeslots";
			this.groupBoxTs.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion // Windows Form Designer generated code

		/// <summary>
		/// Localize items in the form (control text)
		/// </summary>
		private void LocalizeComponent()			
		{
			labelMode.Text		= L.sOf(ResId.str_mode);
			labelSlot.Text		= L.sOf(ResId.str_slot);
			this.Text			= L.sOf(ResId.str_timeslots);
			buttonApply.Text	= L.sOf(ResId.str_apply);
			buttonOK.Text		= L.sOf(ResId.str_ok);
			buttonCancel.Text	= L.sOf(ResId.str_cancel);
			buttonDelete.Text	= L.sOf(ResId.str_delete);
			groupBoxTs.Text		= L.sOf(ResId.str_timeslot_assignment);
		}


		/// <summary>
		/// Fill the list box from the timeslot configuration string
		/// </summary>
		/// <param name="val"></param>
		private void fillListFromString (string val)
		{
			listBoxSlots.Items.Clear();
			// Each slot owns a 4-character group. A leading space marks a whole-slot entry whose
			// mode is the next character. Otherwise each character is a separate sub entry.
			for (int i=0; i < 4 * numSlots; i+= 4)
			{
				char c = val[i];
				int slot = i / 4;
				if (c == ' ')
				{
					c = val[i+1];
					slotConfig sc = new slotConfig (slot, 0, c);
					// A digit mode makes ToString return null, so placeholder positions add no
					// list entry.
					if (sc.ToString () != null)
						listBoxSlots.Items.Add (sc);
				}
				else
				{
					for (int sub = 0; sub < 4; sub ++)
					{
						// The character position maps in reverse: position 0 becomes sub 4 and
						// position 3 becomes sub 1.
						int nsub = 4 - sub % 4;
						c = val [i+sub];
						slotConfig sc = new slotConfig (slot, nsub, c);
						if (sc.ToString() != null)
							listBoxSlots.Items.Add (sc);
					}
				}
			}
		}


		/// <summary>
		/// Generate configuration string from list box contents
		/// </summary>
		/// <returns></returns>
		private string getStringFromList ()
		{
			char [] c = new char[4*numSlots];
			for (int i=0; i < 4*numSlots; i++)
			{
				int slot = i/4;
				// Each position starts as the last digit of its slot number, for example '2' for
				// slot 12. fillListFromString treats these digits as unassigned.
				c[i] = slot.ToString("d2")[1];
			}
			foreach (slotConfig sc in listBoxSlots.Items)
			{
				if (sc.sub > 0)
				{
					// A sub entry of 1-4 writes position 4-sub of the slot's 4-character group, where
					// fillListFromString reads it.
					c[4*sc.slot+4-sc.sub] = sc.mode;
				}
				else
				{
					// For a whole-slot entry, positions 2 and 3 keep their digit placeholders.
					c[4*sc.slot] = ' ';
					c[4*sc.slot+1] = sc.mode;
				}
			}
			string retval = new string (c);
			return retval;
		}


		/// <summary>
		/// Apply current settings: remove any collisions and add
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			// A new entry needs at least one direction and a table row for the chosen format and
			// directions; otherwise Apply does nothing.
			if (! checkBoxNT.Checked && ! checkBoxTE.Checked)
				return;
			if (! slotConfig.validMode (comboBoxMode.SelectedItem.ToString(), checkBoxNT.Checked, checkBoxTE.Checked))
				return;

			int sub = comboBoxBits.SelectedIndex;
			slotConfig sc = new slotConfig (comboBoxSlot.SelectedIndex, sub, checkBoxNT.Checked, checkBoxTE.Checked, comboBoxMode.SelectedItem.ToString());

			removeCollidingEntriesAndAdd(sc);
		}

		/// <summary>
		/// Delete by index; does nothing if index out of range
		/// </summary>
		/// <param name="delete"></param>
		private void deleteByIndex (int delete)
		{
			// If the deleted item is selected, selection moves first to the previous item, or to
			// the next one when the first item is deleted. The moved selection reloads the editor
			// controls through listBoxSlots_SelectedIndexChanged.
			int oldsel = listBoxSlots.SelectedIndex;
			if (delete < 0 || delete >= listBoxSlots.Items.Count)
				return;
			if (oldsel == delete)
			{
				if (oldsel > 0)
					listBoxSlots.SelectedIndex = oldsel - 1;
				else if (listBoxSlots.Items.Count > 1)
					listBoxSlots.SelectedIndex = 1;
			}
			listBoxSlots.Items.RemoveAt (delete);
		}

		/// <summary>
		/// Remove any collisions with selected entry; add it to the list 
		/// </summary>
		/// <param name="sc"></param>
		private void removeCollidingEntriesAndAdd (slotConfig sc)
		{
			// A whole-slot entry removes every entry of its slot. A sub entry removes only the
			// slot's whole-slot entry and any entry with the same sub. i-- re-checks the index
			// that a removal shifted down.
			for (int i=0; i < listBoxSlots.Items.Count; i++)
			{
				slotConfig scl = (slotConfig) listBoxSlots.Items[i];
				if (scl.slot == sc.slot)
				{
					if (sc.sub == 0)
						deleteByIndex (i--);
					else if (scl.sub == 0 || scl.sub == sc.sub)
						deleteByIndex (i--);
				}
			}
			// The list is sorted, so the new entry is placed by its ToString text, not at the end.
			listBoxSlots.Items.Add(sc);
		}

		/// <summary>
		/// Accept changes, close the dialog.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			cancelled = false;
			Close ();			
		}

		/// <summary>
		/// Discard changes, close the dialog.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			cancelled = true;
			Close ();			
		}

		/// <summary>
		/// Public method - shows modal dialog. Returns new string or null if
		/// canceled or unchanged
		/// </summary>
		/// <returns></returns>
		public string timeSlotDialog ()
		{
			// The result is built even when the dialog is cancelled. Closing the window other than
			// through OK leaves cancelled true, so those edits are discarded.
			cancelled = true;
			ShowDialog ();
			string retval = getStringFromList ();
			if (cancelled)
				return null;
			// The rebuilt string is compared with the original text, so an edit that reproduces
			// the original string also yields null.
			if (retval.CompareTo(oldValue) == 0)
				retval = null;
			return retval;
		}

		private void listBoxSlots_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listBoxSlots.Items.Count < 1)
				return;

			slotConfig sc = (slotConfig) listBoxSlots.SelectedItem;
			if (sc == null)
				return;

			// The mode is set before the check boxes, so the mode handler's forced values are
			// overwritten by the entry's own directions.
			comboBoxMode.SelectedIndex	= sc.getModeIndex();
			checkBoxNT.Checked			= sc.isNtActive();
			checkBoxTE.Checked			= sc.isTeActive();
			comboBoxSlot.SelectedIndex	= sc.slot;
			comboBoxBits.SelectedIndex	= sc.sub;
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			if (listBoxSlots.Items.Count == 0)
				return;

			deleteByIndex (listBoxSlots.SelectedIndex);
		}

		private void comboBoxMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (comboBoxMode.SelectedItem == null)
				return;

			// A format with no NT-only row in the table, such as format 2, which has only the 'D'
			// BOTH row, must be traced in both directions, so the check boxes are locked on.
			if (slotConfig.validMode (comboBoxMode.SelectedItem.ToString (), true, false))
			{
				checkBoxNT.Enabled = true;
				checkBoxTE.Enabled = true;
			}
			else
			{
				checkBoxNT.Checked = true;
				checkBoxNT.Enabled = false;
				checkBoxTE.Checked = true;
				checkBoxTE.Enabled = false;						
			}
		}
	}

	/// <summary>
	/// Class to encapsulate channel to trace format bundling in list
	/// </summary>
	class slotConfig
	{
		public enum ch2trcMode
		{
			NONE,
			NT,	
			TE,
			BOTH
		}

		/* table for trace format -> slot character conversion */
		public static int [,] table = {
				{ '@',	(int)TraceFmt.NT,	(int)ch2trcMode.BOTH },
				{ '{',	(int)TraceFmt.NT,	(int)ch2trcMode.NT },
				{ '}',	(int)TraceFmt.NT,	(int)ch2trcMode.TE },
				{ '~',	(int)TraceFmt.TE,	(int)ch2trcMode.BOTH },
				{ '`',	(int)TraceFmt.TE,	(int)ch2trcMode.NT },
				{ '|',	(int)TraceFmt.TE,	(int)ch2trcMode.TE },
				{ 'A',	1,		(int)ch2trcMode.BOTH },
				{ 'B',	1,		(int)ch2trcMode.NT },
				{ 'C',	1,		(int)ch2trcMode.TE },
				{ 'D',	2,		(int)ch2trcMode.BOTH },
				{ 'E',	3,		(int)ch2trcMode.BOTH },
				{ 'F',	4,		(int)ch2trcMode.BOTH },
				{ 'G',	5,		(int)ch2trcMode.BOTH },
				{ 'H',	6,		(int)ch2trcMode.BOTH },
				{ 'I',	7,		(int)ch2trcMode.BOTH },
				{ 'J',	8,		(int)ch2trcMode.BOTH },
				{ 'K',	8,		(int)ch2trcMode.NT },
				{ 'L',	8,		(int)ch2trcMode.TE },
				{ 'M',	9,		(int)ch2trcMode.BOTH },
				{ 'N',	9,		(int)ch2trcMode.NT },
				{ 'O',	9,		(int)ch2trcMode.TE },
				{ 'P',	10,		(int)ch2trcMode.BOTH },
				{ 'Q',	10,		(int)ch2trcMode.NT },
				{ 'R',	10,		(int)ch2trcMode.TE },
				{ 'S',	11,		(int)ch2trcMode.BOTH },
				{ 'T',	11,		(int)ch2trcMode.NT },
				{ 'U',	11,		(int)ch2trcMode.TE },
				{ 'V',	12,		(int)ch2trcMode.BOTH },
				{ 'W',	12,		(int)ch2trcMode.NT },
				{ 'X',	12,		(int)ch2trcMode.TE },
				{ 'Y',	256,	(int)ch2trcMode.BOTH },
				{ 'Z',	257,	(int)ch2trcMode.BOTH },
				{ 'a',	257,	(int)ch2trcMode.NT },
				{ 'b',	257,	(int)ch2trcMode.TE },
				{ 'c',	258,	(int)ch2trcMode.BOTH },
				{ 'd',	258,	(int)ch2trcMode.NT },
				{ 'e',	258,	(int)ch2trcMode.TE },
				{ 'f',	259,	(int)ch2trcMode.BOTH },
				{ 'g',	259,	(int)ch2trcMode.NT },
				{ 'h',	259,	(int)ch2trcMode.TE },
				{ 'i',	260,	(int)ch2trcMode.BOTH },
				{ 'j',	260,	(int)ch2trcMode.NT },
				{ 'k',	260,	(int)ch2trcMode.TE },
				{ 'l',	261,	(int)ch2trcMode.BOTH },
				{ 'm',	261,	(int)ch2trcMode.NT },
				{ 'n',	261,	(int)ch2trcMode.TE },
				{ 'o',	262,	(int)ch2trcMode.BOTH },
				{ 'p',	262,	(int)ch2trcMode.NT },
				{ 'q',	262,	(int)ch2trcMode.TE },
				{ 'r',	14,		(int)ch2trcMode.BOTH },
				{ 's',	14,		(int)ch2trcMode.NT },
				{ 't',	14,		(int)ch2trcMode.TE }
		};

		/// <summary>
		/// Distinct formats from the table's second column, in order of first appearance; the mode
		/// combo box uses this order, so getModeIndex returns positions in it.
		/// </summary>
		public static ArrayList uniqueModes;

		static slotConfig()
		{
			uniqueModes = new ArrayList ();
			for (int i=0; i<table.GetLength (0); i++)
			{
				TraceFmt fmt = (TraceFmt) table[i,1];
				if (uniqueModes.Count == 0)
					uniqueModes.Add (fmt);
				else
				{
					bool exists = false;
					foreach (TraceFmt fmt1 in uniqueModes)
					{
						if (fmt1 == fmt) 
						{
							exists = true; break;
						}
					}
					if (! exists)
						uniqueModes.Add(fmt);
				}
			}
		}

		public static TraceFmt[] getModeList()
		{
			TraceFmt [] retval = new TraceFmt [uniqueModes.Count];
			for (int i=0; i < uniqueModes.Count; i++)
				retval[i]=(TraceFmt)uniqueModes[i];
			return retval;
		}

		public static string getNameOfTraceFmt (TraceFmt t)
		{
			if (t == TraceFmt.NT)
				return L.sOf(ResId.str_BRI_STraceFormat0);
			else if (t == TraceFmt.TE)
				return L.sOf(ResId.str_BRI_TTraceFormat0);
			else
				return t.ToString();
		}

		/// <summary>
		/// Returns false when no direction is chosen, or when getModeFromString finds no character
		/// for that format and direction and returns '0'.
		/// </summary>
		public static bool validMode (string name, bool nt, bool te)
		{ 
			/* check if a trace mode is valid for which direction(s)*/
			ch2trcMode ch;
			if (nt)
			{
				if (te)
					ch = ch2trcMode.BOTH;
				else 
					ch = ch2trcMode.NT;
			}
			else if (te)
				ch = ch2trcMode.TE;
			else return false;
			
			char mode = getModeFromString (name, ch);
			if (mode >= '0' && mode <= '9')
				return false;
     
			return true;
		}

		public static char getModeFromString (string name, ch2trcMode ch)
		{
			/* Return character from name and direction mapping table*/
			if (name.CompareTo (L.sOf(ResId.str_BRI_STraceFormat0)) == 0)
			{
				// The two localized format names are matched before the table lookup; their
				// characters match the table's first six rows.
				switch (ch)
				{
					case ch2trcMode.BOTH:		return '@';
					case ch2trcMode.NT:			return '{';
					case ch2trcMode.TE:			return '}';
					default:					return '0';
				}
			}

			if (name.CompareTo (L.sOf(ResId.str_BRI_TTraceFormat0)) == 0)
			{
				switch (ch)
				{
					case ch2trcMode.BOTH:		return '~';
					case ch2trcMode.NT:			return '`';
					case ch2trcMode.TE:			return '|';
					default:					return '0';
				}
			}

			// Other names are converted to a format and matched on format and direction; no
			// matching row gives '0'.
			TraceFmt fmt = fmtCnvt.formatOfString (name);
			for (int i=0; i<table.GetLength (0); i++)
			{
				if (table[i,1] == (int) fmt && table[i,2] == (int) ch)
				{
					return (char) table[i,0];
				}
			}

			return '0';
		}

		public int slot;
		public int sub;
		public char mode;
		public ch2trcMode channels;

		public slotConfig (int slot, int sub, bool nt, bool te, string name)
		{
			if (nt)
			{
				if (te)
					channels = ch2trcMode.BOTH;
				else
					channels = ch2trcMode.NT;
			}
			else if (te)
				channels = ch2trcMode.TE;
			else channels = ch2trcMode.BOTH;

			// Both check boxes cleared are treated as BOTH. A failed lookup stores the slot's
			// first digit instead, which ToString treats as empty.
			char cmode = getModeFromString (name, channels);
			if (cmode == '0')
			{
				cmode = slot.ToString("d2")[0];
			}

			doSlotConfig (slot, sub, cmode);
		}
		
		public slotConfig (int slot, int sub, char mode)
		{
			doSlotConfig (slot, sub, mode);
		}

		private void doSlotConfig (int slot, int sub, char mode)
		{
			this.slot = slot;
			this.sub = sub;
			this.mode = mode;
			// channels is reset and derived again from the mode character, so the stored
			// directions come from the table row, not from the check boxes. A character with no
			// row leaves NONE.
			this.channels = ch2trcMode.NONE;
			updateChannelsFromMode();
		}

		/// <summary>
		/// Finds the format of the first row with this mode character and returns its position in
		/// uniqueModes; when no position matches it returns 0.
		/// </summary>
		public int getModeIndex()
		{
			TraceFmt fmt = TraceFmt.None;
			for (int i=0; i<table.GetLength (0); i++)
			{
				if ((ushort) table[i,0] == mode) 
				{
					fmt = (TraceFmt) table[i,1];
					break;
				}
			}

			for (int i=0; i < uniqueModes.Count; i++)
			{
				if (fmt == (TraceFmt) uniqueModes[i])
					return i;
			}
			return 0;
		}

		private void updateChannelsFromMode()
		{
			for (int i=0; i<table.GetLength (0); i++)
			{
				if (table[i,0] == mode) 
				{
					channels = (ch2trcMode) table[i,2];
					return;
				}
			}
		}

		public override string ToString()
		{
			int i;
			char m = mode;
			string smode="illegal";
			// Digit placeholders give null, which callers use to skip or reject an entry.
			if (m >= '0' && m <= '9') return null;

			for (i=0; i<table.GetLength (0); i++)
			{
				if (table[i,0] == m) 
				{
					if (table[i,1] == (int)TraceFmt.NT)
					{
						smode = L.sOf(ResId.str_BRI_STraceFormat0);
						break;
					}
					else if (table[i,1] == (int)TraceFmt.TE)
					{
						smode = L.sOf(ResId.str_BRI_TTraceFormat0);
						break;
					}

					smode = fmtCnvt.stringOfFormat ((TraceFmt) table[i, 1]);
					break;
				}
			}

			// The suffix is " NT", " TE" or " NT+TE", and is empty for NONE.
			string sdir="";
			if (isNtActive())
				sdir += " NT";
			if (isTeActive())
			{
				if (sdir.Length > 0)
					sdir += "+TE";
				else 
					sdir += " TE";
			}

			if (sub > 0)
			{
				// Sub n covers bits 2n-1 and 2n-2, for example sub 3 on slot 3 gives "TS03-5:4",
				// matching the bits combo box text.
				int nsij = sub-1;
				int nsi  = 2*nsij;
				nsij = nsi+1;
				return "TS"+slot.ToString ("d2")+"-"+nsij+":"+nsi+" "+smode+sdir;
			}
			else if (sub == 0)
				return "TS"+slot.ToString ("d2")+"-7:0 "+smode+sdir;
			else return null;
		}


		/// <summary>
		/// BOTH counts as active for NT and for TE.
		/// </summary>
		public bool isNtActive()
		{
			if (channels == ch2trcMode.BOTH || channels == ch2trcMode.NT)
				return true;
			return false;
		}

		public bool isTeActive()
		{
			if (channels == ch2trcMode.BOTH || channels == ch2trcMode.TE)
				return true;
			return false;
		}
	}
}
