/*
 * Classifies interfaces by the three-character prefix of their serial. TypeFromSerial maps a
 * serial to a Type, and every string overload of the Is... predicates calls it first and then
 * tests the resulting Type. SerialFromType maps a Type back to a prefix, and NumberFromSerial
 * parses what follows the prefix. The device-name helpers split a name such as "E1M1234-B" into
 * its serial and port letter, and PortsFromType gives a port count per Type. The class holds no
 * state, so its static calls can be made in any order.
 */
namespace com.selraren
{
    public class Interface
    {
        /// <summary>
        /// Matching ignores case because the prefix is upper-cased first. The serial must not be
        /// null, and anything shorter than three characters yields None. Three-letter prefixes are
        /// tried first, and the two-letter "I?" fallback runs only when none of them matches. For
        /// example, "ide42" becomes "IDE", misses every three-letter case, and then "ID" gives
        /// Ilid4S0.
        /// </summary>
        public static Interface.Type TypeFromSerial(string serial)
        {
            if (serial.Length >= 3)
            {
                switch (serial.ToUpper().Substring(0, 3))
                {
                    case "S0M": return Interface.Type.DeviceS0;
                    case "4SM": return Interface.Type.Device4S;
                    case "2SM": return Interface.Type.Device2S;
                    case "E1M": return Interface.Type.DeviceE1;
                    case "T1M": return Interface.Type.DeviceT1;
                    case "A2M": return Interface.Type.DeviceA2;
                    case "A8M": return Interface.Type.DeviceA8;
                    case "S0F": return Interface.Type.FileS0;
                    case "4SF": return Interface.Type.File4S;
                    case "2SF": return Interface.Type.File2S;
                    case "E1F": return Interface.Type.FileE1;
                    case "T1F": return Interface.Type.FileT1;
                    case "A2F": return Interface.Type.FileA2;
                    case "A8F": return Interface.Type.FileA8;
                    case "SIF": return Interface.Type.FileSIP;
                    case "SIP": return Interface.Type.DeviceSIP;
                    case "S0D": return Interface.Type.DeviceS0D;
                    case "4SD": return Interface.Type.Device4SD;
                    case "2SD": return Interface.Type.Device2SD;
                    case "E1D": return Interface.Type.DeviceE1D;
                    case "T1D": return Interface.Type.DeviceT1D;
                    case "R3S": return Interface.Type.DeviceRelease3;
                    case "TAP": return Interface.Type.DeviceTAP;
                    
                    // Newer models
                    case "4SN": return Interface.Type.Device4SN;
                    case "8AN": return Interface.Type.Device8AN;
                    default:
                        // None of the three-letter prefixes above starts with I, so ILID cards are
                        // identified by their first two characters alone. Whatever third character
                        // they carry is ignored.
                        switch (serial.ToUpper().Substring(0, 2))
                        {
                            // ILID cards
                            case "IA": return Interface.Type.Ilid2FXS;
                            case "IB": return Interface.Type.Ilid2LOOP;
                            case "IC": return Interface.Type.Ilid2FXO;
                            case "ID": return Interface.Type.Ilid4S0;
                            case "IE": return Interface.Type.Ilid2E1;
                            case "IF": return Interface.Type.Ilid4FXS;
                            default: break;
                        }
                        break;
                }
            }
            // Reached for serials shorter than three characters and for any prefix that neither
            // switch matches.
            return Interface.Type.None;
        }

        /// <summary>
        /// Lists the eight File members, one for each of the S0, 4S, 2S, E1, T1, A2, A8 and SIP
        /// families. TAP, Release3, the ILID cards and the N and D models have no file counterpart.
        /// </summary>
        public static bool IsFile(Interface.Type type)
        {
            return ((Interface.Type.FileS0 == type) || (Interface.Type.File4S == type) || (Interface.Type.File2S == type) ||
                    (Interface.Type.FileE1 == type) || (Interface.Type.FileT1 == type) ||
                    (Interface.Type.FileA2 == type) || (Interface.Type.FileA8 == type) || (Interface.Type.FileSIP == type));
        }
        public static bool IsFile(string serial)
        {
            return Interface.IsFile(Interface.TypeFromSerial(serial));
        }

        /// <summary>
        /// Defined as the complement of IsFile, so None counts as a device. Through the string
        /// overload, any unrecognised serial therefore counts as a device too.
        /// </summary>
        public static bool IsDevice(Interface.Type type)
        {
            return (!Interface.IsFile(type));
        }
        public static bool IsDevice(string serial)
        {
            return Interface.IsDevice(Interface.TypeFromSerial(serial));
        }

        /// <summary>
        /// True for DeviceSIP and for every file type; no other device type is static.
        /// </summary>
        public static bool IsStatic(Interface.Type type)
        {
            return ((Interface.Type.DeviceSIP == type) ||
                    (Interface.Type.FileS0 == type) || (Interface.Type.File4S == type) || (Interface.Type.File2S == type) ||
                    (Interface.Type.FileE1 == type) || (Interface.Type.FileT1 == type) || 
                    (Interface.Type.FileA2 == type) || (Interface.Type.FileA8 == type) || (Interface.Type.FileSIP == type));
        }
        public static bool IsStatic(string serial)
        {
            return Interface.IsStatic(Interface.TypeFromSerial(serial));
        }

        /// <summary>
        /// Only a string overload exists. It accepts exactly the six Ilid types that the two-letter
        /// fallback in TypeFromSerial can produce.
        /// </summary>
        public static bool IsIlid(string serial)
        {
            switch ( Interface.TypeFromSerial(serial))
            {
                case Interface.Type.Ilid4S0:
                case Interface.Type.Ilid2E1:
                case Interface.Type.Ilid2LOOP:
                case Interface.Type.Ilid2FXS:
                case Interface.Type.Ilid4FXS:
                case Interface.Type.Ilid2FXO:
                    return true;
            }
            return false;
        }

        public static bool IsAnalogueFile(Interface.Type type)
        {
            return ((Interface.Type.FileA2 == type) || (Interface.Type.FileA8 == type));
        }
        public static bool IsAnalogueFile(string serial)
        {
            return Interface.IsAnalogueFile(Interface.TypeFromSerial(serial));
        }

        /// <summary>
        /// Covers DeviceA2, DeviceA8, Device8AN and the FXS and FXO ILID cards. Ilid2LOOP belongs
        /// neither to this set nor to any other family predicate in this class.
        /// </summary>
        public static bool IsAnalogueDevice(Interface.Type type)
        {
            return ((Interface.Type.DeviceA2 == type) || (Interface.Type.DeviceA8 == type) ||
                    (Interface.Type.Ilid2FXS == type) || (Interface.Type.Ilid4FXS == type) || (Interface.Type.Ilid2FXO == type))||
                    (Interface.Type.Device8AN==type);
        }
        public static bool IsAnalogueDevice(string serial)
        {
            return Interface.IsAnalogueDevice(Interface.TypeFromSerial(serial));
        }

        /// <summary>
        /// IsAnalogue, IsBri, IsPri and IsSIP each join the matching Device and File predicates
        /// with OR. To change a family's membership, edit the Device or File variant rather than
        /// the combined one.
        /// </summary>
        public static bool IsAnalogue(Interface.Type type)
        {
            return (Interface.IsAnalogueFile(type) || Interface.IsAnalogueDevice(type));
        }
        public static bool IsAnalogue(string serial)
        {
            return Interface.IsAnalogue(Interface.TypeFromSerial(serial));
        }

        /// <summary>
        /// BRI devices are the S0, 4S and 2S models, their D variants, Device4SN and the Ilid4S0
        /// card.
        /// </summary>
        public static bool IsBriDevice(Interface.Type type)
        {
            return ((Interface.Type.DeviceS0 == type)    || (Interface.Type.Device4S == type)  || (Interface.Type.Device2S == type) || 
                    (Interface.Type.Ilid4S0==type)       || (Interface.Type.Device4SN==type)
                    ||(type==Interface.Type.Device4SD) || (type==Interface.Type.Device2SD) || (type==Interface.Type.DeviceS0D));
        }
        public static bool IsBriDevice(string serial)
        {
            return Interface.IsBriDevice(Interface.TypeFromSerial(serial));
        }

        public static bool IsBriFile(Interface.Type type)
        {
            return ((Interface.Type.FileS0 == type) || (Interface.Type.File4S == type) || (Interface.Type.File2S == type));
        }
        public static bool IsBriFile(string serial)
        {
            return Interface.IsBriFile(Interface.TypeFromSerial(serial));
        }

        public static bool IsBri(Interface.Type type)
        {
            return (Interface.IsBriDevice(type) || Interface.IsBriFile(type));
        }
        public static bool IsBri(string serial)
        {
            return Interface.IsBri(Interface.TypeFromSerial(serial));
        }

        /// <summary>
        /// PRI devices are E1 and T1, their D variants and the Ilid2E1 card.
        /// </summary>
        public static bool IsPriDevice(Interface.Type type)
        {
            return ((Interface.Type.DeviceE1 == type) || (Interface.Type.DeviceT1 == type) || 
                (type == Interface.Type.Ilid2E1) 
                || (type == Interface.Type.DeviceE1D) || (type == Interface.Type.DeviceT1D)
                
                );
        }
        public static bool IsPriDevice(string serial)
        {
            return Interface.IsPriDevice(Interface.TypeFromSerial(serial));
        }

        public static bool IsPriFile(Interface.Type type)
        {
            return ((Interface.Type.FileE1 == type) || (Interface.Type.FileT1 == type));
        }
        public static bool IsPriFile(string serial)
        {
            return Interface.IsPriFile(Interface.TypeFromSerial(serial));
        }

        public static bool IsPri(Interface.Type type)
        {
            return (Interface.IsPriDevice(type) || Interface.IsPriFile(type));
        }
        public static bool IsPri(string serial)
        {
            return Interface.IsPri(Interface.TypeFromSerial(serial));
        }

        /// <summary>
        /// SIP has exactly one device type and one file type, so each SIP predicate is a single
        /// comparison.
        /// </summary>
        public static bool IsSIPDevice(Interface.Type type)
        {
            return (Interface.Type.DeviceSIP == type);
        }
        public static bool IsSIPDevice(string serial)
        {
            return Interface.IsSIPDevice(Interface.TypeFromSerial(serial));
        }

        public static bool IsSIPFile(Interface.Type type)
        {
            return (Interface.Type.FileSIP == type);
        }
        public static bool IsSIPFile(string serial)
        {
            return Interface.IsSIPFile(Interface.TypeFromSerial(serial));
        }

        public static bool IsSIP(Interface.Type type)
        {
            return (Interface.IsSIPDevice(type) || Interface.IsSIPFile(type));
        }
        public static bool IsSIP(string serial)
        {
            return Interface.IsSIP(Interface.TypeFromSerial(serial));
        }

        /// <summary>
        /// Works as the inverse of TypeFromSerial: passing the result back returns the same Type
        /// for every listed case, None included, since "NAN" matches no prefix. ILID cards get a
        /// three-letter code whose first two letters carry the meaning. For example, Ilid4S0 gives
        /// "IDA", whose "ID" maps back to Ilid4S0.
        /// </summary>
        public static string SerialFromType(Interface.Type type)
        {
            switch (type)
            {
                case Type.None: return "NAN";

                case Interface.Type.DeviceS0: return "S0M";
                case Interface.Type.Device4S: return "4SM";
                case Interface.Type.Device2S: return "2SM";
                case Interface.Type.DeviceE1: return "E1M";
                case Interface.Type.DeviceT1: return "T1M";
                case Interface.Type.DeviceA2: return "A2M";
                case Interface.Type.DeviceA8: return "A8M";
                case Interface.Type.DeviceSIP: return "SIP";
                case Interface.Type.FileS0: return "S0F";
                case Interface.Type.File4S: return "4SF";
                case Interface.Type.File2S: return "2SF";
                case Interface.Type.FileE1: return "E1F";
                case Interface.Type.FileT1: return "T1F";
                case Interface.Type.FileA2: return "A2F";
                case Interface.Type.FileA8: return "A8F";
                case Interface.Type.FileSIP: return "SIF";

                case Interface.Type.DeviceS0D: return "S0D";
                case Interface.Type.Device4SD: return "4SD";
                case Interface.Type.Device2SD: return "2SD";
                case Interface.Type.DeviceE1D: return "E1D";
                case Interface.Type.DeviceT1D: return "T1D";

                case Type.Ilid4S0: return "IDA";
                case Type.Ilid2E1: return "IEC";
                case Type.Ilid2LOOP: return "IBI";
                case Type.Ilid2FXS: return "IAB";
                case Type.Ilid4FXS: return "IFE";
                case Type.Ilid2FXO: return "ICA";

                case Type.DeviceRelease3: return "R3S";
                case Type.DeviceTAP: return "TAP";

                // newer models
                case Type.Device8AN: return "8AN";
                case Type.Device4SN: return "4SN";
            }
            // Every enum member has a case above, so this line is only reached for a value outside
            // the enum, such as a cast integer. Such a value comes back as the DeviceS0 prefix
            // rather than "NAN".
            return "S0M";
        }

        /// <summary>
        /// Parses everything after the three-character prefix, so "E1M1234" gives 1234. A serial of
        /// exactly three characters leaves an empty string and returns 0. Text that is not a
        /// number, or that overflows int, also returns 0. A serial shorter than three characters
        /// makes Substring throw.
        /// </summary>
        public static int NumberFromSerial(string serial)
        {
            int num;
            if (false == int.TryParse(serial.Substring(3), out num))
            {
                num = 0;
            }
            return num;
        }

        // A device name is the serial and the port letter, e.g. "E1M1234-B" (serial "E1M1234", port index 1).
        public static string SerialFromDeviceName(string deviceName)
        {
            // Because LastIndexOf is used, only the final dash splits the name, and dashes inside
            // the serial stay in place. A name without a dash is returned whole as the serial.
            int dash = deviceName.LastIndexOf('-');
            return dash < 0 ? deviceName : deviceName.Substring(0, dash);
        }

        /// <summary>
        /// The character after the final dash is upper-cased and counted from 'A', so "-B" and "-b"
        /// both give 1. A missing dash or a trailing dash gives 0, the same index as port A.
        /// </summary>
        public static int PortIndexFromDeviceName(string deviceName)
        {
            int dash = deviceName.LastIndexOf('-');
            return dash < 0 || dash + 1 >= deviceName.Length ? 0 : char.ToUpper(deviceName[dash + 1]) - 'A';
        }

        /// <summary>
        /// The Device and File variants of a family report the same count. This method returns -1
        /// for None and for every T1 variant. DeviceTAP and DeviceRelease3 have no case, so they
        /// also fall through to -1. Callers get -1 rather than a port count for all of these types.
        /// </summary>
        public static int PortsFromType(Interface.Type type)
        {
            switch (type)
            {
                case Type.None: return -1;

                case Interface.Type.DeviceS0:    return 1;
                case Interface.Type.Device4S:    return 4;
                case Interface.Type.Device2S:    return 2;
                case Interface.Type.DeviceE1:    return 1;
                case Interface.Type.DeviceT1:    return -1;
                case Interface.Type.DeviceA2:    return 2;
                case Interface.Type.DeviceA8:    return 8;
                case Interface.Type.DeviceSIP:   return 1;
                case Interface.Type.FileS0:      return 1;
                case Interface.Type.File4S:      return 4;
                case Interface.Type.File2S:      return 2;
                case Interface.Type.FileE1:      return 1;
                case Interface.Type.FileT1:      return -1;
                case Interface.Type.FileA2:      return 2;
                case Interface.Type.FileA8:      return 8;
                case Interface.Type.FileSIP:     return 1;

                // newer models
                case Type.Ilid4S0: return 4;
                case Type.Ilid2E1: return 2;
                case Type.Ilid2LOOP: return 1;
                case Type.Ilid2FXS: return 2;
                case Type.Ilid4FXS: return 4;
                case  Type.Ilid2FXO: return 2;
                case Type.Device4SN: return 4;
                case Type.Device8AN: return 8;
                case Type.Device4SD: return 4;
                case Type.Device2SD: return 2;
                case Type.DeviceE1D: return 1;
                case Type.DeviceT1D: return -1;
                case Type.DeviceS0D: return 1;
            }
            return -1;
        }

        /// <summary>
        /// Numbers are assigned explicitly, so reordering or inserting members does not shift
        /// existing values. DeviceTAP sits at 17, between the file types and the ILID cards, and
        /// DeviceRelease3 takes 31, after the D variants.
        /// </summary>
        public enum Type
        { 
            None = 0,

            DeviceS0 = 1,
            Device4S = 2,
            Device2S = 3,
            DeviceE1 = 4,
            DeviceT1 = 5,
            DeviceA2 = 6,
            DeviceA8 = 7,
            DeviceSIP = 8,

            FileS0 = 9,
            File4S = 10,
            File2S = 11,
            FileE1 = 12,
            FileT1 = 13,
            FileA2 = 14,
            FileA8 = 15,
            FileSIP = 16,

            DeviceTAP = 17,

            // newer models
            Ilid4S0=18,
            Ilid2E1=19,
            Ilid2LOOP=20,
            Ilid2FXS=21,
            Ilid4FXS=22,
            Ilid2FXO=23,

            Device4SN=24,
            Device8AN=25,

            // newer models
            Device4SD=26,
            Device2SD=27,
            DeviceE1D=28,
            DeviceT1D=29,
            DeviceS0D=30,

        // other
        DeviceRelease3 = 31
      };
    }
}
