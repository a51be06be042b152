/*
 * Defines the Rel5 wire contracts, in two groups. The first is permission classes that turn the
 * abstract ServiceAPI permission types into serializable objects. The second is request/response
 * pairs that each carry a nested payload under "data". A ServiceAPI permission tree is copied
 * through the copy constructors: GroupPermissions builds a Rel5 CallBrowserPermissions, which
 * wraps each database entry in a new DatabasePermissions, and it also builds a Rel5
 * LiveMonitorPermissions. Each bool flag is kept in an int member and each enum in a string
 * member, while the public overrides convert on every read and write. Requests hand a call name
 * string to RpcRequest and fill Data from their constructor arguments. Responses are plain
 * holders, except GetVersionResponse, which can be built from a request.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace com.selraren.ServiceAPI.Rel5
{
    /// <summary>
    /// Rel5 serializable form of ServiceAPI.GroupPermissions. The four top-level flags live in int
    /// members, and the two nested permission sets are held as Rel5 types so they serialize with
    /// their own contracts.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "groupPermissions")]
    internal class GroupPermissions : ServiceAPI.GroupPermissions
    {
        /// <summary>
        /// Deep-copies a ServiceAPI.GroupPermissions. The flags go through the overriding setters,
        /// so each is stored as 1 or 0. CallBrowser and LiveMonitor are rebuilt as new Rel5 objects
        /// rather than kept by reference, so later edits to the source's nested sets do not show up
        /// here. A null argument, or a null CallBrowser or LiveMonitor on it, throws, since each is
        /// dereferenced.
        /// </summary>
        public GroupPermissions(ServiceAPI.GroupPermissions permissions)
        {
            CanConnectConfig = permissions.CanConnectConfig;
            CanModifyConfig = permissions.CanModifyConfig;
            CanChangePassword = permissions.CanChangePassword;
            callBrowser = new Rel5.CallBrowserPermissions(permissions.CallBrowser);
            liveMonitor = new Rel5.LiveMonitorPermissions(permissions.LiveMonitor);
            CanEditPhoneBook = permissions.CanEditPhoneBook;
        }

        /// <summary>
        /// Creates empty nested objects because callBrowser and liveMonitor are get-only and can
        /// only be assigned in a constructor. Without this, CallBrowser and LiveMonitor would
        /// return null on a default-built instance.
        /// </summary>
        public GroupPermissions()
        {
            callBrowser = new Rel5.CallBrowserPermissions();
            liveMonitor = new Rel5.LiveMonitorPermissions();
        }
        /// <summary>
        /// Each bool flag in this class is a view over an int member. Reading treats any nonzero
        /// value as true, and writing stores exactly 1 or 0. For example, a stored 2 reads as true
        /// and becomes 1 after the property is set to true.
        /// </summary>
        public override bool CanConnectConfig
        {
            get
            {
                return canConnectConfig != 0;
            }
            set
            {
                canConnectConfig = (value ? 1 : 0);
            }
        }
        public override bool CanModifyConfig
        {
            get
            {
                return canModifyConfig != 0;
            }
            set
            {
                canModifyConfig = (value ? 1 : 0);
            }
        }
        public override bool CanChangePassword
        {
            get
            {
                return canChangePassword != 0;
            }
            set
            {
                canChangePassword = (value ? 1 : 0);
            }
        }
        public override bool CanEditPhoneBook
        {
            get
            {
                return canEditPhoneBook != 0;
            }
            set
            {
                canEditPhoneBook = (value ? 1 : 0);
            }
        }

        /// <summary>
        /// Return the stored Rel5 instances through their base types. The same object comes back on
        /// every read, so changes made through it persist in this GroupPermissions.
        /// </summary>
        public override ServiceAPI.CallBrowserPermissions CallBrowser => callBrowser;
        public override ServiceAPI.LiveMonitorPermissions LiveMonitor => liveMonitor;

        /// <summary>
        /// Int backing members that carry the serialized values under the "I/..." keys. They are
        /// private, so callers only see the bool properties above.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "I/canConnectConfig")]
        int canConnectConfig { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "I/canModifyConfig")]
        int canModifyConfig { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "I/canChangePassword")]
        int canChangePassword { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "I/canEditPhoneBook")]
        int canEditPhoneBook { get; set; }


        /// <summary>
        /// Get-only and assigned only by the two constructors, so neither is null on an instance
        /// built by either constructor.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "callBrowser")]
        CallBrowserPermissions callBrowser { get; }
        [System.Runtime.Serialization.DataMember(Name = "liveMonitor")]
        LiveMonitorPermissions liveMonitor { get;  }
    }

    /// <summary>
    /// Rel5 serializable form of the call-browser permissions, which amount to a list of
    /// per-database entries.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "callBrowserPermissions")]
    internal class CallBrowserPermissions : ServiceAPI.CallBrowserPermissions
    {
        /// <summary>
        /// Wraps every source entry, in order, in a new Rel5.DatabasePermissions, so the list and
        /// its entry objects are not shared with the source. The JToken values each entry copies
        /// are still shared. A null Databases on the source throws.
        /// </summary>
        public CallBrowserPermissions(ServiceAPI.CallBrowserPermissions permissions)
        {
            databases = new List<Rel5.DatabasePermissions>(permissions.Databases.ConvertAll<Rel5.DatabasePermissions>(item => new Rel5.DatabasePermissions(item)));
        }

        /// <summary>
        /// Starts with an empty list, so Databases never calls ConvertAll on null.
        /// </summary>
        public CallBrowserPermissions()
        {
            databases = new List<Rel5.DatabasePermissions>();
        }
        /// <summary>
        /// Every read builds a new List through ConvertAll. Adding or removing items on the
        /// returned list does not change this object. For example, after Databases.Add(x),
        /// Databases.Count is still the old count. Edits to the items themselves do persist,
        /// because the same DatabasePermissions instances are returned.
        /// </summary>
        public override List<ServiceAPI.DatabasePermissions> Databases => databases.ConvertAll<ServiceAPI.DatabasePermissions>(item => item);

        /// <summary>
        /// Get-only and set only by the constructors, so it is never null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "databases")]
        List<Rel5.DatabasePermissions> databases { get; }
    }

    /// <summary>
    /// One database's recording and view rights. The ten flags are stored as int members, alongside
    /// a name and two JSON fragments.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "databasePermissions")]
    internal class DatabasePermissions : ServiceAPI.DatabasePermissions
    {
        /// <summary>
        /// Copies the source field by field. The bool flags pass through the int-backed setters, so
        /// each is stored as 1 or 0. VisibleColumnsJson and DisplayFilterJson are copied by
        /// reference, so this instance and the source share the same JToken objects, and a change
        /// made inside one shows in the other. A null argument throws.
        /// </summary>
        public DatabasePermissions(ServiceAPI.DatabasePermissions permissions)
        {
            Name = permissions.Name;
            CanAccessRecordings = permissions.CanAccessRecordings;
            CanPlayRecordings = permissions.CanPlayRecordings;
            CanSaveRecordings = permissions.CanSaveRecordings;
            CanEmailRecordings = permissions.CanEmailRecordings;
            CanModifyRecordings = permissions.CanModifyRecordings;
            CanDeleteRecordings = permissions.CanDeleteRecordings;
            CanExportRecordingsList = permissions.CanExportRecordingsList;
            CanUseExternalAudioPlayer = permissions.CanUseExternalAudioPlayer;
            CanConfigureColumns = permissions.CanConfigureColumns;
            CanEditFilter = permissions.CanEditFilter;
            VisibleColumnsJson = permissions.VisibleColumnsJson;
            DisplayFilterJson = permissions.DisplayFilterJson;
        }

        /// <summary>
        /// Leaves every int flag at 0, so each Can... property reads false, and leaves Name and
        /// both JSON members null.
        /// </summary>
        public DatabasePermissions()
        {
        }
        /// <summary>
        /// Same int-backed pattern as in GroupPermissions, applying to each Can... property of this
        /// class: nonzero reads as true, and a set writes 1 or 0.
        /// </summary>
        public override bool CanAccessRecordings
        {
            get
            {
                return canAccessRecordings != 0;
            }
            set
            {
                canAccessRecordings = (value ? 1 : 0);
            }
        }

        public override bool CanPlayRecordings
        {
            get
            {
                return canPlayRecordings != 0;
            }
            set
            {
                canPlayRecordings = (value ? 1 : 0);
            }
        }

        public override bool CanSaveRecordings
        {
            get
            {
                return canSaveRecordings != 0;
            }
            set
            {
                canSaveRecordings = (value ? 1 : 0);
            }
        }

        public override bool CanEmailRecordings
        {
            get
            {
                return canEmailRecordings != 0;
            }
            set
            {
                canEmailRecordings = (value ? 1 : 0);
            }
        }

        public override bool CanModifyRecordings
        {
            get
            {
                return canModifyRecordings != 0;
            }
            set
            {
                canModifyRecordings = (value ? 1 : 0);
            }
        }

        public override bool CanDeleteRecordings
        {
            get
            {
                return canDeleteRecordings != 0;
            }
            set
            {
                canDeleteRecordings = (value ? 1 : 0);
            }
        }

        public override bool CanExportRecordingsList
        {
            get
            {
                return canExportRecordingsList != 0;
            }
            set
            {
                canExportRecordingsList = (value ? 1 : 0);
            }
        }

        public override bool CanUseExternalAudioPlayer
        {
            get
            {
                return canUseExternalAudioPlayer != 0;
            }
            set
            {
                canUseExternalAudioPlayer = (value ? 1 : 0);
            }
        }

        public override bool CanConfigureColumns
        {
            get
            {
                return canConfigureColumns != 0;
            }
            set
            {
                canConfigureColumns = (value ? 1 : 0);
            }
        }
        public override bool CanEditFilter
        {
            get
            {
                return canEditFilter != 0;
            }
            set
            {
                canEditFilter = (value ? 1 : 0);
            }
        }

        /// <summary>
        /// Serialized directly as a string under "name", with no conversion, unlike the flags.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "name")]
        public override string Name { get; set; }

        /// <summary>
        /// Int backing members for the ten flags. The setters above keep their values at 0 or 1
        /// unless a deserialized value put something else there.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "I/canAccessRecordings")]
        int canAccessRecordings { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "I/canPlayRecordings")]
        int canPlayRecordings { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "I/canSaveRecordings")]
        int canSaveRecordings { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "I/canEmailRecordings")]
        int canEmailRecordings { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "I/canModifyRecordings")]
        int canModifyRecordings { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "I/canDeleteRecordings")]
        int canDeleteRecordings { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "I/canExportRecordingsList")]
        int canExportRecordingsList { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "I/canUseExternalAudioPlayer")]
        int canUseExternalAudioPlayer { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "I/canConfigureColumns")]
        int canConfigureColumns { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "I/canEditFilter")]
        int canEditFilter { get; set; }
        /// <summary>
        /// Held as raw JToken, so whatever JSON shape arrives under "visibleColumns" or
        /// "displayFilter" passes through as is. Nothing in this class inspects it.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "visibleColumns")]
        public override JToken VisibleColumnsJson { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "displayFilter")]
        public override JToken DisplayFilterJson { get; set; }


    }

    /// <summary>
    /// Live-monitor rights: seven bool flags stored as ints, two enum settings stored as strings,
    /// and three free-text string members.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "liveMonitorPermissions")]
    internal class LiveMonitorPermissions : ServiceAPI.LiveMonitorPermissions
    {
        /// <summary>
        /// Copies all twelve members. The two enum properties go through setters that store the
        /// enum's ToString form in LocalPartyFilterSourceString and CallDirectionFilterString, so
        /// the copy holds names even if the source held something else. A null argument throws.
        /// </summary>
        public LiveMonitorPermissions(ServiceAPI.LiveMonitorPermissions permissions)
        {
            CanConnectLineState = permissions.CanConnectLineState;
            CanConnectAudio = permissions.CanConnectAudio;
            CanSaveAudio = permissions.CanSaveAudio;
            CanControlRecording = permissions.CanControlRecording;
            CanMuteRecording = permissions.CanMuteRecording;
            CanProvideCallMatchingInfo = permissions.CanProvideCallMatchingInfo;
            CanEditFilter = permissions.CanEditFilter;
            LocalPartyFilterSource = permissions.LocalPartyFilterSource;
            CallDirectionFilter = permissions.CallDirectionFilter;
            LocalPartyFilter = permissions.LocalPartyFilter;
            RemotePartyFilter = permissions.RemotePartyFilter;
            AdditionalInfoFieldName = permissions.AdditionalInfoFieldName;
        }

        /// <summary>
        /// Leaves every flag false and both enum strings null, so the getters return None and All.
        /// The text filters stay null.
        /// </summary>
        public LiveMonitorPermissions()
        {
        }
        /// <summary>
        /// Each flag here uses the same int view as the other classes: nonzero reads as true, and a
        /// set writes 1 or 0.
        /// </summary>
        public override bool CanConnectLineState
        {
            get
            {
                return canConnectLineState != 0;
            }
            set
            {
                canConnectLineState = (value ? 1 : 0);
            }
        }

        public override bool CanConnectAudio
        {
            get
            {
                return canConnectAudio != 0;
            }
            set
            {
                canConnectAudio = (value ? 1 : 0);
            }
        }

        public override bool CanSaveAudio
        {
            get
            {
                return canSaveAudio != 0;
            }
            set
            {
                canSaveAudio = (value ? 1 : 0);
            }
        }

        public override bool CanControlRecording
        {
            get
            {
                return canControlRecording != 0;
            }
            set
            {
                canControlRecording = (value ? 1 : 0);
            }
        }

        public override bool CanMuteRecording
        {
            get
            {
                return canMuteRecording != 0;
            }
            set
            {
                canMuteRecording = (value ? 1 : 0);
            }
        }

        public override bool CanProvideCallMatchingInfo
        {
            get
            {
                return canProvideCallMatchingInfo != 0;
            }
            set
            {
                canProvideCallMatchingInfo = (value ? 1 : 0);
            }
        }

        public override bool CanEditFilter
        {
            get
            {
                return canEditFilter != 0;
            }
            set
            {
                canEditFilter = (value ? 1 : 0);
            }
        }

        /// <summary>
        /// Parsed again from LocalPartyFilterSourceString on every read, with two different
        /// fallbacks. A null string yields None, while a string that Enum.Parse rejects yields
        /// CallingCalledParty. Enum.Parse is case-sensitive here, so "none" gives
        /// CallingCalledParty rather than None. A numeric string parses to that number even when no
        /// enum member has it.
        /// </summary>
        public override ServiceAPI.LiveMonitorPermissions.LocalPartyFilterSourceEnum LocalPartyFilterSource
        {
            get
            {
                if (LocalPartyFilterSourceString == null)
                    return LocalPartyFilterSourceEnum.None;
                try
                {
                    return (LocalPartyFilterSourceEnum)Enum.Parse(typeof(LocalPartyFilterSourceEnum), LocalPartyFilterSourceString);
                }
                catch
                {
                    return LocalPartyFilterSourceEnum.CallingCalledParty;
                }
            }
            // Stores the member name, for example None becomes "None", which the getter parses
            // back to the same value.
            set
            {
                LocalPartyFilterSourceString = value.ToString();
            }
        }

        /// <summary>
        /// Parsed again from CallDirectionFilterString on every read. Both a null string and one
        /// Enum.Parse rejects fall back to All, so a bad stored value reads as All instead of
        /// throwing.
        /// </summary>
        public override CallOrigination.Direction CallDirectionFilter
        {
            get
            {
                if (CallDirectionFilterString == null)
                    return CallOrigination.Direction.All;
                try
                {
                    return (CallOrigination.Direction)Enum.Parse(typeof(CallOrigination.Direction), CallDirectionFilterString);
                }
                catch
                {
                    return CallOrigination.Direction.All;
                }
            }
            // Stores the member name, which the getter parses back to the same value.
            set
            {
                CallDirectionFilterString = value.ToString();
            }
        }


        /// <summary>
        /// Int backing members for the seven flags, serialized under the "I/..." keys.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "I/canConnectLineState")]
        int canConnectLineState { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "I/canConnectAudio")]
        int canConnectAudio { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "I/canSaveAudio")]
        int canSaveAudio { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "I/canControlRecording")]
        int canControlRecording { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "I/canMuteRecording")]
        int canMuteRecording { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "I/canProvideCallMatchingInfo")]
        int canProvideCallMatchingInfo { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "I/canEditFilter")]
        int canEditFilter { get; set; }
        /// <summary>
        /// Serialized string form of LocalPartyFilterSource. Because it is public, setting it
        /// directly bypasses the enum, and an unknown name only surfaces as the CallingCalledParty
        /// fallback when read.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "localPartyFilterSource")]
        public string LocalPartyFilterSourceString{ get; set; }
        [System.Runtime.Serialization.DataMember(Name = "localPartyFilter")]
        public override string LocalPartyFilter { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "remotePartyFilter")]
        public override string RemotePartyFilter { get; set; }
        /// <summary>
        /// Serialized string form of CallDirectionFilter. It is public like the other, and an
        /// unknown name reads back as All.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "callDirectionFilter")]
        public string CallDirectionFilterString { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "additionalInfoFieldName")]
        public override string AdditionalInfoFieldName { get; set; }
    }

    /// <summary>
    /// Request with no parameters. The constructor passes "getVersion" to RpcRequest and leaves
    /// Data null.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "getVersionReq")]
    internal class GetVersionRequest : RpcRequest
    {
        public GetVersionRequest() : base("getVersion")
        {

        }
        [System.Runtime.Serialization.DataMember(Name = "data")]
        public EmptyDataContainer Data { get; set; }

    }

    [System.Runtime.Serialization.DataContract(Name = "getVersionResp")]
    internal class GetVersionResponse : RpcResponse
    {
        /// <summary>
        /// Leaves Data null. Data is filled only by the other constructor or by direct assignment.
        /// </summary>
        public GetVersionResponse()
        {

        }

        /// <summary>
        /// Builds a reply to the given request with ErrorEnum.NO_ERROR, handing the request to
        /// RpcResponse's constructor and placing the version string in a new payload.
        /// </summary>
        public GetVersionResponse(GetVersionRequest req, string version) : base(req, RpcMessage.ErrorEnum.NO_ERROR)
        {
            Data = new DataContainer() { Version = version };
        }

        [System.Runtime.Serialization.DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        /// <summary>
        /// Payload holding the single "version" value.
        /// </summary>
        [System.Runtime.Serialization.DataContract(Name = "data")]
        internal class DataContainer
        {
            [System.Runtime.Serialization.DataMember(Name = "version")]
            public string Version { get; set; }

        }
    }

    /// <summary>
    /// Request with no parameters, sent under "listUsers". Data is left null.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "listUsersReq")]
    internal class ListUsersRequest: RpcRequest
    {
        public ListUsersRequest() : base("listUsers")
        {

        }
        [System.Runtime.Serialization.DataMember(Name = "data")]
        public EmptyDataContainer Data { get; set; }
    }

    /// <summary>
    /// The reply's payload is a string array under "users". No constructor fills it, so it stays
    /// null until assigned or deserialized.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "listUsersResp")]
    internal class ListUsersResponse : RpcResponse
    {
        [System.Runtime.Serialization.DataMember(Name = "data")]
        public DataContainer Data { get; set; }
        [System.Runtime.Serialization.DataContract(Name = "data")]
        internal class DataContainer
        {
            [System.Runtime.Serialization.DataMember(Name = "users")]
            public string[] Users { get; set; }
        }

    }

    /// <summary>
    /// Carries the SQL text unchanged under data.sql. No checking or escaping happens here.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "runSqlReq")]
    internal class RunSqlRequest : RpcRequest
    {
        public RunSqlRequest(string sql) : base("runSql")
        {
            Data = new DataContainer() { Sql = sql };
        }

        [System.Runtime.Serialization.DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [System.Runtime.Serialization.DataContract(Name = "data")]
        internal class DataContainer
        {
            [System.Runtime.Serialization.DataMember(Name = "sql")]
            public string Sql { get; set; }
        }
    }
    /// <summary>
    /// Records is an array of dictionaries with string keys and object values, one dictionary per
    /// record. The runtime types of the values depend on how the payload is deserialized.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "runSqlResp")]
    internal class RunSqlResponse : RpcResponse
    {
        [System.Runtime.Serialization.DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [System.Runtime.Serialization.DataContract(Name = "data")]
        internal class DataContainer
        {
            [System.Runtime.Serialization.DataMember(Name = "records")]
            public Dictionary<string, object>[] Records { get; set; }

        }

    }

    /// <summary>
    /// Stores the category and data strings as given, under "category" and "data" inside the
    /// payload.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "writeUserDataReq")]
    internal class WriteUserDataRequest : RpcRequest
    {
        public WriteUserDataRequest(string category, string data) : base("writeUserData")
        {
            Data = new DataContainer() { Category = category, Data = data };
        }

        [System.Runtime.Serialization.DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [System.Runtime.Serialization.DataContract(Name = "data")]
        internal class DataContainer
        {
            [System.Runtime.Serialization.DataMember(Name = "category")]
            public string Category { get; set; }
            [System.Runtime.Serialization.DataMember(Name = "data")]
            public string Data { get; set; }
        }
    }

    /// <summary>
    /// The reply carries an EmptyDataContainer payload and nothing else.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "writeUserDataResp")]
    internal class WriteUserDataResponse : RpcResponse
    {
        [System.Runtime.Serialization.DataMember(Name = "data")]
        public EmptyDataContainer Data { get; set; }
    }

    /// <summary>
    /// Only the category is sent. The matching response carries both category and data.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "readUserDataReq")]
    internal class ReadUserDataRequest : RpcRequest
    {
        public ReadUserDataRequest(string category) : base("readUserData")
        {
            Data = new DataContainer() { Category = category };
        }
        [System.Runtime.Serialization.DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [System.Runtime.Serialization.DataContract(Name = "data")]
        internal class DataContainer
        {
            [System.Runtime.Serialization.DataMember(Name = "category")]
            public string Category { get; set; }
        }
    }

    /// <summary>
    /// Payload with both a category string and a data string.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "readUserDataResp")]
    internal class ReadUserDataResponse : RpcResponse
    {
        [System.Runtime.Serialization.DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [System.Runtime.Serialization.DataContract(Name = "data")]
        internal class DataContainer
        {
            [System.Runtime.Serialization.DataMember(Name = "category")]
            public string Category { get; set; }
            [System.Runtime.Serialization.DataMember(Name = "data")]
            public string Data { get; set; }
        }
    }

    /// <summary>
    /// Sends a type and a database name as given. Data is not public, so code outside this class
    /// sets these values only through the constructor.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "openDatabaseReq")]
    internal class OpenDatabaseRequest : RpcRequest
    {
        public OpenDatabaseRequest(string type, string database) : base("openDatabase")
        {
            Data = new DataContainer() { Type = type, Database = database };
        }

        [System.Runtime.Serialization.DataMember(Name = "data")]
        DataContainer Data { get; set; }

        [System.Runtime.Serialization.DataContract(Name = "data")]
        internal class DataContainer
        {
            [System.Runtime.Serialization.DataMember(Name = "type")]
            public string Type { get; set; }
            [System.Runtime.Serialization.DataMember(Name = "database")]
            public string Database { get; set; }
        }
    }

    /// <summary>
    /// The reply payload is an EmptyDataContainer, exposed as internal.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "openDatabaseResp")]
    internal class OpenDatabaseResponse : RpcResponse
    {
        [System.Runtime.Serialization.DataMember(Name = "data")]
        internal EmptyDataContainer Data { get; set; }
    }

    /// <summary>
    /// Request with no parameters, sent under "listDevices". Data is left null.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "listDevicesReq")]
    internal class ListDevicesRequest : RpcRequest
    {
        public ListDevicesRequest() : base("listDevices")
        {

        }
        [System.Runtime.Serialization.DataMember(Name = "data")]
        public EmptyDataContainer Data { get; set; }
    }

    /// <summary>
    /// Active and inactive devices come in two separate arrays. Each entry has a serial, a name, a
    /// port and a channel count.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "listDevicesResp")]
    internal class ListDevicesResponse : RpcResponse
    {
        [System.Runtime.Serialization.DataMember(Name = "data")]
        public DataContainer Data { get; set; }
        [System.Runtime.Serialization.DataContract(Name = "data")]
        internal class DataContainer
        {
            [System.Runtime.Serialization.DataMember(Name = "activeDevices")]
            public DeviceContainer[] ActiveDevices { get; set; }
            [System.Runtime.Serialization.DataMember(Name = "inactiveDevices")]
            public DeviceContainer[] InactiveDevices { get; set; }
            [System.Runtime.Serialization.DataContract(Name = "device")]
            internal class DeviceContainer
            {
                [System.Runtime.Serialization.DataMember(Name = "serial")]
                public string Serial { get; set; }
                [System.Runtime.Serialization.DataMember(Name = "name")]
                public string Name { get; set; }
                [System.Runtime.Serialization.DataMember(Name = "port")]
                public int Port { get; set; }
                [System.Runtime.Serialization.DataMember(Name = "channels")]
                public int Channels { get; set; }
            }
        }
    }

    /// <summary>
    /// Request with no parameters. The private Data member is never assigned here.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "listDatabasesReq")]
    internal class ListDatabasesRequest : RpcRequest
    {
        public ListDatabasesRequest() : base("listDatabases")
        {

        }

        [System.Runtime.Serialization.DataMember(Name = "data")]
        EmptyDataContainer Data { get; set; }

    }

    /// <summary>
    /// Each item has a name, a state as a plain string and a readOnly bool. The bool is serialized
    /// directly, not through an int as the permission flags are.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "listDatabasesResp")]
    internal class ListDatabasesResponse : RpcResponse
    {

        [System.Runtime.Serialization.DataMember(Name = "data")]
        public DataContainer Data { get; set; }
        [System.Runtime.Serialization.DataContract(Name = "data")]
        internal class DataContainer
        {
            [System.Runtime.Serialization.DataMember(Name = "items")]
            public ItemContainer[] Items { get; set; }
            [System.Runtime.Serialization.DataContract(Name = "item")]
            internal class ItemContainer
            {
                [System.Runtime.Serialization.DataMember(Name = "name")]
                public string Name { get; set; }
                [System.Runtime.Serialization.DataMember(Name = "state")]
                public string State { get; set; }
                [System.Runtime.Serialization.DataMember(Name = "readOnly")]
                public bool ReadOnly { get; set; }
            }
        }
    }

    /// <summary>
    /// The array of parameter names is stored by reference, not copied, so later changes to the
    /// caller's array change what is sent.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "readConfigurationReq")]
    internal class ReadConfigurationRequest : RpcRequest
    {
        public ReadConfigurationRequest(string[] parameters) : base("readConfiguration")
        {
            Data = new DataContainer() { Parameters = parameters };
        }

        [System.Runtime.Serialization.DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [System.Runtime.Serialization.DataContract(Name = "data")]
        internal class DataContainer
        {
            [System.Runtime.Serialization.DataMember(Name = "parameters")]
            public string[] Parameters { get; set; }
        }
    }

    /// <summary>
    /// The configData payload is an untyped object array. Data is private, so it is reached only
    /// through its DataMember attribute.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "readConfigurationResp")]
    internal class ReadConfigurationResponse : RpcResponse
    {
        [System.Runtime.Serialization.DataMember(Name = "data")]
        DataContainer Data { get; set; }

        [System.Runtime.Serialization.DataContract(Name = "data")]
        internal class DataContainer
        {
            [System.Runtime.Serialization.DataMember(Name = "configData")]
            public object[] ConfigData { get; set; }
        }
    }

    /// <summary>
    /// Parameters and configData travel as two separate arrays, both stored by reference. The
    /// constructor does not check that their lengths match.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "writeConfigurationReq")]
    internal class WriteConfigurationRequest : RpcRequest
    {
        public WriteConfigurationRequest(string[] parameters, object[] configData) : base("writeConfiguration")
        {
            Data = new DataContainer() { Parameters = parameters, ConfigData = configData };
        }

        [System.Runtime.Serialization.DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [System.Runtime.Serialization.DataContract(Name = "data")]
        internal class DataContainer
        {
            [System.Runtime.Serialization.DataMember(Name = "parameters")]
            public string[] Parameters { get; set; }
            [System.Runtime.Serialization.DataMember(Name = "configData")]
            public object[] ConfigData { get; set; }
        }
    }

    [System.Runtime.Serialization.DataContract(Name = "writeConfigurationResp")]
    internal class WriteConfigurationResponse : RpcResponse
    {
        [System.Runtime.Serialization.DataMember(Name = "data")]
        EmptyDataContainer Data { get; set; }

    }


    /// <summary>
    /// Builds the "enableRtpMedia" call from a bool flag, a ulong id and the inbound and outbound
    /// SDP strings.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "EnableRtpMediaReq")]
    internal class EnableRtpMediaRequest : RpcRequest
    {
        public EnableRtpMediaRequest(bool enable, ulong uid, string inboundSdp, string outboundSdp) : base("enableRtpMedia")
        {
            Data = new DataContainer() { Enable = enable, UID = uid, InboundSdp = inboundSdp, OutboundSdp = outboundSdp };
        }

        [System.Runtime.Serialization.DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [System.Runtime.Serialization.DataContract(Name = "data")]
        internal class DataContainer
        {
            /// <summary>
            /// Only EnableInt is a DataMember, so the flag goes out as 1 or 0 under "enable". The
            /// Enable property below is an unserialized bool view over it.
            /// </summary>
            [System.Runtime.Serialization.DataMember(Name = "enable")]
            public int EnableInt { get; set; }

            public bool Enable
            {
                get
                {
                    return EnableInt != 0;
                }
                set
                {
                    EnableInt = value ? 1 : 0;
                }
            }

            /// <summary>
            /// The id goes out under "matchUid", whereas ControlRecordingRequest sends its ulong
            /// under "uid".
            /// </summary>
            [System.Runtime.Serialization.DataMember(Name = "matchUid")]
            public ulong UID { get; set; }
            [System.Runtime.Serialization.DataMember(Name = "inboundSdp")]
            public string InboundSdp { get; set; }
            [System.Runtime.Serialization.DataMember(Name = "outboundSdp")]
            public string OutboundSdp { get; set; }
        }
    }
    [System.Runtime.Serialization.DataContract(Name = "enableRtpMediaResp")]
    internal class EnableRtpMediaResponse : RpcResponse
    {
        [System.Runtime.Serialization.DataMember(Name = "data")]
        public EmptyDataContainer Data { get; set; }

    }
    /// <summary>
    /// Sends a ulong id and a control string. The string is passed through as given, with no
    /// checking.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "controlRecordingReq")]
    internal class ControlRecordingRequest : RpcRequest
    {
        public ControlRecordingRequest(ulong uid, string control) : base("controlRecording")
        {
            Data = new DataContainer() { UID = uid, Control = control };
        }


        [System.Runtime.Serialization.DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [System.Runtime.Serialization.DataContract(Name = "data")]
        internal class DataContainer
        {
            [System.Runtime.Serialization.DataMember(Name = "uid")]
            public ulong UID { get; set; }
            [System.Runtime.Serialization.DataMember(Name = "control")]
            public string Control { get; set; }
        }
    }
    /// <summary>
    /// The reply payload holds a single "state" string.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "controlRecordingResp")]
    internal class ControlRecordingResponse : RpcResponse
    {

        [System.Runtime.Serialization.DataMember(Name = "data")]
        public DataContainer Data { get; set; }
        [System.Runtime.Serialization.DataContract(Name = "data")]
        internal class DataContainer
        {
            [System.Runtime.Serialization.DataMember(Name = "state")]
            public string State { get; set; }
        }
    }

}
