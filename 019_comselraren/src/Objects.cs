using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using com.selraren.Licensing;

namespace com.selraren
{
    //!************************************************************!
    //!**CDR-Resources-Begin*************************************!
    //!************************************************************!
    /// <summary>
    /// Model for the path resource
    /// </summary>
    public class CdrResourceModel : IndexedResourceModel
    {
        /// <summary>
        /// cdrIdx becomes the Index of the base model and is the value that DetermineUsage matches
        /// against.
        /// </summary>
        public CdrResourceModel(int cdrIdx, ICollection<ResourceOwner> usedBy, String path, int type, int timeout)
            : base(cdrIdx, usedBy)
        {
            this.Path = path;
            this.Type = type;
            this.Timeout = timeout;
        }

        /// <summary>
        /// The modeled resource
        /// </summary>
        public override string Resource { get { return this.Path; } }

        /// <summary>
        /// The CDR storage location
        /// </summary>
        public String Path
        {
            get;
            set;
        }

        /// <summary>
        /// The CDR storage location type
        /// </summary>
        public int Type
        {
            get;
            set;
        }

        /// <summary>
        /// The CDR storage location timeout
        /// </summary>
        public int Timeout
        {
            get;
            set;
        }
    }
    //!************************************************************!
    //!**CDR-Resources-End***************************************!
    //!************************************************************!

    /// <summary>
    /// View model for the collectors configuration
    /// </summary>
    public class CollectorConfigModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CollectorConfigModel()
        {
            // The collection is created once and the property has no setter, so callers fill it in
            // place and it is never null.
            this.TransferSets = new List<CollectorTransferSetModel>();
        }

        /// <summary>
        /// The list of transfer sets
        /// </summary>
        public ICollection<CollectorTransferSetModel> TransferSets { get; }


        /// <summary>
        /// Determines whether this model equals the given model instance
        /// </summary>
        /// <param name="obj">The model instance to compare to</param>
        /// <returns>True, if the given instance has the same properties, false otherwise</returns>
        public override bool Equals(object obj)
        {
            bool result = false;
            var other = obj as CollectorConfigModel;
            if (other != null)
            {
                result = true;
                // Sets of unequal size are unequal; otherwise every set here must be found in the
                // other, using the transfer sets' own Equals.
                result &= this.TransferSets.Count == other.TransferSets.Count;
                if (result)
                {
                    foreach (var tsm in this.TransferSets)
                    {
                        // This test ignores order and does not count duplicates, so [a,a,b] equals
                        // [a,b,b] because the counts match.
                        if (!other.TransferSets.Contains(tsm))
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A hashcode for this instance
        /// </summary>
        /// <returns>The hashcode of this instance</returns>
        public override int GetHashCode()
        {
            int hashCode = 13;
            foreach(var tsm in this.TransferSets)
            {
                // This hash depends on the order of the sets, but Equals does not, so two lists
                // that are equal apart from order can hash differently.
                hashCode = hashCode * 7 + tsm.GetHashCode();
            }
            return hashCode;
        }
    }

    /// <summary>
    /// The model for the com port configuration of a network device
    /// </summary>
    public class ComPortConfigModel
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public ComPortConfigModel()
        {
            this.ComPorts = new List<ComPortModel>();
        }

        /// <summary>
        /// Constructor taking a configstring
        /// </summary>
        /// <param name="configString">The config sring to set up the model for</param>
        public ComPortConfigModel(string configString) : this()
        {
            // Empty parts are dropped, so ",," or an empty string gives no ports; a null string
            // throws.
            foreach(var portSetting in configString.Split(new char [] {','}, StringSplitOptions.RemoveEmptyEntries))
            {
                this.ComPorts.Add(new ComPortModel(portSetting));
            }
        }

        /// <summary>
        /// The configuration string of this model
        /// </summary>
        public string ConfigString
        {
            get
            {
                // Joins the ports with a bare comma, in the same format the string constructor
                // reads, e.g. "COM3:57600/8-N-1,COM5:38400/7-E-1".
                string res = "";
                foreach (var comPort in this.ComPorts)
                {
                    if (res.Length > 0)
                    {
                        res += ",";
                    }
                    res += comPort.ConfigString;
                }
                return res;
            }
        }

        /// <summary>
        /// The summary displayed for the com port of this instance
        /// </summary>
        public string Summary
        {
            get
            {
                // Holds the same text as ConfigString but with ", " between ports, for display
                // only.
                string res = "";
                foreach (var comPort in this.ComPorts)
                {
                    if (res.Length > 0)
                    {
                        res += ", ";
                    }
                    res += comPort.ConfigString;
                }
                return res;
            }
        }

        /// <summary>
        /// A list of com port models
        /// </summary>
        public ICollection<ComPortModel> ComPorts { get; }

        /// <summary>
        /// Determines whether this model equals the given model instance
        /// </summary>
        /// <param name="obj">The model instance to compare to</param>
        /// <returns>True, if the given instance has the same properties, false otherwise</returns>
        public override bool Equals(object obj)
        {
            bool result = false;
            var other = obj as ComPortConfigModel;
            if (other != null)
            {
                result = true;

                // Same comparison rule as in CollectorConfigModel: equal counts, and each port
                // must be found in the other, in any order.
                result &= this.ComPorts.Count == other.ComPorts.Count;
                if (result)
                {
                    foreach (var cpm in this.ComPorts)
                    {
                        if (!other.ComPorts.Contains(cpm))
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A hascode for this instances
        /// </summary>
        /// <returns>The hashcode of this instance</returns>
        public override int GetHashCode()
        {
            int hashCode = 13;
            foreach (var cpm in this.ComPorts)
            {
                hashCode = hashCode * 7 + cpm.GetHashCode();
            }
            return hashCode;
        }
        /// <summary>
        /// Model of one single com port setting
        /// </summary>
        public class ComPortModel
        {
            /// The MifareModule=ATI-NET-RFID-HF-MIFARE/COM3:57600/8-N-1,COM4:9600/8-N-1,ATIUSBHOTKEY0/9600/8-N-1,COM5:38400/7-E-1
            /// <summary>
            /// Constructor with config strinng
            /// </summary>
            /// <param name="configString">The string representing one com port configuration (part of a device configuration string)</param>
            public ComPortModel(string configString)
            {
                try
                {
                    // Expected format is "Name:Baud/Data-Parity-Stop", e.g. "COM5:38400/7-E-1"
                    // gives COM5, 38400, 7, Even, 1.
                    var parts = configString.Split(new char[] { ':' });
                    this.Name = parts[0];

                    // A missing ':', '/' or '-' makes the array index fail, and a non-numeric
                    // number fails int.Parse; both go to the catch below.
                    parts = parts[1].Split(new char[] { '/' });
                    this.BaudRate = int.Parse(parts[0]);

                    parts = parts[1].Split(new char[] { '-' });
                    this.DataBits = int.Parse(parts[0]);
                    this.Parity = ParityStringToEnum(parts[1]);
                    this.StopBits = StopBitsStringToEnum(parts[2]);
                }
                catch
                {
                    //Can't parse the incoming model string? For each wrong value, take a default value!
                    // The entry is kept as read (e.g. a USB device without ':') as the name and is
                    // written back unchanged by ConfigString.
                    this.Name = configString;
                    this.unparsed = true;
                    // Any failure resets the other fields to these values, even fields that were
                    // parsed before the error.
                    this.BaudRate = 9600;
                    this.DataBits = 8;
                    this.Parity = ParityEnum.None;
                    this.StopBits = StopBitsEnum._1;
                }
            }

            /// <summary>
            /// Constructor with all values
            /// </summary>
            /// <param name="name">The com port name</param>
            /// <param name="baudRate">The com port baud rate</param>
            /// <param name="dataBits">The com port data bits</param>
            /// <param name="parity">The com port parity</param>
            /// <param name="stopBits">The com port stop bits</param>
            public ComPortModel(string name, int baudRate, int dataBits, ParityEnum parity, StopBitsEnum stopBits)
            {
                this.Name = name;
                this.BaudRate = baudRate;
                this.DataBits = dataBits;
                this.Parity = parity;
                this.StopBits = stopBits;
            }

            /// <summary>
            /// Enum of valid parity values
            /// </summary>
            public enum ParityEnum
            {
                None = 0,
                    Odd,
                Even,
                Mark,
                Space
            }

            /// <summary>
            /// Enum of valid StopBit values
            /// </summary>
            public enum StopBitsEnum
            {
                _0,
                _1,
                _1_5,
                _2
            }

            /// <summary>
            /// The com port configuration string of this model
            /// </summary>
            public string ConfigString
            {
                get
                {
                    // The output can be read back by the string constructor, so a model survives
                    // the round trip.
                    return this.unparsed ? this.Name : string.Format("{0}:{1}/{2}-{3}-{4}", this.Name, this.BaudRate, this.DataBits.ToString(), ParityEnumToString(this.Parity), StopBitsEnumToString(this.StopBits) );
                }
            }

            // True if the config string could not be parsed; Name then holds it as read.
            private readonly bool unparsed;

            /// <summary>
            /// The com port name
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// The com port Baud Rate
            /// </summary>
            public int BaudRate { get; set; }

            /// <summary>
            /// The com port Data Bits
            /// </summary>
            public int DataBits { get; set; }
            
            /// <summary>
            /// The com port Parity bits
            /// </summary>

            public ParityEnum Parity { get; set; }

            /// <summary>
            /// The com port Stop Bits
            /// </summary>
            public StopBitsEnum StopBits { get; set; }

            /// <summary>
            /// Determines whether this model equals the given model instance
            /// </summary>
            /// <param name="obj">The model instance to compare to</param>
            /// <returns>True, if the given instance has the same properties, false otherwise</returns>
            public override bool Equals(object obj)
            {
                var result = false;
                var other = obj as ComPortModel;
                if (other != null)
                {
                    result = true;


                    result &= this.Name == other.Name;
                    result &= this.BaudRate == other.BaudRate;
                    result &= this.DataBits == other.DataBits;
                    result &= this.Parity == other.Parity;
                    result &= this.StopBits == other.StopBits;
                }
                return result;
            }

            /// <summary>
            /// A hashcode for this instance
            /// </summary>
            /// <returns>The hashcode of this instance</returns>
            public override int GetHashCode()
            {
                // A null Name, which the all-values constructor allows, hashes as 0, as Equals
                // accepts it.
                return ((((((13 * 7) + (this.Name == null ? 0 : this.Name.GetHashCode())) * 7 + this.BaudRate.GetHashCode()) * 7 + this.DataBits.GetHashCode()) * 7 + this.Parity.GetHashCode()) * 7 + this.StopBits.GetHashCode());
            }

            /// <summary>
            /// helper method in converting a serial device red parity value into enum value
            /// </summary>
            /// <param name="parity">The red parity value to convert</param>
            /// <returns>The parity value representation as a Parity Enum value</returns>
            private static ParityEnum ParityStringToEnum(string parity)
            {
                switch (parity)
                {
                    case "N":
                        return ParityEnum.None;
                    case "O":
                        return ParityEnum.Odd;
                    case "E":
                        return ParityEnum.Even;
                    case "M":
                        return ParityEnum.Mark;
                    case "S":
                        return ParityEnum.Space;
                    default:
                        // Unknown letters are read as None, so a typo turns into no parity without
                        // any error.
                        return ParityEnum.None;
                }
            }

            /// <summary>
            /// helper method in converting a parity value into a serial device string readable parity value
            /// </summary>
            /// <param name="parity">The parity value to convert</param>
            /// <returns>The parity value representation readable for a serial device</returns>
            private static string ParityEnumToString(ParityEnum parity)
            {
                switch (parity)
                {
                    case ParityEnum.None:
                        return "N";
                    case ParityEnum.Odd:
                        return "O";
                    case ParityEnum.Even:
                        return "E";
                    case ParityEnum.Mark:
                        return "M";
                    case ParityEnum.Space:
                        return "S";
                }
                return "N";
            }

            /// <summary>
            /// helper method in converting a serial device red stop bit value into enum value
            /// </summary>
            /// <param name="stopBits">The red stop bit value to convert</param>
            /// <returns>The stop bit value representation as a Stop Bit Enum value</returns>
            private static StopBitsEnum StopBitsStringToEnum(string stopBits)
            {
                switch (stopBits)
                {
                    case "0":
                        return StopBitsEnum._0;
                    case "1":
                        return StopBitsEnum._1;
                    case "1.5":
                        return StopBitsEnum._1_5;
                    case "2":
                        return StopBitsEnum._2;
                    default:
                        // Unknown values are read as one stop bit, which is also the value used
                        // when parsing fails.
                        return StopBitsEnum._1;
                }
            }

            /// <summary>
            /// helper method in converting a stop bit value into a serial device string readable stop bit value
            /// </summary>
            /// <param name="stopBits">The stop bit value to convert</param>
            /// <returns>The stop bit value representation readable for a serial device</returns>
            private string StopBitsEnumToString(StopBitsEnum stopBits)
            {
                switch (stopBits)
                {
                    case StopBitsEnum._0:
                        return "0";
                    case StopBitsEnum._1:
                        return "1";
                    case StopBitsEnum._1_5:
                        return "1.5";
                    case StopBitsEnum._2:
                        return "2";
                    default:
                        return "1";
                }
            }
        }
    }

    /// <summary>
    /// Model for the CSR Data
    /// </summary>
    public class CsrAttributesModel
    {
        /// <summary>
        /// Model for CSR Data of a IDS /Reader , containing all necessary information for a CSR of a HTTPS/TLS encrypted server connection
        /// </summary>
        public string CommonName { get; set; }
        public string EMailAddress { get; set; }
        public string Country { get; set; }
        public string Province { get; set; }
        public string Locality { get; set; }
        public string Organization { get; set; }
        public string OrganizationalUnit { get; set; }
        public List<string> DNSNames { get; set;  }
        public List<string> IPAddresses { get; set; }
    }

    /// <summary>
    /// A combined model for component and network traits
    /// </summary>
    public class DevicesStatusModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DevicesStatusModel()
        {
            // Devices has no setter and is created here, so it is never null.
            Devices = new List<DeviceStatusModel>();
        }

        /// <summary>
        /// The device model list
        /// </summary>
        public ICollection<DeviceStatusModel> Devices { get; }

        /// <summary>
        /// The device model describing traits of a network reader and its attached serial readers
        /// </summary>
        public class DeviceStatusModel
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="serial">the serial number of the described device</param>
            public DeviceStatusModel(string serial)
            {
                Serial = serial;
                // New devices start as Stopped and with no ports.
                Status = StatusEnum.Stopped;
                Ports = new List<PortStatusModel>();
            }

            /// <summary>
            /// The serial number of the described device
            /// </summary>
            public string Serial { get; set; }

            /// <summary>
            /// The status of the described device
            /// </summary>
            public StatusEnum Status { get; set; }

            /// <summary>
            /// The list of port models describing attached serial readers
            /// </summary>
            public ICollection<PortStatusModel> Ports { get; }
        }

        /// <summary>
        /// The model of a single attached device as part of the containing device
        /// </summary>
        public class PortStatusModel
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="deviceStatus">The model describing the device, this port is attached to</param>
            /// <param name="serial">The serial number of the described device</param>
            /// <param name="index">The port index number of the described device</param>
            public PortStatusModel(DeviceStatusModel deviceStatus, string serial, int index, string customName)
            {
                // The parent is kept so that Status can follow the parent device's status.
                this.deviceStatus = deviceStatus;                
                Serial = serial;
                Index = index;
                Enabled = false;
                CustomName = customName;
            }

            private readonly DeviceStatusModel deviceStatus;

            /// <summary>
            /// The port index of the described device
            /// </summary>
            public int Index { get; }

            /// <summary>
            /// The port name of the described device
            /// </summary>
            public char Name { get { return (char)('A' + Index); } }

            /// <summary>
            /// The serial number of the parent device of the described device
            /// </summary>
            public string Serial { get; }

            /// <summary>
            /// The network reader name of the described device as FQDN
            /// </summary>
            public string DeviceName { get { return string.Format("{0}-{1}", Serial, Name); } }

            /// <summary>
            /// The enabled state of the described device
            /// </summary>
            public Boolean Enabled { get; set; }

            /// <summary>
            /// The status of the described device
            /// </summary>
            public StatusEnum Status { get { return Enabled ? deviceStatus.Status : StatusEnum.Disabled; } }

            /// <summary>
            /// The custom name of the described device
            /// </summary>
            public String CustomName { get; }
        }

        /// <summary>
        /// Enumeration of all possible device states
        /// </summary>
        public enum StatusEnum
        {
            Stopped,
                StartInitiated,
            Starting,
            Running,
            Disabled
        }
    }

    /// <summary>
    /// The e-mail storage location model
    /// </summary>
    public class EmailResourceModel : IndexedResourceModel
    {
        /// <summary>
        /// Constructer
        /// </summary>
        /// <param name="cdrIdx">index into the list of configured storage locations</param>
        /// <param name="usedBy">the list of owners making use of the modeled storage location</param>
        /// <param name="address">e-mail address</param>
        public EmailResourceModel(int cdrIdx, ICollection<ResourceOwner> usedBy, string address) : base(cdrIdx, usedBy)
        {
            this.Address = address;
        }

        /// <summary>
        /// The modeled resource
        /// </summary>
        public override string Resource { get { return this.Address; } }

        /// <summary>
        /// The e-mail address storage location
        /// </summary>
        public string Address
        {
            get;
            set;
        }
    }

    /// <summary>
    /// View model for the group list
    /// </summary>
    public class GroupListModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public GroupListModel()
        {
            this.Groups = new List<String>();
        }

        /// <summary>
        /// The group list
        /// </summary>
        public ICollection<string> Groups { get; }
    }

    /// <summary>
    /// Model for the host extension configuration
    /// </summary>
    public class HostExtensionConfigModel
    {
        public string HostExtensionTableFile
        {
            get;
            set;
        }

        public override bool Equals(object obj)
        {
            bool result = false;
            var other = obj as HostExtensionConfigModel;
            if (other != null)
            {
                result = true;
                result = result && (this.HostExtensionTableFile == other.HostExtensionTableFile);
            }
            return result;
        }

        public override int GetHashCode()
        {
            // A null HostExtensionTableFile hashes as 0, as Equals accepts null values.
            return (13 * 7) + (this.HostExtensionTableFile == null ? 0 : this.HostExtensionTableFile.GetHashCode());
        }
    }

    /// <summary>
    /// Base model for resources that are used and identified by an index.
    /// </summary>
    public class IndexedResourceModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="idx">index into the list of configured resources</param>
        /// <param name="usedBy">the list of owners making use of the modeled resource</param>
        public IndexedResourceModel(int idx, ICollection<ResourceOwner> usedBy)
        {
            // The index is the position in the configured resource list, and it is the value the
            // usage checks compare against.
            this.Index = idx;
            this.UsedBy = usedBy;
        }

        /// <summary>
        /// The modeled resource / just a place holder
        /// </summary>
        public virtual string Resource { get { return null; } }

        /// <summary>
        /// index into the list of configured resources
        /// </summary>
        public int Index
        {
            get;
            set;
        }

        /// <summary>
        /// the list of owners making use of the modeled resource
        /// </summary>
        public ICollection<ResourceOwner> UsedBy
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The model class for LastUsedFolders
    /// </summary>
    [System.Runtime.Serialization.DataContract (Name ="lastUsedFolders")]
    public class LastUsedFoldersModel
    {
        /// <summary>
        /// The last used folder of the Licensing Wizard loading a license file - member name in the LastUsedFolders file
        /// </summary>
        [System.Runtime.Serialization.DataMember (Name = "licenseFile")]
        public string LicenseFile { get; set; }

        /// <summary>
        /// The last used folder of the Licensing Wizard saving a license submission - member name in the LastUsedFolders file
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "licenseFileSubmissionRequest")]
        public string LicenseFileSubmissionRequest { get; set; }

        /// <summary>
        /// The last used folder saving or loading a pre filter - member name in the LastUsedFolders file
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "preFilter")]
        public string PreFilter { get; set; }
    }

    /// <summary>
    /// Model for the ldap configuration
    /// </summary>
    public class LdapConfigModel
    {
        public string LdapDomain
        {
            get;
            set;
        }

        public override bool Equals(object obj)
        {
            bool result = false;
            var other = obj as LdapConfigModel;
            if (other != null)
            {
                result = true;
                result = result && (this.LdapDomain == other.LdapDomain);
            }
            return result;
        }

        public override int GetHashCode()
        {
            // Throws NullReferenceException when LdapDomain is null.
            return (13 * 7) + this.LdapDomain.GetHashCode();
        }
    }



    /// <summary>
    /// The login model containing and enhancing login data required in the context of registry authentication
    /// </summary>
    public class LoginModel
    {
        /// <summary>
        /// The hostname of the device to use
        /// </summary>
        public string Hostname { get; set; }
        /// <summary>
        /// The TCP port of the device to use
        /// </summary>
        public int Port { get; set; }
        /// <summary>
        /// The username and password used for authentication, either user provided or generated
        /// </summary>
        public com.selraren.ServiceAPI.ICredential Credential { get; set; }
    }



    /// <summary>
    /// The model for password management
    /// </summary>
    public class PasswordModel
    {
        /// <summary>
        /// User name
        /// </summary>
        public string User { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        public System.Security.SecureString Password { get; set; }
    }

    /// <summary>
    /// The complete information about servers
    /// </summary>
    public class ServerInformationModel
    {
        /// <summary>
        /// Location of the server
        /// </summary>
        public string Location { get; set; }
        /// <summary>
        /// The version of the server software
        /// </summary>
        public ServerVersionModel Version { get; set; }
    }

    /// <summary>
    /// The license contact information
    /// </summary>
    public class LicenseContactModel
    {
        public string Lastname { get; set; }
        public string Firstname { get; set; }
        public string Email { get; set; }
        public string Salutation { get; set; }
        public string Title { get; set;  }
        public string Company { get; set; }
        public string Section { get; set; }
        public string Street { get; set; }
        public string Postalcode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string Mobilephone { get; set; }
        public string CustomerName { get; set; }
    }
}
