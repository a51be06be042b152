namespace com.selraren {

	using com.selraren    ;

	internal class slotConfig
	{
		/// <summary>
		/// Each row holds a mode code (used as a char), a TraceFmt value and the sides it traces.
		/// The first row for a code wins in every lookup, so codes must stay unique.
		/// </summary>
		public static int[,] table = new int[,]
				{ {0x40,	0x00030000,	(int)ch2trcMode.BOTH},	// "N x 64 kbit/s HDLC on both NT and TE"},
				  {0x7b,	0x00030000,	(int)ch2trcMode.NT},	// "N x 64 kbit/s HDLC on NT"},
				  {0x7D,	0x00030000,	(int)ch2trcMode.TE},	// "N x 64 kbit/s HDLC on TE"},
				  {0x7E,	0x00020000,	(int)ch2trcMode.BOTH},	// "N x 64 kbit/s Transparent Unframed on both NT and TE"},
				  {0x60,	0x00020000,	(int)ch2trcMode.NT},	// "N x 64 kbit/s Transparent Unframed on NT"},
				  {0x7c,	0x00020000,	(int)ch2trcMode.TE},	// "N x 64 kbit/s Transparent Unframed on TE"},
				  {0x41,	0x00000001,	(int)ch2trcMode.BOTH},	// "64 kbit/s Transparent   on both NT and TE"},
				  {0x42,	0x00000001,	(int)ch2trcMode.NT},	// "64 kbit/s Transparent on NT"},
                  {0x43,	0x00000001,	(int)ch2trcMode.TE},	// "64 kbit/s Transparent on TE"},
				  {0x44,	0x00000002,	(int)ch2trcMode.BOTH},	// "64+8=72 kbit/s Bit integrity Transparent on both NT and TE"},
				  {0x45,	0x00000003,	(int)ch2trcMode.BOTH},	// "128 kbit/s CRC-4 signalling SMG31bis on both NT and TE"},
				  {0x46,	0x00000004,	(int)ch2trcMode.BOTH},	// "1*64 kbit/s HDLC Transparent on both NT and TE"},
				  {0x47,	0x00000005,	(int)ch2trcMode.BOTH},	// "2*64=128 kbit/s HDLC Transparent on both NT and TE"},
				  {0x48,	0x00000006,	(int)ch2trcMode.BOTH},	// "3*64= 192 kbit/s HDLC Transparent on both NT and TE"},
				  {0x49,	0x00000007,	(int)ch2trcMode.BOTH},	// "4*64= 256 kbit/s HDLC Transparent on both NT and TE"},
				  {0x4a,	0x00000008,	(int)ch2trcMode.BOTH},	// "64+448+8=520 kbit/s Bit integrity HDLC Transparent on both NT and TE"},
				  {0x4b,	0x00000008,	(int)ch2trcMode.NT},	// "64+448+8=520 kbit/s Bit integrity HDLC Transparent on NT"},
				  {0x4c,	0x00000008,	(int)ch2trcMode.TE},	// "64+448+8=520 kbit/s Bit integrity HDLC Transparent on TE"},
				  {0x4d,	0x00000009,	(int)ch2trcMode.BOTH},	// "64+448+64=576 kbit/s Bit integrity HDLC Transparent on both NT and TE"},
				  {0x4e,	0x00000009,	(int)ch2trcMode.NT},	// "64+448+64=576 kbit/s Bit integrity HDLC Transparent on NT"},
				  {0x4f,	0x00000009,	(int)ch2trcMode.TE},	// "64+448+64=576 kbit/s Bit integrity HDLC Transparent on TE"},
				  {0x50,	0x0000000a,	(int)ch2trcMode.BOTH},	// "m*64 (6>=m>=3) kbit/s Transparent Bit integrity with Facilities dataHDLC on both NT and TE"},
				  {0x51,	0x0000000a,	(int)ch2trcMode.NT},	// "m*64 (6>=m>=3) kbit/s Transparent Bit integrity with Facilities dataHDLC on NT"},
				  {0x52,	0x0000000a,	(int)ch2trcMode.TE},	// "m*64 (6>=m>=3) kbit/s Transparent Bit integrity with Facilities dataHDLC on TE"},
				  {0x53,	0x0000000b,	(int)ch2trcMode.BOTH},	// "m*64 (6>=m>=3) kbit/s Transparent Bit integrity m-3 channel with aggregated HDLC Transparent on both NT and TE"},
				  {0x54,	0x0000000b,	(int)ch2trcMode.NT},	// "m*64 (6>=m>=3) kbit/s Transparent Bit integrity m-3 channel with aggregated HDLC Transparent on NT"},
				  {0x55,	0x0000000b,	(int)ch2trcMode.TE},	// "m*64 (6>=m>=3) kbit/s Transparent Bit integrity m-3 channel with  aggregated HDLC Transparent on TE"},
				  {0x56,	0x0000000c,	(int)ch2trcMode.BOTH},	// "64 kbit/s Bit integrity Transparent/Facility on both NT and TE"},
				  {0x57,	0x0000000c,	(int)ch2trcMode.NT},	// "64 kbit/s Bit integrity Transparent/Facility on NT"},
				  {0x58,	0x0000000c,	(int)ch2trcMode.TE},	// "64 kbit/s Bit integrity Transparent/Facility on TE"},
				  {0x59,	0x00000100,	(int)ch2trcMode.BOTH},	// "56 kbit/s Framed on both NT and TE CAS Bit 7 inverted"},
				  {0x5a,	0x00000101,	(int)ch2trcMode.BOTH},	// "64 kbit/s Framed on both NT and TE CAS Bit 7 inverted"},
				  {0x61,	0x00000101,	(int)ch2trcMode.NT},	// "64 kbit/s Framed on NT CAS Bit 7 inverted"},
				  {0x62,	0x00000101,	(int)ch2trcMode.TE},	// "64 kbit/s Framed on TE CAS Bit 7 inverted"},
				  {0x63,	0x00000102,	(int)ch2trcMode.BOTH},	// "64+8=72 kbit/s Framed on both NT and TE with Bit integrity CAS Bit 7 inverted"},
				  {0x64,	0x00000102,	(int)ch2trcMode.NT},	// "64+8=72 kbit/s Framed on NT with Bit integrity CAS Bit 7 inverted"},
				  {0x65,	0x00000102,	(int)ch2trcMode.TE},	// "64+8=72 kbit/s Framed on TE with Bit integrity CAS Bit 7 inverted"},
				  {0x66,	0x00000103,	(int)ch2trcMode.BOTH},	// "128 kbit/s CRC-4 CAS SMG31bis on both NT and TE"},
				  {0x67,	0x00000103,	(int)ch2trcMode.NT},	// "128 kbit/s CRC-4 CAS SMG31bis on NT"},
				  {0x68,	0x00000103,	(int)ch2trcMode.TE},	// "128 kbit/s CRC-4 CAS SMG31bis on TE"},
				  {0x69,	0x00000104,	(int)ch2trcMode.BOTH},	// "1*64 kbit/s Framed HDLC on both NT and TE CAS Bit 7 inverted"},
				  {0x6a,	0x00000104,	(int)ch2trcMode.NT},	// "1*64 kbit/s Framed HDLC on NT CAS Bit 7 inverted"},
				  {0x6b,	0x00000104,	(int)ch2trcMode.TE},	// "1*64 kbit/s Framed HDLC on TE CAS Bit 7 inverted"},
				  {0x6c,	0x00000105,	(int)ch2trcMode.BOTH},	// "2*64=128 kbit/s Framed HDLC on both NT and TE CAS Bit 7 inverted"},
				  {0x6d,	0x00000105,	(int)ch2trcMode.NT},	// "2*64=128 kbit/s Framed HDLC on NT CAS Bit 7 inverted"},
				  {0x6e,	0x00000105,	(int)ch2trcMode.TE},	// "2*64=128 kbit/s Framed HDLC on TE CAS Bit 7 inverted"},
				  {0x6f,	0x00000106,	(int)ch2trcMode.BOTH},	// "3*64=192 kbit/s Framed HDLC on both NT and TE CAS Bit 7 inverted"},
				  {0x70,	0x00000106,	(int)ch2trcMode.NT},	// "3*64=192 kbit/s Framed HDLC on NT CAS Bit 7 inverted"},
				  {0x71,	0x00000106,	(int)ch2trcMode.TE},	// "3*64=192 kbit/s Framed HDLC on TE CAS Bit 7 inverted"},
				  {0x72,	0x0000000e,	(int)ch2trcMode.BOTH},
				  {0x73,	0x0000000e,	(int)ch2trcMode.NT},
				  {0x74,	0x0000000e,	(int)ch2trcMode.TE}
				};

		/// <summary>
		/// Flag values: BOTH equals NT | TE, and NONE means no side was resolved.
		/// </summary>
		public enum ch2trcMode  { NONE=0, NT=0x01, TE=0x02, BOTH=0x03};
		public static System.Collections.ArrayList uniqueModes;
		public int slot;
		public int sub;
		public char mode;
		public ch2trcMode channels;

		/// <summary>
		/// Builds the distinct formats in first-appearance order. That order is the list box order
		/// that getModeIndex indexes into, so reordering table rows changes which index each format
		/// gets.
		/// </summary>
		static slotConfig()
		{
			uniqueModes = new System.Collections.ArrayList();  //list with objects of type TraceFmt
			for(int i=0; i < table.GetLength(0); i++)
			{
				TraceFmt fmt = (TraceFmt)table[i, 1];
				if( uniqueModes.Count == 0)
				{
					uniqueModes.Add(fmt);
				}
				else
				{
					bool found=false;
					foreach(TraceFmt f in uniqueModes)
					{
						// Comparison is by value, so rows sharing a format, such as the NT/TE/BOTH
						// variants, collapse to one entry.
						if(f == fmt)
						{
							found = true;
							break;
						}
					}
					if(!found)
						uniqueModes.Add(fmt);
				}
			}
		}
		public static TraceFmt[] getModeList()
		{
			TraceFmt[] ar = new TraceFmt[uniqueModes.Count];
			for(int i=0; i < uniqueModes.Count; i++)
			{
				ar[i] = (TraceFmt)uniqueModes[i];
			}
			return ar;
		}
		public static string getNameOfTraceFmt(TraceFmt t)
		{
			// These two formats are shown under the same localized names that getModeFromString
			// and ToString use, so the name round-trips to a mode code.
			if(t == TraceFmt.NT) return L.sOf("HDLC");
			if(t == TraceFmt.TE) return L.sOf("Unframed");
			return t.ToString();
		}
		/// <summary>
		/// Returns false when no side is chosen. A digit result from getModeFromString marks an
		/// illegal combination, for example a format that has only a BOTH row, asked for NT only.
		/// </summary>
		public static bool validMode(string name, bool nt, bool te)
		{
			ch2trcMode req;
			if(nt)
				if(te)
					req = ch2trcMode.BOTH;
				else
					req = ch2trcMode.NT;
			else
				if(te)
				req = ch2trcMode.TE;
			else
				return false;

			char m = getModeFromString(name, req);
			if( m >= '0' && m <='9')
				return false;
			else
				return true;
		}
		public static char getModeFromString(string name, ch2trcMode ch)
		{
			// HDLC and Unframed are matched by localized name before the generic parse. '@', '{'
			// and '}' are the codes 0x40, 0x7b and 0x7D from the table.
			if(name.CompareTo(L.sOf("HDLC")) == 0)
			{
				switch(ch)
				{
					case slotConfig.ch2trcMode.BOTH:
						return '@';
					case slotConfig.ch2trcMode.NT:
						return '{';
					case slotConfig.ch2trcMode.TE:
						return '}';
					default:
						return '0';
				}
			}
			else if(name.CompareTo(L.sOf("Unframed")) == 0)
			{  
				switch(ch)
				{
					case ch2trcMode.BOTH:
						return (char)0x7E;
					case ch2trcMode.NT:
						return (char)0x60;
					case ch2trcMode.TE:
						return (char)0x7c;
					default:
						return '0';
				}
			}
			// Generic path: the first row whose format and sides both match exactly supplies the
			// code. A BOTH request does not fall back to NT or TE rows.
			TraceFmt fmt = fmtCnvt.formatOfString(name);
			for(int i=0; i < table.GetLength(0); i++)
			{
				if( table[i, 1] == (int)fmt  &&
					table[i, 2] == (int)ch)
				{
					return (char)table[i, 0]; //return matching mode
				}
			}
			return '0';            			  //illegal mode
		}

		public slotConfig(int slot, int sub, bool nt, bool te, string name)
		{
			// With neither side chosen this picks BOTH, unlike validMode, which rejects that case.
			if(nt)
				if(te)
					channels = ch2trcMode.BOTH;
				else
					channels = ch2trcMode.NT;
			else
				if(te)
					channels = ch2trcMode.TE;
			else
				channels = ch2trcMode.BOTH;

			char m = getModeFromString(name, channels);
			// '0' means no table row matched. A character derived from the slot number is stored
			// instead of a valid mode.
			if(m == '0')
				m  = slot.ToString("d2")[0];
			doSlotConfig(slot, sub, m);
		}
		public slotConfig(int slot, int sub, char mode)
		{
			doSlotConfig(slot,  sub,  mode);
		} 
		private void doSlotConfig (int slot, int sub, char mode)
		{
			this.slot = slot;
			this.sub  = sub;
			this.mode = mode;
			// The side set is always rederived from the mode code, which overrides what the first
			// constructor set. A code not in the table leaves NONE, so neither side reports
			// active.
			this.channels = ch2trcMode.NONE;
			updateChannelsFromMode();
		}
		private void updateChannelsFromMode()
		{
			for(int i=0; i < table.GetLength(0); i++)
			{
				if(table[i, 0] == mode)
				{
					this.channels = (ch2trcMode)table[i, 2];
					return;
				}
			}
		}
		public int getModeIndex()
		{
			TraceFmt fmt=TraceFmt.None;  //Initialized to avoid warning

			//first get fmt for the mode selected (mode is per default)
			for(int i=0; i < table.GetLength(0); i++)
			{
				// An unknown mode leaves fmt at None, and the method then returns 0, the first
				// list entry.
				if(table[i, 0] == (int)mode)
				{
					fmt = (TraceFmt)table[i, 1];
					break;
				}
			}
			//now find index in order to activate currect listbox item
			for(int i=0; i < uniqueModes.Count; i++)
			{
				if(fmt == (TraceFmt)uniqueModes[i])
					return i;
			}
			return 0;
		}

		public override string ToString()
		{
			string m = "illegal";
			char c = this.mode;
			// Digit codes are not trace modes, so such a slot has no text.
			if( c >= '0' && c <='9')
				return null;

			for(int i=0; i < table.GetLength(0); i++)
			{
				if(table[i, 0] == c)
				{
					// 0x00030000 and 0x00020000 are the HDLC and Unframed rows. They get the same
					// localized names getModeFromString accepts.
					if(table[i, 1] == 0x00030000)
					{
						m = L.sOf("HDLC");
						break;
					}
					else if(table[i, 1] == 0x00020000)
					{
						m = L.sOf("Unframed");
						break;
					}
					else
					{
						m = fmtCnvt.stringOfFormat((TraceFmt)table[i, 1]);
						break;
					}
				}
			}

			string ch = "";
			if(isNtActive())
				ch += " NT";
			if(isTeActive())
			{
				if(ch.Length > 0)
					ch += "+TE";
				else
					ch += " TE";
			}
						

			// sub n > 0 names a bit pair: b = n-1, a = 2b, b = a+1. For example, n = 1 gives "1:0"
			// and n = 3 gives "5:4". A negative sub yields null.
			if(sub > 0)
			{
				int b = sub-1;
				int a = 2 * b;
				b = a + 1;
				return "TS"+this.slot.ToString("d2") + "-"+ b + ":"+ a + " " + m + ch;
			}
		    else if(sub == 0)
			{
				// sub 0 covers the whole slot, bits 7 to 0.
				return "TS"+this.slot.ToString("d2") + "-7:0 "+ m + ch;
			}
		    else
				return null;
		}
		public bool isNtActive()
		{
			if(this.channels == ch2trcMode.BOTH  || this.channels == ch2trcMode.NT)
				return true;
			else
				return false;
		}
		public bool isTeActive()
		{
			if(this.channels == ch2trcMode.BOTH || this.channels == ch2trcMode.TE)
				return true;
			else
				return false;
		}
	}
}
