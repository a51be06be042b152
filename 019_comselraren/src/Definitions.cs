/*
 * Converts trace-format enum values to and from the item texts shown in WinForms combo boxes, and
 * reads and writes a comma-separated rule record. fmtCnvt maps strings to TraceFmt through a fixed
 * chain of comparisons against enum names and L.sOf results, and maps back the other way. A
 * combined value stores a channel part in bits 0xf0000 and a base format in the low 16 bits.
 * setSelectedIndex splits that value and finds the matching combo item, and getSelectedIndex turns
 * the chosen item back into one part. prefilterRuleValues holds one rule, and its serialize and
 * deserialize methods write and read the same 25-field layout, with some fields depending on the
 * schema version given to the constructor.
 */
using System;
using System.Windows.Forms;

namespace com.selraren
{
    public class fmtCnvt
    {
        /// <summary>
        /// Tries each known text in turn and returns the first match. Unknown text gives
        /// TraceFmt.None. It recognises one part only, a base format or a channel keyword, never
        /// both in one string.
        /// </summary>
        public static TraceFmt formatOfString(String str)
        {
            TraceFmt deviceType = TraceFmt.None;

            // The order of the branches matters: the first equal string wins, so if an L.sOf
            // result equals an enum name, the earlier branch decides the value. The 50Hz entries
            // match only the exact text L.sOf(...) + " 50Hz", as stringOfFormat builds it.
            if (str == TraceFmt.None.ToString())
                deviceType = TraceFmt.None;
            else if (str == L.sOf("None"))
                deviceType = TraceFmt.None;
            else if (str == TraceFmt.EyeSDN_Q931.ToString())
                deviceType = TraceFmt.EyeSDN_Q931;
            else if (str == TraceFmt.PCAP.ToString())
                deviceType = TraceFmt.PCAP;
            else if (str == TraceFmt.Toshiba.ToString())
                deviceType = TraceFmt.Toshiba;
            else if (str == TraceFmt.TRM.ToString())
                deviceType = TraceFmt.TRM;
            else if (str == TraceFmt.TRN.ToString())
                deviceType = TraceFmt.TRN;
            else if (str == TraceFmt.Actris.ToString())
                deviceType = TraceFmt.Actris;
            else if (str == TraceFmt.RF5.ToString())
                deviceType = TraceFmt.RF5;
            else if (str == TraceFmt.EYELOG.ToString())
                deviceType = TraceFmt.EYELOG;
            else if (str == TraceFmt.EyeSDN_PPP.ToString())
                deviceType = TraceFmt.EyeSDN_PPP;
            else if (str == TraceFmt.EyeSDN_SS7.ToString())
                deviceType = TraceFmt.EyeSDN_SS7;
            else if (str == TraceFmt.EyeSDN_SS7_FISU.ToString())
                deviceType = TraceFmt.EyeSDN_SS7_FISU;
            else if (str == TraceFmt.EyeSDN_BACNET.ToString())
                deviceType = TraceFmt.EyeSDN_BACNET;
            else if (str == TraceFmt.EyeSDN_ATM.ToString())
                deviceType = TraceFmt.EyeSDN_ATM;
            else if (str == TraceFmt.EyeSDN_V5_EF.ToString())
                deviceType = TraceFmt.EyeSDN_V5_EF;
            else if (str == TraceFmt.RAW.ToString())
                deviceType = TraceFmt.RAW;
            else if (str == TraceFmt.WAV_G711.ToString())
                deviceType = TraceFmt.WAV_G711;
            else if (str == TraceFmt.WAV_PCM.ToString())
                deviceType = TraceFmt.WAV_PCM;
            else if (str == TraceFmt.WAV_GSM.ToString())
                deviceType = TraceFmt.WAV_GSM;
            else if (str == TraceFmt.WAV_MP3.ToString())
                deviceType = TraceFmt.WAV_MP3;
            else if (str == TraceFmt.WAV_MP3HQ.ToString())
                deviceType = TraceFmt.WAV_MP3HQ;
            else if (str == TraceFmt.DTMF.ToString())
                deviceType = TraceFmt.DTMF;
            else if (str == TraceFmt.T4.ToString())
                deviceType = TraceFmt.T4;
            else if (str == TraceFmt.PDF.ToString())
                deviceType = TraceFmt.PDF;
            else if (str == TraceFmt.CSV.ToString())
                deviceType = TraceFmt.CSV;

            else if (str == TraceFmt.DSS1.ToString())
                deviceType = TraceFmt.DSS1;
            else if (str == TraceFmt.DSS1_EARLY_MEDIA.ToString())
                deviceType = TraceFmt.DSS1_EARLY_MEDIA;
            else if (str == TraceFmt.DASS2.ToString())
                deviceType = TraceFmt.DASS2;
            else if (str == TraceFmt.DPNSS.ToString())
                deviceType = TraceFmt.DPNSS;
            else if (str == TraceFmt.CAS_MFC_R2.ToString())
                deviceType = TraceFmt.CAS_MFC_R2;
            else if (str == TraceFmt.SS7.ToString())
                deviceType = TraceFmt.SS7;
            else if (str == TraceFmt.MCDN.ToString())
                deviceType = TraceFmt.MCDN;
            else if (str == L.sOf("Voice Activated (A-Law)"))
                deviceType = TraceFmt.ISDN_VOX;
            else if (str == L.sOf("Voice Activated (µ-Law)"))
                deviceType = TraceFmt.ISDN_VOX_ULAW;
            else if (str == L.sOf("Public Line"))
                deviceType = TraceFmt.POTS_PUBLIC;
            else if (str == L.sOf("Voice Activated"))
                deviceType = TraceFmt.VOX_MODE;
            else if (str == L.sOf("Radio with ATIS-Code"))
                deviceType = TraceFmt.ATIS_MODE;
            else if (str == L.sOf("small phone system (low voltage)"))
                deviceType = TraceFmt.SOHO_PBX;
            else if (str.CompareTo(L.sOf("Public Line") + " 50Hz") == 0)
                deviceType = TraceFmt.POTS_50HZ;
            else if (str.CompareTo(L.sOf("small phone system (low voltage)") + " 50Hz") == 0)
                deviceType = TraceFmt.SOHO_PBX_50HZ;
            else if (str == L.sOf("Phone Line"))
                deviceType = TraceFmt.POTS_PUBLIC;
            else if (str == TraceFmt.E1.ToString())
                deviceType = TraceFmt.E1;
            else if (str == TraceFmt.T1.ToString())
                deviceType = TraceFmt.T1;
            else if (str == L.sOf("Stereo"))
                deviceType = TraceFmt.None;
            else if (str == L.sOf("Mono"))
                deviceType = TraceFmt.MONO;
            else if (str == L.sOf("TE"))
                deviceType = TraceFmt.TE;
            else if (str == L.sOf("NT"))
                deviceType = TraceFmt.NT;

            // The fallback None is also what "Stereo" maps to. A string such as "PCAP " +
            // L.sOf("Mono"), which stringOfFormat can produce, matches no branch and also returns
            // None.
            return deviceType;
        }

        /// <summary>
        /// Builds the display text for a base format and adds a channel word when the combined
        /// value carries MONO, TE or NT in its high bits.
        /// </summary>
        public static String stringOfFormat(TraceFmt fmt)
        {
            TraceFmt channelFmt = TraceFmt.None;
            // Only values of 0x10000 and above are split. For example, 0x30005 gives a channel
            // part of 0x30000 and a base part of 0x5. Bits above 0xfffff are dropped by both
            // masks.
            if (fmt >= (TraceFmt)0x10000)
            {
                int intFormat = (int)fmt;
                channelFmt = (TraceFmt)(intFormat & 0xf0000);
                fmt = (TraceFmt)(intFormat & 0xffff);
            }

            // If no branch below matches the base part, the result stays an empty string and no
            // channel word is added.
            String retVal = "";
            // None returns the enum name itself, which is the first text that formatOfString
            // checks, so None round-trips.
            if (fmt == TraceFmt.None)
                retVal = TraceFmt.None.ToString();
            else if (fmt == TraceFmt.None)
                retVal = L.sOf("None");
            else if (fmt == TraceFmt.EyeSDN_Q931)
                retVal = TraceFmt.EyeSDN_Q931.ToString();
            else if (fmt == TraceFmt.PCAP)
                retVal = TraceFmt.PCAP.ToString();
            else if (fmt == TraceFmt.Toshiba)
                retVal = TraceFmt.Toshiba.ToString();
            else if (fmt == TraceFmt.TRM)
                retVal = TraceFmt.TRM.ToString();
            else if (fmt == TraceFmt.TRN)
                retVal = TraceFmt.TRN.ToString();
            else if (fmt == TraceFmt.Actris)
                retVal = TraceFmt.Actris.ToString();
            else if (fmt == TraceFmt.RF5)
                retVal = TraceFmt.RF5.ToString();
            else if (fmt == TraceFmt.EYELOG)
                retVal = TraceFmt.EYELOG.ToString();
            else if (fmt == TraceFmt.EyeSDN_PPP)
                retVal = TraceFmt.EyeSDN_PPP.ToString();
            else if (fmt == TraceFmt.EyeSDN_SS7)
                retVal = TraceFmt.EyeSDN_SS7.ToString();
            else if (fmt == TraceFmt.EyeSDN_SS7_FISU)
                retVal = TraceFmt.EyeSDN_SS7_FISU.ToString();
            else if (fmt == TraceFmt.EyeSDN_BACNET)
                retVal = TraceFmt.EyeSDN_BACNET.ToString();
            else if (fmt == TraceFmt.EyeSDN_ATM)
                retVal = TraceFmt.EyeSDN_ATM.ToString();
            else if (fmt == TraceFmt.EyeSDN_V5_EF)
                retVal = TraceFmt.EyeSDN_V5_EF.ToString();
            else if (fmt == TraceFmt.RAW)
                retVal = TraceFmt.RAW.ToString();
            else if (fmt == TraceFmt.WAV_G711)
                retVal = TraceFmt.WAV_G711.ToString();
            else if (fmt == TraceFmt.WAV_PCM)
                retVal = TraceFmt.WAV_PCM.ToString();
            else if (fmt == TraceFmt.WAV_GSM)
                retVal = TraceFmt.WAV_GSM.ToString();
            else if (fmt == TraceFmt.WAV_MP3)
                retVal = TraceFmt.WAV_MP3.ToString();
            else if (fmt == TraceFmt.WAV_MP3HQ)
                retVal = TraceFmt.WAV_MP3HQ.ToString();
            else if (fmt == TraceFmt.DTMF)
                retVal = TraceFmt.DTMF.ToString();
            else if (fmt == TraceFmt.T4)
                retVal = TraceFmt.T4.ToString();
            else if (fmt == TraceFmt.PDF)
                retVal = TraceFmt.PDF.ToString();
            else if (fmt == TraceFmt.CSV)
                retVal = TraceFmt.CSV.ToString();
            else if (fmt == TraceFmt.DSS1)
                retVal = TraceFmt.DSS1.ToString();
            else if (fmt == TraceFmt.DSS1_EARLY_MEDIA)
                retVal = TraceFmt.DSS1_EARLY_MEDIA.ToString();
            else if (fmt == TraceFmt.DASS2)
                retVal = TraceFmt.DASS2.ToString();
            else if (fmt == TraceFmt.DPNSS)
                retVal = TraceFmt.DPNSS.ToString();
            else if (fmt == TraceFmt.CAS_MFC_R2)
                retVal = TraceFmt.CAS_MFC_R2.ToString();
            else if (fmt == TraceFmt.SS7)
                retVal = TraceFmt.SS7.ToString();
            else if (fmt == TraceFmt.MCDN)
                retVal = TraceFmt.MCDN.ToString();
            else if (fmt == TraceFmt.ISDN_VOX)
                retVal = L.sOf("Voice Activated (A-Law)");
            else if (fmt == TraceFmt.ISDN_VOX_ULAW)
                retVal = L.sOf("Voice Activated (µ-Law)");
            else if (fmt == TraceFmt.POTS_PUBLIC)
                retVal = L.sOf("Public Line");
            else if (fmt == TraceFmt.VOX_MODE)
                retVal = L.sOf("Voice Activated");
            else if (fmt == TraceFmt.ATIS_MODE)
                retVal = L.sOf("Radio with ATIS-Code");
            else if (fmt == TraceFmt.SOHO_PBX)
                retVal = L.sOf("small phone system (low voltage)");
            else if (fmt == TraceFmt.POTS_50HZ)
                retVal = L.sOf("Public Line") + " 50Hz";
            else if (fmt == TraceFmt.SOHO_PBX_50HZ)
                retVal = L.sOf("small phone system (low voltage)") + " 50Hz";
            else if (fmt == TraceFmt.POTS_PUBLIC)
                retVal = L.sOf("Phone Line");
            else if (fmt == TraceFmt.E1)
                retVal = TraceFmt.E1.ToString();
            else if (fmt == TraceFmt.T1)
                retVal = TraceFmt.T1.ToString();
            // The suffix is separated by one space and only follows a non-empty base text. A
            // channel part other than MONO, TE or NT adds nothing.
            if (retVal.Length > 0)
            {
                if (channelFmt == TraceFmt.MONO)
                {
                    retVal += " " + L.sOf("Mono");
                }
                else if (channelFmt == TraceFmt.TE)
                {
                    retVal += " " + L.sOf("TE");
                }
                else if (channelFmt == TraceFmt.NT)
                {
                    retVal += " " + L.sOf("NT");
                }
            }
            return retVal;
        }

        /// <summary>
        /// Selects the combo item whose text formatOfString maps to one part of fmt. When channel
        /// is true the part is the channel bits, otherwise it is the base format. The box must hold
        /// at least one item, because the fallback sets index 0.
        /// </summary>
        public static void setSelectedIndex(ComboBox box, TraceFmt fmt, bool channel)
        {
            TraceFmt tmp;
            // Below 0x10000 there are no channel bits, so the channel part is None. The first item
            // that maps to None, such as "None" or "Stereo", is then selected.
            if (fmt >= (TraceFmt)0x10000)
            {
                int intFormat = (int)fmt;
                if (channel)
                {
                    tmp = (TraceFmt)(intFormat & 0xf0000);
                }
                else
                {
                    tmp = (TraceFmt)(intFormat & 0xffff);
                }
            }
            else
            {
                if (channel)
                {
                    tmp = TraceFmt.None;
                }
                else
                {
                    tmp = fmt;
                }
            }
            int loop;

            // Each item's text is parsed again, and the loop stops at the first item equal to tmp.
            // If two items map to the same value, the earlier one wins.
            for (loop = 0; loop < box.Items.Count; loop++)
            {
                fmt = fmtCnvt.formatOfString(box.Items[loop].ToString());
                if (tmp == fmt)
                {
                    box.SelectedIndex = loop;
                    break;
                }
            }
            // The loop runs to the end only when nothing matched, so the first item becomes the
            // default.
            if (loop == box.Items.Count)
            {
                box.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns the format of the selected item, not an index. An item must be selected, since
        /// SelectedIndex is used directly as an Items index. No channel bits are combined here.
        /// </summary>
        public static TraceFmt getSelectedIndex(ComboBox box)
        {
            TraceFmt fmt;
            String str = box.Items[box.SelectedIndex].ToString();
            fmt = formatOfString(str);
            return fmt;
        }
    }

    /// <summary>
    /// One rule record with a fixed comma-separated text form. The version flags set in the
    /// constructor choose how field 13 is read and written and whether field 24 is used.
    /// </summary>
    public class prefilterRuleValues
    {
        /// <summary>
        /// Backing fields for properties whose setters remove commas, so the values cannot add
        /// fields to the serialized record.
        /// </summary>
        String name;

        String oad;
        String dad;

        /// <summary>
        /// Ext0 to Ext9 are stored in record fields 14 to 23, in order.
        /// </summary>
        String ext0;
        String ext1;
        String ext2;
        String ext3;
        String ext4;
        String ext5;
        String ext6;
        String ext7;
        String ext8;
        String ext9;

        /// <summary>
        /// Set once in the constructor. At schema version 12 or higher field 13 is read and written
        /// as MailIdx except in file form; at version 11 or higher field 24 carries DirIdx.
        /// </summary>
        bool haveMailAddressManager;
        bool haveStorageManager;

        /// <summary>
        /// For example, version 11 enables only the storage flag, and version 12 or higher enables
        /// both.
        /// </summary>
        public prefilterRuleValues(int serverParamsSchemaVersion)
        {
            haveMailAddressManager = serverParamsSchemaVersion >= 12;
            haveStorageManager = serverParamsSchemaVersion >= 11;
        }

        /// <summary>
        /// Parses a signed six- or eight-digit number into three parts. A leading minus sets check
        /// to false, while the digits are still decoded. Int32.Parse throws FormatException on text
        /// that is not a number.
        /// </summary>
        void parseDateTimeString(String str,
                                 out bool check,
                                 out int i1,
                                 out int i2,
                                 out int i3)
        {
            int i = Int32.Parse(str);
            // The sign is read from the text, not from the value, and the number is made positive
            // again before it is split.
            if (str.StartsWith("-"))
            {
                check = false;
                i = -i;
            }
            else
            {
                check = true;
            }

            // For example, "-123045" gives check = false and i = 123045, then i1 = 12, the
            // remainder 3045 gives i2 = 30, and i3 = 45. Eight-digit date text splits the same way
            // into year, month and day.
            i1 = i / 10000;
            i -= i1 * 10000;

            i2 = i / 100;
            i3 = i - (i2 * 100);
        }

        /// <summary>
        /// The three parts are read in year, month, day order. The DateTime constructor throws
        /// ArgumentOutOfRangeException if any part is out of range, for example a month of 0.
        /// </summary>
        void deserializeDate(String str,
                             out DateTime date,
                             out Boolean dateValid)
        {
            int d;
            int m;
            int y;

            parseDateTimeString(str, out dateValid, out y, out m, out d);

            date = new DateTime(y, m, d);
        }

        /// <summary>
        /// Only the hour, minute and second of the result are used, since serialize writes back
        /// only those three parts. Out-of-range parts throw from the DateTime constructor.
        /// </summary>
        void deserializeTime(String str,
                             out DateTime time,
                             out bool timeValid)
        {
            int hours;
            int mins;
            int secs;

            parseDateTimeString(str, out timeValid, out hours, out mins, out secs);

            time = new DateTime(2005, 11, 1, hours, mins, secs, 0);
        }

        /// <summary>
        /// Returns Name, which WinForms list controls show as the item's text.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Commas are removed on every set, for example "a,b" is stored as "ab". A null value
        /// throws, because Replace is called on it.
        /// </summary>
        public String Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value.Replace(",", "");
            }
        }

        public String OAD
        {
            get
            {
                return oad;
            }
            set
            {
                oad = value.Replace(",", "");
            }
        }

        /// <summary>
        /// Written as "A" when true and "N" when false. On read, only the exact text "A" gives
        /// true.
        /// </summary>
        public Boolean OADAnon
        {
            get;
            set;
        }

        public String DAD
        {
            get
            {
                return dad;
            }
            set
            {
                dad = value.Replace(",", "");
            }
        }

        public Boolean DADAnon
        {
            get;
            set;
        }

        /// <summary>
        /// DateFrom, DateTo, TimeFrom and TimeTo keep their value even when the matching Valid flag
        /// is false. The flag only controls the leading minus in the record.
        /// </summary>
        public DateTime DateFrom
        {
            get;
            set;
        }

        public bool DateFromValid
        {
            get;
            set;
        }

        public DateTime DateTo
        {
            get;
            set;
        }

        public bool DateToValid
        {
            get;
            set;
        }

        public DateTime TimeFrom
        {
            get;
            set;
        }

        public bool TimeFromValid
        {
            get;
            set;
        }

        public DateTime TimeTo
        {
            get;
            set;
        }

        public bool TimeToValid
        {
            get;
            set;
        }

        /// <summary>
        /// Mo to So are the seven flags at positions 0 to 6 of field 9. A capital letter means set;
        /// on read, any character that is not lower case counts as set.
        /// </summary>
        public Boolean Mo
        {
            get;
            set;
        }

        public Boolean Di
        {
            get;
            set;
        }

        public Boolean Mi
        {
            get;
            set;
        }

        public Boolean Do
        {
            get;
            set;
        }

        public Boolean Fr
        {
            get;
            set;
        }

        public Boolean Sa
        {
            get;
            set;
        }

        public Boolean So
        {
            get;
            set;
        }

        /// <summary>
        /// Written to field 10 and read back as the raw text.
        /// </summary>
        public String Direction
        {
            get;
            set;
        }

        /// <summary>
        /// Read with int.Parse, so a non-numeric field 11 throws out of deserialize.
        /// </summary>
        public int Percent
        {
            get;
            set;
        }

        /// <summary>
        /// Save, Mail, SecureMail and Fax are stored together as one action code from 0 to 10 in
        /// field 12.
        /// </summary>
        public Boolean Save
        {
            get;
            set;
        }

        public Boolean Mail
        {
            get;
            set;
        }

        public Boolean SecureMail
        {
            get;
            set;
        }

        public Boolean Fax
        {
            get;
            set;
        }

        /// <summary>
        /// -1 means no index. It is set only when the mail address manager is present and the
        /// record is not in file form.
        /// </summary>
        public int MailIdx
        {
            get;
            set;
        }

        public String MailAddress
        {
            get;
            set;
        }

        public String Ext0
        {
            get
            {
                return ext0;
            }
            set
            {
                ext0 = value.Replace(",", "");
            }
        }

        public String Ext1
        {
            get
            {
                return ext1;
            }
            set
            {
                ext1 = value.Replace(",", "");
            }
        }

        public String Ext2
        {
            get
            {
                return ext2;
            }
            set
            {
                ext2 = value.Replace(",", "");
            }
        }

        public String Ext3
        {
            get
            {
                return ext3;
            }
            set
            {
                ext3 = value.Replace(",", "");
            }
        }

        public String Ext4
        {
            get
            {
                return ext4;
            }
            set
            {
                ext4 = value.Replace(",", "");
            }
        }

        public String Ext5
        {
            get
            {
                return ext5;
            }
            set
            {
                ext5 = value.Replace(",", "");
            }
        }

        public String Ext6
        {
            get
            {
                return ext6;
            }
            set
            {
                ext6 = value.Replace(",", "");
            }
        }

        public String Ext7
        {
            get
            {
                return ext7;
            }
            set
            {
                ext7 = value.Replace(",", "");
            }
        }

        public String Ext8
        {
            get
            {
                return ext8;
            }
            set
            {
                ext8 = value.Replace(",", "");
            }
        }

        public String Ext9
        {
            get
            {
                return ext9;
            }
            set
            {
                ext9 = value.Replace(",", "");
            }
        }

        /// <summary>
        /// Set by deserialize only when the storage manager flag is on; otherwise it keeps its
        /// previous value.
        /// </summary>
        public int DirIdx
        {
            get;
            set;
        }

        /// <summary>
        /// Fills the properties from one record. fromFile chooses how field 13 is read when the
        /// mail address manager is present. A record with fewer than 13 or more than 25 fields is
        /// ignored. A parse error can throw after earlier properties have already been set.
        /// </summary>
        public void deserialize(String value, Boolean fromFile)
        {
            // The setters strip commas, so splitting on commas recovers the fields that serialize
            // wrote. serialize always produces 25 pieces.
            String[] splitted = value.Split(',');

            if (splitted.Length < 13)
            {
                return;
            }
            if (splitted.Length > 25)
            {
                return;
            }

            // Fields 0 to 4 are Name, OAD, the OAD "A" flag, DAD and the DAD "A" flag.
            Name = splitted[0];

            OAD = splitted[1];
            if (splitted[2].CompareTo("A") == 0)
            {
                OADAnon = true;
            }
            else
            {
                OADAnon = false;
            }


            DAD = splitted[3];
            if (splitted[4].CompareTo("A") == 0)
            {
                DADAnon = true;
            }
            else
            {
                DADAnon = false;
            }

            // Fields 5 and 6 are dates as yyyyMMdd and fields 7 and 8 are times as HHmmss. A
            // leading minus clears the matching Valid flag.
            DateTime date;
            bool ok;
            deserializeDate(splitted[5], out date, out ok);
            DateFrom = date;
            DateFromValid = ok;
            deserializeDate(splitted[6], out date, out ok);
            DateTo = date;
            DateToValid = ok;
            deserializeTime(splitted[7], out date, out ok);
            TimeFrom = date;
            TimeFromValid = ok;
            deserializeTime(splitted[8], out date, out ok);
            TimeTo = date;
            TimeToValid = ok;

            // A day field shorter than seven characters stops the read here. Name, addresses and
            // dates are already set, and the flags and everything after them keep their old
            // values.
            if (splitted[9].Length < 7)
            {
                return;
            }

            // Each flag is tested by position only, so "MtWtFsS" gives Mo, Mi, Fr and So set.
            Mo = (char.IsLower(splitted[9], 0) == false);
            Di = (char.IsLower(splitted[9], 1) == false);
            Mi = (char.IsLower(splitted[9], 2) == false);
            Do = (char.IsLower(splitted[9], 3) == false);
            Fr = (char.IsLower(splitted[9], 4) == false);
            Sa = (char.IsLower(splitted[9], 5) == false);
            So = (char.IsLower(splitted[9], 6) == false);

            Direction = splitted[10];
            Percent = int.Parse(splitted[11]);

            // Maps the action code to four flags. For example, 6 gives Save, Mail and Fax, with
            // SecureMail false. Code 1, and any code outside 0 to 10, gives Save only.
            switch (int.Parse(splitted[12]))
            {
                case 0:
                    Save = false;
                    Mail = false;
                    SecureMail = false;
                    Fax = false;
                    break;
                case 1:
                    Save = true;
                    Mail = false;
                    SecureMail = false;
                    Fax = false;
                    break;
                case 2:
                    Save = true;
                    Mail = false;
                    SecureMail = false;
                    Fax = true;
                    break;
                case 3:
                    Save = false;
                    Mail = true;
                    SecureMail = false;
                    Fax = false;
                    break;
                case 4:
                    Save = true;
                    Mail = true;
                    SecureMail = false;
                    Fax = false;
                    break;
                case 5:
                    Save = false;
                    Mail = true;
                    SecureMail = false;
                    Fax = true;
                    break;
                case 6:
                    Save = true;
                    Mail = true;
                    SecureMail = false;
                    Fax = true;
                    break;
                case 7:
                    Save = false;
                    Mail = true;
                    SecureMail = true;
                    Fax = false;
                    break;
                case 8:
                    Save = true;
                    Mail = true;
                    SecureMail = true;
                    Fax = false;
                    break;
                case 9:
                    Save = false;
                    Mail = true;
                    SecureMail = true;
                    Fax = true;
                    break;
                case 10:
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

            // These are reset before field 13 is read, so a missing or unparsable field leaves
            // MailIdx at -1 and MailAddress empty.
            MailIdx = -1;
            MailAddress = String.Empty;
            if (haveMailAddressManager)
            {
                // In file form field 13 holds address text even when the mail address manager is
                // present, as serialize writes it with toFile set.
                if (fromFile)
                {
                    if (splitted.Length >= 14)
                    {
                        MailAddress = splitted[13];
                    }
                }
                else
                {
                    // If the text is not a number, MailIdx stays -1.
                    int val;
                    if (splitted.Length >= 14 && int.TryParse(splitted[13], out val))
                    {
                        MailIdx = val;
                    }
                }
            }
            else
            {
                // Without the mail address manager, field 13 is always address text and MailIdx
                // stays -1.
                MailAddress = (splitted.Length >= 14) ? splitted[13] : "";
            }

            // Missing trailing fields become empty strings, so shorter records from earlier
            // layouts still load.
            Ext0 = (splitted.Length >= 15) ? splitted[14] : "";
            Ext1 = (splitted.Length >= 16) ? splitted[15] : "";
            Ext2 = (splitted.Length >= 17) ? splitted[16] : "";
            Ext3 = (splitted.Length >= 18) ? splitted[17] : "";
            Ext4 = (splitted.Length >= 19) ? splitted[18] : "";
            Ext5 = (splitted.Length >= 20) ? splitted[19] : "";
            Ext6 = (splitted.Length >= 21) ? splitted[20] : "";
            Ext7 = (splitted.Length >= 22) ? splitted[21] : "";
            Ext8 = (splitted.Length >= 23) ? splitted[22] : "";
            Ext9 = (splitted.Length >= 24) ? splitted[23] : "";
            // A missing field 24 gives -1. A field that is present but not a number, such as the
            // empty text serialize writes without the storage manager, gives 0, because TryParse
            // sets its out value to 0 when it fails.
            if (haveStorageManager)
            {
                int val = -1;
                if (splitted.Length >= 25)
                {
                    int.TryParse(splitted[24], out val);
                }
                DirIdx = val;
            }
        }

        /// <summary>
        /// Writes the 25-field record that deserialize reads. The field count stays the same in
        /// every case: the last field is DirIdx or empty text, with no trailing comma. toFile makes
        /// field 13 hold the address text instead of MailIdx.
        /// </summary>
        public String serialize(Boolean toFile)
        {
            String retVal = this.Name + ",";

            retVal += this.OAD + ",";

            // deserialize treats only the exact text "A" as true.
            if (this.OADAnon)
            {
                retVal += "A" + ",";
            }
            else
            {
                retVal += "N" + ",";
            }

            retVal += this.DAD + ",";

            if (this.DADAnon)
            {
                retVal += "A" + ",";
            }
            else
            {
                retVal += "N" + ",";
            }

            // An invalid date is written with a leading minus, and its digits are still written,
            // zero-padded to four, two and two digits.
            retVal += (this.DateFromValid ? "" : "-") + this.DateFrom.Year.ToString("d4") + this.DateFrom.Month.ToString("d2") + this.DateFrom.Day.ToString("d2") + ",";
            retVal += (this.DateToValid ? "" : "-") + this.DateTo.Year.ToString("d4") + this.DateTo.Month.ToString("d2") + this.DateTo.Day.ToString("d2") + ",";
            // For example, a valid 9:05:07 becomes "090507" and an invalid one becomes "-090507".
            // Reading either back gives 9, 5 and 7.
            retVal += (this.TimeFromValid ? "" : "-") + this.TimeFrom.Hour.ToString("d2") + this.TimeFrom.Minute.ToString("d2") + this.TimeFrom.Second.ToString("d2") + ",";
            retVal += (this.TimeToValid ? "" : "-") + this.TimeTo.Hour.ToString("d2") + this.TimeTo.Minute.ToString("d2") + this.TimeTo.Second.ToString("d2") + ",";

            // Uppercase marks a set flag. Positions 0 to 6 follow Mo to So, and the seventh letter
            // carries the field's comma.
            if (this.Mo)
                retVal += "M";
            else
                retVal += "m";

            if (this.Di)
                retVal += "T";
            else
                retVal += "t";

            if (this.Mi)
                retVal += "W";
            else
                retVal += "w";

            if (this.Do == true)
                retVal += "T";
            else
                retVal += "t";

            if (this.Fr)
                retVal += "F";
            else
                retVal += "f";

            if (this.Sa)
                retVal += "S";
            else
                retVal += "s";

            if (this.So)
                retVal += "S,";
            else
                retVal += "s,";

            retVal += this.Direction + ",";

            retVal += this.Percent.ToString() + ",";

            // Inverts the deserialize table. When Save, Mail and Fax are all false the code is 0,
            // whatever SecureMail is. Other combinations not listed, such as Fax alone, fall
            // through to 1 and read back as Save only.
            if (this.Save == false && this.Mail == false && this.Fax == false)
                retVal += "0,";
            else if (this.Save == true && this.Mail == false && this.Fax == true)
                retVal += "2,";
            else if (this.Save == false && this.Mail == true && this.SecureMail == false && this.Fax == false)
                retVal += "3,";
            else if (this.Save == true && this.Mail == true && this.SecureMail == false && this.Fax == false)
                retVal += "4,";
            else if (this.Save == false && this.Mail == true && this.SecureMail == false && this.Fax == true)
                retVal += "5,";
            else if (this.Save == true && this.Mail == true && this.SecureMail == false && this.Fax == true)
                retVal += "6,";
            else if (this.Save == false && this.Mail == true && this.SecureMail == true && this.Fax == false)
                retVal += "7,";
            else if (this.Save == true && this.Mail == true && this.SecureMail == true && this.Fax == false)
                retVal += "8,";
            else if (this.Save == false && this.Mail == true && this.SecureMail == true && this.Fax == true)
                retVal += "9,";
            else if (this.Save == true && this.Mail == true && this.SecureMail == true && this.Fax == true)
                retVal += "10,";
            else
                retVal += "1,";

            // The index form is used only for the server layout with the mail address manager
            // present. The file form writes the address text, which deserialize expects when
            // fromFile is true.
            if (haveMailAddressManager == true && toFile == false)
            {
                retVal += this.MailIdx.ToString() + ",";
            }
            else
            {
                retVal += this.MailAddress + ",";
            }

            // Fields 14 to 23, each followed by a comma even when empty, so the field positions
            // stay fixed.
            retVal += this.Ext0 + ",";
            retVal += this.Ext1 + ",";
            retVal += this.Ext2 + ",";
            retVal += this.Ext3 + ",";
            retVal += this.Ext4 + ",";
            retVal += this.Ext5 + ",";
            retVal += this.Ext6 + ",";
            retVal += this.Ext7 + ",";
            retVal += this.Ext8 + ",";
            retVal += this.Ext9 + ",";

            // Without the storage manager the last field is empty. The record still has 25 fields,
            // and deserialize then leaves DirIdx untouched.
            retVal += haveStorageManager ? this.DirIdx.ToString() : "";

            return retVal;
        }
    }
}
