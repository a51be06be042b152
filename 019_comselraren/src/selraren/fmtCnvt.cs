/*
 * Converts between TraceFmt values and the text shown in format combo boxes, and selects or reads
 * combo-box entries through that text. formatOfString and stringOfFormat map enum names, and
 * localized strings from L.sOf for the voice, line-type and option entries, in both directions.
 * setSelectedIndex and getSelectedIndex parse each item's text with formatOfString, so an item
 * whose text is not known parses as None. A TraceFmt of 65536 or more packs an option (bits 16-19)
 * on top of a base format (low 16 bits), and the methods split it with the masks 0xf0000 and
 * 0x0ffff.
 */
using System;
using System.Resources;

using System.Windows.Forms;

namespace selraren
{
	public class fmtCnvt {
		
		/// <summary>
		/// Tests str against each known text in turn and returns the first match, so the order of
		/// the tests decides when two texts are equal; text that matches nothing parses as None.
		/// str must not be null: the == tests pass a null through, but str.CompareTo on the 25Hz
		/// lines would then throw a NullReferenceException.
		/// </summary>
		public static TraceFmt formatOfString(string str)
		{
			if (str == TraceFmt.None.ToString()) return TraceFmt.None;
			// The localized None text and, further down, the localized sIND text both map to None,
			// so several combo entries can parse to the same value.
			if (str == L.sOf(ResId.sNONE)) return TraceFmt.None;
			if (str == TraceFmt.EyeSDN_Q931.ToString()) return TraceFmt.EyeSDN_Q931;
			if (str == TraceFmt.PCAP.ToString()) return TraceFmt.PCAP;
			if (str == TraceFmt.Toshiba.ToString()) return TraceFmt.Toshiba;
			if (str == TraceFmt.TRM.ToString()) return TraceFmt.TRM;
			if (str == TraceFmt.TRN.ToString()) return TraceFmt.TRN;
			if (str == TraceFmt.Actris.ToString()) return TraceFmt.Actris;
			if (str == TraceFmt.RF5.ToString()) return TraceFmt.RF5;
			if (str == TraceFmt.EYELOG.ToString()) return TraceFmt.EYELOG;
			if (str == TraceFmt.EyeSDN_PPP.ToString()) return TraceFmt.EyeSDN_PPP;
			if (str == TraceFmt.EyeSDN_SS7.ToString()) return TraceFmt.EyeSDN_SS7;
			if (str == TraceFmt.EyeSDN_SS7_FISU.ToString()) return TraceFmt.EyeSDN_SS7_FISU;
			if (str == TraceFmt.EyeSDN_BACNET.ToString()) return TraceFmt.EyeSDN_BACNET;
			if (str == TraceFmt.EyeSDN_ATM.ToString()) return TraceFmt.EyeSDN_ATM;
			if (str == TraceFmt.EyeSDN_V5_EF.ToString()) return TraceFmt.EyeSDN_V5_EF;
			if (str == TraceFmt.RAW.ToString()) return TraceFmt.RAW;
			if (str == TraceFmt.WAV_G711.ToString()) return TraceFmt.WAV_G711;
			if (str == TraceFmt.WAV_PCM.ToString()) return TraceFmt.WAV_PCM;
			if (str == TraceFmt.WAV_GSM.ToString()) return TraceFmt.WAV_GSM;
			if (str == TraceFmt.WAV_MP3.ToString()) return TraceFmt.WAV_MP3;
			if (str == TraceFmt.WAV_MP3HQ.ToString()) return TraceFmt.WAV_MP3HQ;
			if (str == TraceFmt.DTMF.ToString()) return TraceFmt.DTMF;
			if (str == TraceFmt.T4.ToString()) return TraceFmt.T4;
			if (str == TraceFmt.PDF.ToString()) return TraceFmt.PDF;
			if (str == TraceFmt.CSV.ToString()) return TraceFmt.CSV;
			if (str == TraceFmt.DSS1.ToString()) return TraceFmt.DSS1;
			if (str == TraceFmt.DSS1_EARLY_MEDIA.ToString()) return TraceFmt.DSS1_EARLY_MEDIA;
			if (str == TraceFmt.DASS2.ToString()) return TraceFmt.DASS2;
			if (str == TraceFmt.DPNSS.ToString()) return TraceFmt.DPNSS;
			if (str == TraceFmt.CAS_MFC_R2.ToString()) return TraceFmt.CAS_MFC_R2;
			if (str == TraceFmt.SS7.ToString()) return TraceFmt.SS7;
			if (str == TraceFmt.MCDN.ToString()) return TraceFmt.MCDN;
			if (str == L.sOf(ResId.sISDN_VOX)) return TraceFmt.ISDN_VOX;
			if (str == L.sOf(ResId.sPOTS_50HZ)) return TraceFmt.POTS_50HZ;
			if (str == L.sOf(ResId.sVOX_MODE)) return TraceFmt.VOX_MODE;
			if (str == L.sOf(ResId.sSOHO_PBX_50HZ)) return TraceFmt.SOHO_PBX_50HZ;
			// The 25Hz variants have no resource string of their own; their text is the localized
			// 50Hz text with " 25Hz" appended, exactly as stringOfFormat builds it, so both places
			// must change together.
			if (str.CompareTo(L.sOf(ResId.sPOTS_50HZ  ) + " 25Hz") == 0) return TraceFmt.POTS;
			if (str.CompareTo(L.sOf(ResId.sSOHO_PBX_50HZ) + " 25Hz") == 0) return TraceFmt.SOHO_PBX;
			if (str == L.sOf(ResId.sIND)) return TraceFmt.None;
			// MONO, TE and NT are the option values that setSelectedIndex matches when channel is
			// true.
			if (str == L.sOf(ResId.sMONO)) return TraceFmt.MONO;
			if (str == L.sOf(ResId.sTE)) return TraceFmt.TE;
			if (str == L.sOf(ResId.sNT)) return TraceFmt.NT;
			return TraceFmt.None;
		}

		/// <summary>
		/// Builds the display text for a format: the base name from the enum or the localized
		/// resource, followed by a space and the localized option name when an option is packed in.
		/// A base value that no branch knows yields an empty string, and then no option suffix is
		/// added either.
		/// </summary>
		public static string stringOfFormat(TraceFmt fmt)
		{
			// The following might be wrong, if the order of format strings is changed.
			// If so, correct appropriately.
			TraceFmt option = TraceFmt.None;
			// Example: a value 0x20003 splits into option 0x20000 and base 0x00003; any bit at
			// 0x100000 or above falls outside both masks and is dropped. Values below 65536 keep
			// option None and are used whole.
			if ((int) fmt >= 65536) {
				option = fmt & (TraceFmt) 0xf0000;
				fmt = fmt & (TraceFmt) 0x0ffff;
			}

			string str;
			// Base value 0 is tested numerically before the named cases and gives the unlocalized
			// None name.
			if ((int) fmt == 0          ) str = TraceFmt.None           .ToString();
			else if (fmt == TraceFmt.EyeSDN_Q931 ) str = TraceFmt.EyeSDN_Q931.ToString();
			else if (fmt == TraceFmt.PCAP        ) str = TraceFmt.PCAP       .ToString();
			else if (fmt == TraceFmt.Toshiba     ) str = TraceFmt.Toshiba    .ToString();
			else if (fmt == TraceFmt.TRM         ) str = TraceFmt.TRM        .ToString();
			else if (fmt == TraceFmt.TRN         ) str = TraceFmt.TRN        .ToString();
			else if (fmt == TraceFmt.Actris      ) str = TraceFmt.Actris     .ToString();
			else if (fmt == TraceFmt.RF5         ) str = TraceFmt.RF5        .ToString();
			else if (fmt == TraceFmt.EYELOG      ) str = TraceFmt.EYELOG     .ToString();
			else if (fmt == TraceFmt.EyeSDN_PPP  ) str = TraceFmt.EyeSDN_PPP .ToString();
			else if (fmt == TraceFmt.EyeSDN_SS7  ) str = TraceFmt.EyeSDN_SS7 .ToString();
			else if (fmt == TraceFmt.EyeSDN_SS7_FISU) str = TraceFmt.EyeSDN_SS7_FISU .ToString();
			else if (fmt == TraceFmt.EyeSDN_BACNET) str = TraceFmt.EyeSDN_BACNET .ToString();
			else if (fmt == TraceFmt.EyeSDN_ATM  ) str = TraceFmt.EyeSDN_ATM .ToString();
			else if (fmt == TraceFmt.EyeSDN_V5_EF) str = TraceFmt.EyeSDN_V5_EF .ToString();
			else if (fmt == TraceFmt.RAW         ) str = TraceFmt.RAW        .ToString();
			else if (fmt == TraceFmt.WAV_G711    ) str = TraceFmt.WAV_G711   .ToString();
			else if (fmt == TraceFmt.WAV_PCM     ) str = TraceFmt.WAV_PCM    .ToString();
			else if (fmt == TraceFmt.WAV_GSM     ) str = TraceFmt.WAV_GSM    .ToString();
			else if (fmt == TraceFmt.WAV_MP3     ) str = TraceFmt.WAV_MP3    .ToString();
			else if (fmt == TraceFmt.WAV_MP3HQ   ) str = TraceFmt.WAV_MP3HQ  .ToString();
			else if (fmt == TraceFmt.DTMF        ) str = TraceFmt.DTMF       .ToString();
			else if (fmt == TraceFmt.T4          ) str = TraceFmt.T4         .ToString();
			else if (fmt == TraceFmt.PDF         ) str = TraceFmt.PDF        .ToString();
			else if (fmt == TraceFmt.CSV         ) str = TraceFmt.CSV        .ToString();
			else if (fmt == TraceFmt.DSS1        ) str = TraceFmt.DSS1       .ToString();
			else if (fmt == TraceFmt.DSS1_EARLY_MEDIA) str = TraceFmt.DSS1_EARLY_MEDIA.ToString();
			else if (fmt == TraceFmt.DASS2       ) str = TraceFmt.DASS2      .ToString();
			else if (fmt == TraceFmt.DPNSS       ) str = TraceFmt.DPNSS      .ToString();
			else if (fmt == TraceFmt.CAS_MFC_R2  ) str = TraceFmt.CAS_MFC_R2.ToString();
			else if (fmt == TraceFmt.SS7         ) str = TraceFmt.SS7        .ToString();
			else if (fmt == TraceFmt.MCDN        ) str = TraceFmt.MCDN       .ToString();
			else if (fmt == TraceFmt.ISDN_VOX    ) str = L.sOf(ResId.sISDN_VOX);
			else if (fmt == TraceFmt.POTS_50HZ    ) str = L.sOf(ResId.sPOTS_50HZ);
			else if (fmt == TraceFmt.VOX_MODE    ) str = L.sOf(ResId.sVOX_MODE);
			else if (fmt == TraceFmt.SOHO_PBX_50HZ) str = L.sOf(ResId.sSOHO_PBX_50HZ);
			else if (fmt == TraceFmt.POTS    ) str = L.sOf(ResId.sPOTS_50HZ) + " 25Hz";
			else if (fmt == TraceFmt.SOHO_PBX) str = L.sOf(ResId.sSOHO_PBX_50HZ) + " 25Hz";
			else str = "";
			// Only MONO, TE and NT add a suffix; any other option value leaves the base text
			// unchanged.
			if (str.Length > 0) {
				if      (option == TraceFmt.MONO) str += " " + L.sOf(ResId.sMONO);
				else if (option == TraceFmt.TE  ) str += " " + L.sOf(ResId.sTE);
				else if (option == TraceFmt.NT  ) str += " " + L.sOf(ResId.sNT);
			}
			return str;
		}

		/// <summary>
		/// Selects the first item of box whose text parses to the wanted part of fmt: with channel
		/// true the option bits (0xf0000), otherwise the low 16 bits. A value below 65536 has no
		/// option part, so with channel true the target is None and the first item parsing to None
		/// is chosen. When nothing matches, index 0 is selected, which needs box to hold at least
		/// one item.
		/// </summary>
		public static void setSelectedIndex(ComboBox box, TraceFmt fmt, bool channel) {
			TraceFmt mask;

			if ((int) fmt >= 65536) {
				if (channel) mask = fmt & (TraceFmt) 0xf0000;
				else         mask = fmt & (TraceFmt) 0x0ffff;
			}
			else if (channel) mask = TraceFmt.None;
			else              mask = fmt;

			int n = 0;
			while (n < box.Items.Count) {
				// fmt is reused to hold each parsed item; from here on the caller's value survives
				// only in mask.
				fmt = formatOfString(box.Items[n].ToString());
				if (mask == fmt) {
					box.SelectedIndex = n;
					break;
				}
				n++;
			}
			// n equals Count only when the loop ran to the end without a break.
			if (n == box.Items.Count) {
				box.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Returns the parsed format of the selected item, not its index. SelectedIndex must not be
		/// -1, since Items[-1] throws.
		/// </summary>
		public static TraceFmt getSelectedIndex(ComboBox box) {
			TraceFmt fmt;
			string str;

			str = box.Items[box.SelectedIndex].ToString();
			fmt = formatOfString(str);
			return (fmt);
		}


	}
}
