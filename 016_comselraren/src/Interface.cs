namespace com.selraren
{
    public class Interface
    {
        public static Interface.Type typeFromSerial(string serial)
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
            return Interface.Type.None;
        }

        public static bool isFile(Interface.Type type)
        {
            return ((Interface.Type.FileS0 == type) || (Interface.Type.File4S == type) || (Interface.Type.File2S == type) ||
                    (Interface.Type.FileE1 == type) || (Interface.Type.FileA2 == type) || (Interface.Type.FileA8 == type) ||
                    (Interface.Type.FileSIP == type));
        }
        public static bool isFile(string serial)
        {
            return Interface.isFile(Interface.typeFromSerial(serial));
        }

        public static bool isDevice(Interface.Type type)
        {
            return (!Interface.isFile(type));
        }
        public static bool isDevice(string serial)
        {
            return Interface.isDevice(Interface.typeFromSerial(serial));
        }

        public static bool isStatic(Interface.Type type)
        {
            return ((Interface.Type.DeviceSIP == type) ||
                    (Interface.Type.FileS0 == type) || (Interface.Type.File4S == type) || (Interface.Type.File2S == type) ||
                    (Interface.Type.FileE1 == type) || (Interface.Type.FileT1 == type) || 
                    (Interface.Type.FileA2 == type) || (Interface.Type.FileA8 == type) || (Interface.Type.FileSIP == type));
        }
        public static bool isStatic(string serial)
        {
            return Interface.isStatic(Interface.typeFromSerial(serial));
        }

        public static bool isIlid(string serial)
        {
            switch ( Interface.typeFromSerial(serial))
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

        public static bool isAnalogueFile(Interface.Type type)
        {
            return ((Interface.Type.FileA2 == type) || (Interface.Type.FileA8 == type));
        }
        public static bool isAnalogueFile(string serial)
        {
            return Interface.isAnalogueFile(Interface.typeFromSerial(serial));
        }

        public static bool isAnalogueDevice(Interface.Type type)
        {
            return ((Interface.Type.DeviceA2 == type) || (Interface.Type.DeviceA8 == type) ||
                    (Interface.Type.Ilid2FXS == type) || (Interface.Type.Ilid4FXS == type) || (Interface.Type.Ilid2FXO == type))||
                    (Interface.Type.Device8AN==type);
        }
        public static bool isAnalogueDevice(string serial)
        {
            return Interface.isAnalogueDevice(Interface.typeFromSerial(serial));
        }

        public static bool isAnalogue(Interface.Type type)
        {
            return (Interface.isAnalogueFile(type) || Interface.isAnalogueDevice(type));
        }
        public static bool isAnalogue(string serial)
        {
            return Interface.isAnalogue(Interface.typeFromSerial(serial));
        }

        public static bool isBriDevice(Interface.Type type)
        {
            return ((Interface.Type.DeviceS0 == type)    || (Interface.Type.Device4S == type)  || (Interface.Type.Device2S == type) || 
                    (Interface.Type.Ilid4S0==type)       || (Interface.Type.Device4SN==type)
                    ||(type==Interface.Type.Device4SD) || (type==Interface.Type.Device2SD) || (type==Interface.Type.DeviceS0D));
        }
        public static bool isBriDevice(string serial)
        {
            return Interface.isBriDevice(Interface.typeFromSerial(serial));
        }

        public static bool isBriFile(Interface.Type type)
        {
            return ((Interface.Type.FileS0 == type) || (Interface.Type.File4S == type) || (Interface.Type.File2S == type));
        }
        public static bool isBriFile(string serial)
        {
            return Interface.isBriFile(Interface.typeFromSerial(serial));
        }

        public static bool isBri(Interface.Type type)
        {
            return (Interface.isBriDevice(type) || Interface.isBriFile(type));
        }
        public static bool isBri(string serial)
        {
            return Interface.isBri(Interface.typeFromSerial(serial));
        }

        public static bool isPriDevice(Interface.Type type)
        {
            return ((Interface.Type.DeviceE1 == type) || (Interface.Type.DeviceT1 == type) || 
                (type == Interface.Type.Ilid2E1) 
                || (type == Interface.Type.DeviceE1D) || (type == Interface.Type.DeviceT1D)
                
                );
        }
        public static bool isPriDevice(string serial)
        {
            return Interface.isPriDevice(Interface.typeFromSerial(serial));
        }

        public static bool isPriFile(Interface.Type type)
        {
            return ((Interface.Type.FileE1 == type) || (Interface.Type.FileT1 == type));
        }
        public static bool isPriFile(string serial)
        {
            return Interface.isPriFile(Interface.typeFromSerial(serial));
        }

        public static bool isPri(Interface.Type type)
        {
            return (Interface.isPriDevice(type) || Interface.isPriFile(type));
        }
        public static bool isPri(string serial)
        {
            return Interface.isPri(Interface.typeFromSerial(serial));
        }

        public static bool isSIPDevice(Interface.Type type)
        {
            return (Interface.Type.DeviceSIP == type);
        }
        public static bool isSIPDevice(string serial)
        {
            return Interface.isSIPDevice(Interface.typeFromSerial(serial));
        }

        public static bool isSIPFile(Interface.Type type)
        {
            return (Interface.Type.FileSIP == type);
        }
        public static bool isSIPFile(string serial)
        {
            return Interface.isSIPFile(Interface.typeFromSerial(serial));
        }

        public static bool isSIP(Interface.Type type)
        {
            return (Interface.isSIPDevice(type) || Interface.isSIPFile(type));
        }
        public static bool isSIP(string serial)
        {
            return Interface.isSIP(Interface.typeFromSerial(serial));
        }

        public static string serialFromType(Interface.Type type)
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
            return "S0M";
        }

        public static int numberFromSerial(string serial)
        {
            int num;
            if (false == int.TryParse(serial.Substring(3), out num))
            {
                num = 0;
            }
            return num;
        }

        public static int portsFromType(Interface.Type type)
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
