/*
 * Maps each sub-channel's single-character mode code to a trace format and an NT/TE channel set,
 * using the static lookup table, and turns that into display text. Lookups go both ways:
 * GetModeFromString searches the table by format and channel set to find the code, while
 * UpdateChannelsFromMode, GetModeIndex and ToString search it by code. The static constructor
 * collects the table's distinct formats into uniqueModes, so GetModeList and GetModeIndex share
 * one ordering. The mode chosen at construction decides channels; a code not in the table leaves
 * channels at NONE.
 */
using System;
using System.Collections;

namespace com.selraren
{
	/// <summary>
	/// Describes the functionality of a specifik DS0 (16kbps) channel
	/// </summary>
	internal class SlotConfig
	{
		/// <summary>
		/// Neither nt nor te gives BOTH, as both do; this value only steers the lookup, because
		/// DoSlotConfig resets channels and derives them again from the chosen code.
		/// </summary>
		public SlotConfig(int slot,int sub,bool nt,bool te, string name)
		{
            channels = nt ? (te ? Ch2trcMode.BOTH : Ch2trcMode.NT) : (te ? Ch2trcMode.TE : Ch2trcMode.BOTH);
            // GetModeFromString returns '0' when no table row matches, so the fallback uses the
            // first digit of the two-digit slot instead, e.g. slot 17 gives '1' and slot 5 gives
            // '0'.
            char m = GetModeFromString(name, channels);
            if (m == '0')
            {
                m = slot.ToString("d2")[0];
            }
            DoSlotConfig(slot, sub, m);
        }

        public SlotConfig(int slot, int sub, char mode)
        {
            DoSlotConfig(slot, sub, mode);
        }

        /// <summary>
        /// channels is set to NONE before the lookup, so a digit or unknown code leaves both
        /// IsNtActive and IsTeActive false.
        /// </summary>
        private void DoSlotConfig(int slot,int sub,char mode)
        {
            this.slot = slot;
            this.sub = sub;
            this.mode = mode;
            this.channels = Ch2trcMode.NONE;
            UpdateChannelsFromMode();
        }

        /// <summary>
        /// NT and TE are separate bits and BOTH equals NT | TE.
        /// </summary>
        public enum Ch2trcMode { NONE = 0, NT=1, TE=2, BOTH = 3};

        /// <summary>
        /// Each row is mode code, format value (cast to TraceFmt), channel set. Every code appears
        /// once and every search takes the first matching row, so row order decides results. For
        /// many formats there are three rows, one each for BOTH, NT and TE; some have only a BOTH
        /// row.
        /// </summary>
        public static int[,] table = new int[,] {
										 {(int)'@',0x30000,(int)Ch2trcMode.BOTH},
										 {(int)'{',0x30000,(int)Ch2trcMode.NT},
										 {(int)'}',0x30000,(int)Ch2trcMode.TE},
										 {(int)'~',0x20000,(int)Ch2trcMode.BOTH},
										 {(int)'`',0x20000,(int)Ch2trcMode.NT},
										 {(int)'|',0x20000,(int)Ch2trcMode.TE},
										 {(int)'A',1,(int)Ch2trcMode.BOTH},
										 {(int)'B',1,(int)Ch2trcMode.NT},
										 {(int)'C',1,(int)Ch2trcMode.TE},
										 {(int)'D',2,(int)Ch2trcMode.BOTH},
										 {(int)'E',3,(int)Ch2trcMode.BOTH},
										 {(int)'F',4,(int)Ch2trcMode.BOTH},
										 {(int)'G',5,(int)Ch2trcMode.BOTH},
										 {(int)'H',6,(int)Ch2trcMode.BOTH},
										 {(int)'I',7,(int)Ch2trcMode.BOTH},
										 {(int)'J',8,(int)Ch2trcMode.BOTH},
										 {(int)'K',8,(int)Ch2trcMode.NT},
										 {(int)'L',8,(int)Ch2trcMode.TE},
										 {(int)'M',9,(int)Ch2trcMode.BOTH},
										 {(int)'N',9,(int)Ch2trcMode.NT},
										 {(int)'O',9,(int)Ch2trcMode.TE},
										 {(int)'P',10,(int)Ch2trcMode.BOTH},
										 {(int)'Q',10,(int)Ch2trcMode.NT},
										 {(int)'R',10,(int)Ch2trcMode.TE},
										 {(int)'S',11,(int)Ch2trcMode.BOTH},
										 {(int)'T',11,(int)Ch2trcMode.NT},
										 {(int)'U',11,(int)Ch2trcMode.TE},
										 {(int)'V',12,(int)Ch2trcMode.BOTH},
										 {(int)'W',12,(int)Ch2trcMode.NT},
										 {(int)'X',12,(int)Ch2trcMode.TE},
										 {(int)'Y',0x100,(int)Ch2trcMode.BOTH},
										 {(int)'Z',0x101,(int)Ch2trcMode.BOTH},
										 {(int)'a',0x101,(int)Ch2trcMode.NT},
										 {(int)'b',0x101,(int)Ch2trcMode.TE},
										 {(int)'c',0x102,(int)Ch2trcMode.BOTH},
										 {(int)'d',0x102,(int)Ch2trcMode.NT},
										 {(int)'e',0x102,(int)Ch2trcMode.TE},
										 {(int)'f',0x103,(int)Ch2trcMode.BOTH},
										 {(int)'g',0x103,(int)Ch2trcMode.NT},
										 {(int)'h',0x103,(int)Ch2trcMode.TE},
										 {(int)'i',0x104,(int)Ch2trcMode.BOTH},
										 {(int)'j',0x104,(int)Ch2trcMode.NT},
										 {(int)'k',0x104,(int)Ch2trcMode.TE},
										 {(int)'l',0x105,(int)Ch2trcMode.BOTH},
										 {(int)'m',0x105,(int)Ch2trcMode.NT},
										 {(int)'n',0x105,(int)Ch2trcMode.TE},
										 {(int)'o',0x106,(int)Ch2trcMode.BOTH},
										 {(int)'p',0x106,(int)Ch2trcMode.NT},
										 {(int)'q',0x106,(int)Ch2trcMode.TE},
										 {(int)'r',14,(int)Ch2trcMode.BOTH},
										 {(int)'s',14,(int)Ch2trcMode.NT},
										 {(int)'t',14,(int)Ch2trcMode.TE},

		};

        // list of valid modes for internal use, not for external over-the-wire use
        public static ArrayList uniqueModes = new ArrayList();

        /// <summary>
        /// Copies uniqueModes in order, so an array index here is the same number GetModeIndex
        /// returns.
        /// </summary>
        public static TraceFmt[] GetModeList()
        {
            TraceFmt[] t = new TraceFmt[uniqueModes.Count];

            int i = 0;
            foreach (TraceFmt mode in uniqueModes)
            {
                t[i++] = mode;
            }
            
            return t;
        }

        #region Serialization and Deserialization of TraceFmt values
        /// <summary>
        /// Only NT and TE get the localized "HDLC" and "Unframed" labels; any other format is shown
        /// by its enum name.
        /// </summary>
        public static string GetNameOfTraceFmt(TraceFmt t) {
            switch (t) {
                case TraceFmt.NT: return L.SOf("HDLC");
                case TraceFmt.TE: return L.SOf("Unframed"); 
                default: return t.ToString();
            }
        }

        /// <summary>
        /// Neither nt nor te is rejected here, unlike the constructor, which treats that as BOTH. A
        /// digit result means GetModeFromString found no code.
        /// </summary>
        public static bool ValidMode(string name, bool nt, bool te)
        {
            Ch2trcMode ch;
            if (nt)
                ch = te ? SlotConfig.Ch2trcMode.BOTH : SlotConfig.Ch2trcMode.NT;
            else if (te)
                ch = SlotConfig.Ch2trcMode.TE;
            else
                return false;
            char m = GetModeFromString(name, ch);
            return m >= '0' && m <= '9' ? false : true;
        }

        // based on channel, for ho mode is based on NT+TE configuration

        public static char GetModeFromString(string name,Ch2trcMode ch)
        {
            // A null name throws here because CompareTo is an instance call. The codes returned in
            // both switches are '@', '{', '}' and '~', '`', '|', which are table rows, so the
            // other lookups recognise them. A NONE channel set never matches.
            if (name.CompareTo(L.SOf("HDLC")) == 0)
                switch (ch)
                {
                    case Ch2trcMode.BOTH: return (char)0x40;
                    case Ch2trcMode.NT: return (char)0x7b;
                    case Ch2trcMode.TE: return (char)0x7d;
                    default: return '0';
                }
            else if (name.CompareTo(L.SOf("Unframed")) == 0)
                switch (ch)
                {
                    case Ch2trcMode.BOTH: return (char)0x7e;
                    case Ch2trcMode.NT: return (char)0x60;
                    case Ch2trcMode.TE: return (char)0x7c;
                    default: return '0';
                }
            

            // Needs an exact channel match: asking for format 8 with NT gives 'K', not the BOTH
            // row 'J'.
            TraceFmt t = FmtCnvt.FormatOfString(name);
            for (int i = 0; i < table.GetLength(0); i++)
            {
                if (table[i, 1] == (int)t && table[i, 2] == (int)ch)
                {
                    return (char)table[i, 0];
                }
            }
            return '0';
        }
        #endregion

        /// <summary>
        /// Field initializers run before this body, so the table is filled by now. Formats are kept
        /// in first-seen row order without duplicates, 22 entries for the current table.
        /// </summary>
        static SlotConfig()
        {
            for (int i=0;i<table.GetLength(0);i++) {
                TraceFmt m = (TraceFmt)table[i, 1];
                if (uniqueModes.Count == 0)
                {
                    uniqueModes.Add(m);
                }
                else
                {
                    bool exists = false;
                    foreach (TraceFmt mode in uniqueModes)
                    {
                        if (mode == m)
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists)
                    {
                        uniqueModes.Add(m);
                    }
                }
            }
        }

        /// <summary>
        /// E.g. code 'B' has format 1, which is third in uniqueModes after the two formats of the
        /// first rows, so it returns 2. A code or format not found returns 0, the same as the first
        /// entry.
        /// </summary>
        public int GetModeIndex()
        {
            TraceFmt format = TraceFmt.None;
            for (int i = 0; i < table.GetLength(0); i++)
            {
                // find ch family
                if ((ushort)table[i, 0] == mode)
                {
                    format = (TraceFmt)table[i, 1];
                    break;
                }
            }

            for (int i = 0; i < uniqueModes.Count; i++)
            {
                if (format == (TraceFmt)uniqueModes[i])
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Format is "TS" + two-digit slot + bit range + mode name + channels, e.g. slot 5, sub 3,
        /// code 'A' with BOTH gives "TS05-5:4 " + the format name + " NT+TE". A code missing from
        /// the table is shown as "illegal".
        /// </summary>
        public override string ToString()
        {
            int i;
            char m = this.mode;
            string mode_string="illegal";

            if (m >= '0' && m <= '9')
            {
                // for settings retreiving, do not use this function for channels set to default mode
                return null;
            }
            else
            {
                for (i = 0; i < table.GetLength(0); i++)
                {
                    if (table[i, 0] == m)
                    {
                        switch ((TraceFmt)table[i, 1])
                        {
                            case TraceFmt.NT:
                                mode_string = L.SOf("HDLC");
                                break;
                            case TraceFmt.TE:
                                mode_string = L.SOf("Unframed");
                                break;
                            default:
                                mode_string = FmtCnvt.StringOfFormat((TraceFmt)table[i, 1]);
                                break;
                        }
                        break;
                    }
                }
            }
            string f = "";
            if (IsNtActive())
                f += " NT";

            if (IsTeActive())
            {
                if (f.Length > 0)
                    f += "+TE";
                else
                    f += " TE";
            }

            // Sub-channel n covers the bit pair 2(n-1)+1 : 2(n-1), so sub 1 is "1:0" and sub 4 is
            // "7:6".
            if (sub > 0)
            {
                int sub2 = sub - 1;
                int sub1 = 2 * sub2;
                sub2 = sub1 + 1;

                return "TS" + slot.ToString("d2") + "-" + sub2.ToString() +
                    ":" + sub1.ToString() + " " + mode_string+f;
            }
            else if (sub == 0)
            {
                // Sub 0 names the full range 7:0; a negative sub returns null.
                return "TS" + slot.ToString("d2") + "-7:0 " + mode_string+f;
            }
            else return null;
        }

        public bool IsNtActive()
        {
            return (this.channels == Ch2trcMode.BOTH) || (this.channels == Ch2trcMode.NT);
        }

        public bool IsTeActive()
        {
            return (this.channels == Ch2trcMode.BOTH) || (this.channels == Ch2trcMode.TE);
        }

        /// <summary>
        /// When no row matches, channels keep their previous value.
        /// </summary>
        private void UpdateChannelsFromMode()
        {
            int i;
            for (i = 0; i < table.GetLength(0); i++)
            {
                if (table[i, 0] == mode)
                {
                    channels = (Ch2trcMode)table[i, 2];
                    break;
                }
            }
        }

        public int slot;
        public int sub;
        /// <summary>
        /// Changing mode directly does not update channels; only DoSlotConfig derives them.
        /// </summary>
        public char mode;
        public Ch2trcMode channels;
    }
}
