/*
 * Defines the Rel5 message contracts for an RPC service. Each operation pairs a request class with
 * a response class. The request passes its operation name to the RpcRequest base constructor and
 * wraps its arguments in a nested container serialized under "data". The response derives from
 * RpcResponse, and its "data" member holds either the reply fields or an EmptyDataContainer.
 * DataContract and DataMember names fix the wire keys, so renaming a C# property leaves the
 * message unchanged, but editing a Name string changes it. Some types adapt shared ServiceAPI
 * models: overrides attach wire names to inherited properties, and converting properties map
 * nullable booleans to integer flags. One event type carries database change notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

#region Rel5 RpcMessage definitions

namespace com.selraren.ServiceAPI.Rel5
{
	#region SetChildInfo

	[DataContract(Name = "setChildInfoReq")]
	internal class SetChildInfoRequest : RpcRequest
	{
		/// <summary>
		/// Wraps listenPort in a DataContainer, so the payload is data.port. No range check is
		/// made, so zero or a negative value is sent as given.
		/// </summary>
		public SetChildInfoRequest(int listenPort)
			: base("setChildInfo")
		{
			this.Data = new DataContainer { Port = listenPort };
		}

		[DataMember(Name = "data")]
		public DataContainer Data { get; set; }

		[DataContract(Name = "data")]
		internal class DataContainer
		{
			[DataMember(Name = "port")]
			public int Port { get; set; }
		}
	}

	/// <summary>
	/// Reply to setChildInfo. It adds only a data member to what RpcResponse declares.
	/// </summary>
	[DataContract(Name = "setChildInfoResp")]
	internal class SetChildInfoResponse : RpcResponse
	{
		[DataMember(Name = "data")]
		public EmptyDataContainer Data { get; set; }
	}

	#endregion


	#region GetUserExtensionInfo

	[DataContract(Name = "getUserExtensionInfoReq")]
	internal class GetUserExtensionInfoRequest : RpcRequest
	{
		/// <summary>
		/// Takes no arguments and leaves Data null unless a caller assigns it.
		/// </summary>
		public GetUserExtensionInfoRequest()
			: base("getUserExtensionInfo")
        {
		}

		[DataMember(Name = "data")]
		public EmptyDataContainer Data { get; set; }
	}

	/// <summary>
	/// Reply carrying the user-extension records. UserExtensionInfos is null when the payload omits
	/// the member and empty when the list is empty.
	/// </summary>
	[DataContract(Name = "getUserExtensionInfoResp")]
	internal class GetUserExtensionInfoResponse : RpcResponse
	{
		[DataMember(Name = "data")]
		public DataContainer Data { get; set; }

		[DataContract(Name = "data")]
		internal class DataContainer
        {
			[DataMember(Name = "userExtensionInfos")]
			public UserExtensionInfo[] UserExtensionInfos { get; set; }
		}
	}

	/// <summary>
	/// Rel5 view of the shared UserExtensionInfo model. It adds no state of its own. It only
	/// re-declares the seven properties as overrides so they carry Rel5 wire names, storing every
	/// value through the base implementation.
	/// </summary>
	[DataContract(Name = "userExtensionInfo")]
	internal class UserExtensionInfo : com.selraren.ServiceAPI.UserExtensionInfo
	{
		/// <summary>
		/// Copies the seven property values from a shared-model instance one at a time. A null
		/// argument throws NullReferenceException on the first read. UpdateUserExtensionInfoRequest
		/// uses this to turn caller objects into serializable ones.
		/// </summary>
		public UserExtensionInfo(com.selraren.ServiceAPI.UserExtensionInfo userExtensionInfo)
		{
			this.User = userExtensionInfo.User;
			this.FullUserName = userExtensionInfo.FullUserName;
			this.Extension = userExtensionInfo.Extension;
			this.ExtensionSource = userExtensionInfo.ExtensionSource;
			this.LoginFrom = userExtensionInfo.LoginFrom;
			this.LoginTo = userExtensionInfo.LoginTo;
			this.LoginTime = userExtensionInfo.LoginTime;
		}

		/// <summary>
		/// Parameterless form that leaves each property as the base class initializes it.
		/// </summary>
		public UserExtensionInfo()
        {
		}

		/// <summary>
		/// Each override only forwards to base, so a value set through either type lands in the
		/// same storage.
		/// </summary>
		[DataMember(Name = "user")]
		public override string User { get { return base.User; } set { base.User = value; } }

		[DataMember(Name = "fullUserName")]
		public override string FullUserName { get { return base.FullUserName; } set { base.FullUserName = value; } }

		[DataMember(Name = "extension")]
		public override string Extension { get { return base.Extension; } set { base.Extension = value; } }

		/// <summary>
		/// ExtensionSource is the only integer member here, so it goes on the wire as a number
		/// rather than a string.
		/// </summary>
		[DataMember(Name = "extensionSource")]
		public override int ExtensionSource { get { return base.ExtensionSource; } set { base.ExtensionSource = value; } }

		[DataMember(Name = "loginFrom")]
		public override string LoginFrom { get { return base.LoginFrom; } set { base.LoginFrom = value; } }

		[DataMember(Name = "loginTo")]
		public override string LoginTo { get { return base.LoginTo; } set { base.LoginTo = value; } }

		/// <summary>
		/// LoginTime is carried as a string, so no date parsing or formatting happens in this type.
		/// </summary>
		[DataMember(Name = "loginTime")]
		public override string LoginTime { get { return base.LoginTime; } set { base.LoginTime = value; } }
	}
    #endregion


    #region UpdateUserExtensionInfo

    [DataContract(Name = "updateUserExtensionInfoReq")]
	internal class UpdateUserExtensionInfoRequest : RpcRequest
	{
		/// <summary>
		/// Calls the parameterless base constructor and leaves Data null. The other constructor is
		/// the one that supplies the RPC name and the payload.
		/// </summary>
		public UpdateUserExtensionInfoRequest()
        {
		}

		public UpdateUserExtensionInfoRequest(IEnumerable<com.selraren.ServiceAPI.UserExtensionInfo> userExtensionInfos)
			: base("updateUserExtensionInfo")
		{
			// Wraps each input in the Rel5 UserExtensionInfo and materializes the result with
			// ToArray, so the payload holds the values as they were at construction. An empty
			// sequence yields an empty array, and a null sequence throws ArgumentNullException
			// from Select. Example: two shared records become a two-element array under
			// data.userExtensionInfos.
			this.Data = new DataContainer { UserExtensionInfos = userExtensionInfos.Select((i) => { return new UserExtensionInfo(i); }).ToArray() };
		}

		[DataMember(Name = "data")]
		public DataContainer Data { get; set; }

		/// <summary>
		/// Same wire shape as the container in GetUserExtensionInfoResponse, but a separate nested
		/// type.
		/// </summary>
		[DataContract(Name = "data")]
		internal class DataContainer
		{
			[DataMember(Name = "userExtensionInfos")]
			public UserExtensionInfo[] UserExtensionInfos { get; set; }
		}
	}

	[DataContract(Name = "updateUserExtensionInfoResp")]
	internal class UpdateUserExtensionInfoResponse : RpcResponse
	{
		public UpdateUserExtensionInfoResponse() { }

		/// <summary>
		/// Builds a reply tied to a given request and error code by handing both to the RpcResponse
		/// constructor. Data is left unset.
		/// </summary>
		public UpdateUserExtensionInfoResponse(UpdateUserExtensionInfoRequest req, ErrorEnum error)
			: base(req, error) { }

		/// <summary>
		/// Private, so only the serializer reaches it. Callers read nothing from this reply beyond
		/// the RpcResponse members.
		/// </summary>
		[DataMember(Name = "data")]
		private EmptyDataContainer Data { get; set; }
	}

    #endregion


    #region GeneratePrivateSslKeyRequest

    [DataContract(Name = "generatePrivateSslKeyReq")]
    internal class GeneratePrivateSslKeyRequest : RpcRequest
    {
        /// <summary>
        /// Forwards every argument unchanged to DataContainer. None is validated, so null strings
        /// or lists are sent as given.
        /// </summary>
        public GeneratePrivateSslKeyRequest(
            string commonName,
            string eMailAddress,
            string country,
            string province,
            string locality,
            string organization,
            string organizationalUnit,
            List<string> dnsNames,
            List<string> ipAddresses)
            : base("generatePrivateSslKey")
        {
            Data = new DataContainer(
                commonName,
                eMailAddress,
                country,
                province,
                locality,
                organization,
                organizationalUnit,
                dnsNames,
                ipAddresses);
        }

        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        /// <summary>
        /// Nests the certificate subject fields one level deeper, so keys read
        /// data.attributes.commonName, data.attributes.country and so on.
        /// </summary>
        [DataContract(Name = "data")]
        internal class DataContainer
        {
            public DataContainer(
                string commonName,
                string eMailAddress,
                string country,
                string province,
                string locality,
                string organization,
                string organizationalUnit,
                List<string> dnsNames,
                List<string> ipAddresses)
            {
                // The two lists are assigned as references rather than copied. Changes the caller
                // makes to them before serialization therefore appear in the message.
                Attributes = new AttributesContainer
                {
                    CommonName = commonName,
                    EMailAddress = eMailAddress,
                    Country = country,
                    Province = province,
                    Locality = locality,
                    Organization = organization,
                    OrganizationalUnit = organizationalUnit,
                    DNSNames = dnsNames,
                    IPAddresses = ipAddresses,
                };
            }

            [DataMember(Name = "attributes")]
            public AttributesContainer Attributes { get; set; }

            [DataContract(Name = "attributes")]
            internal class AttributesContainer
            {
                [DataMember(Name = "commonName")]
                public string CommonName { get; set; }

                [DataMember(Name = "eMailAddress")]
                public string EMailAddress { get; set; }

                [DataMember(Name = "country")]
                public string Country { get; set; }

                [DataMember(Name = "province")]
                public string Province { get; set; }

                [DataMember(Name = "locality")]
                public string Locality { get; set; }

                [DataMember(Name = "organization")]
                public string Organization { get; set; }

                [DataMember(Name = "organizationalUnit")]
                public string OrganizationalUnit { get; set; }

                /// <summary>
                /// The wire key is "dnsNames" although the property is DNSNames. The DataMember
                /// Name, not the property name, decides the key; "ipAddresses" works the same way.
                /// </summary>
                [DataMember(Name = "dnsNames")]
                public List<string> DNSNames { get; set; }

                [DataMember(Name = "ipAddresses")]
                public List<string> IPAddresses { get; set; }
            }
        }
    }

    [DataContract(Name = "generatePrivateSslKeyResp")]
    internal class GeneratePrivateSslKeyResponse : RpcResponse
    {
        [DataMember(Name = "data")]
        private EmptyDataContainer Data { get; set; }
    }
    #endregion

    #region GetSslCertificateSigningRequest

    [DataContract(Name = "getSslCertificateSigningRequestReq")]
    internal class GetSslCertificateSigningRequestRequest : RpcRequest
    {
        /// <summary>
        /// Takes no arguments. Data is private and never assigned here.
        /// </summary>
        public GetSslCertificateSigningRequestRequest()
            : base("getSslCertificateSigningRequest")
        {
        }

        [DataMember(Name = "data")]
        private EmptyDataContainer Data { get; set; }
    }

	[DataContract(Name = "getSslCertificateSigningRequestResp")]
	internal class GetSslCertificateSigningRequestResponse : RpcResponse
	{
		[DataMember(Name = "data")]
		public DataContainer Data { get; set; }

		[DataContract(Name = "data")]
		internal class DataContainer
        {
			/// <summary>
			/// The signing request comes back as a plain string. Nothing here decodes or parses it.
			/// </summary>
			[DataMember(Name = "csr")]
			public string Csr { get; set; }
		}
	}

	#endregion


	#region SetSslCertificate

	[DataContract(Name = "setSslCertificateReq")]
	internal class SetSslCertificateRequest : RpcRequest
	{
		/// <summary>
		/// key defaults to null so a certificate can be sent alone. crt is not checked.
		/// </summary>
		public SetSslCertificateRequest(string crt, string key = null)
			: base("setSslCertificate")
		{
			this.Data = new DataContainer { Crt = crt, Key = key };
		}

		/// <summary>
		/// Private, so after construction the payload cannot be read or changed through this class.
		/// </summary>
		[DataMember(Name = "data")]
		private DataContainer Data { get; set; }

		[DataContract(Name = "data")]
		internal class DataContainer
        {
			[DataMember(Name = "crt")]
			public String Crt { get; set; }

			[DataMember(Name = "key")]
			public String Key { get; set; }
		}
	}

    [DataContract(Name = "setSslCertificateResp")]
    internal class SetSslCertificateResponse : RpcResponse
    {
        [DataMember(Name = "data")]
        private EmptyDataContainer Data { get; set; }
    }

    #endregion


    #region RegisterPublicRsaSystemKey

    [DataContract(Name = "registerPublicRsaSystemKeyReq")]
	internal class RegisterPublicRsaSystemKeyRequest : RpcRequest
	{
		public RegisterPublicRsaSystemKeyRequest(
			string remoteHost,
			int remotePort,
			string remoteAdmin,
			string remoteAdminPassword,
			string user)
			: base("registerPublicRsaSystemKey")
		{
			// Copies all five arguments into the payload unchanged, including the remote
			// administrator password as a plain string field.
			this.Data = new DataContainer { RemoteHost = remoteHost, RemotePort = remotePort, RemoteAdmin = remoteAdmin, RemoteAdminPassword = remoteAdminPassword, User = user };
		}

		[DataMember(Name = "data")]
		public DataContainer Data { get; set; }

		[DataContract(Name = "data")]
		internal class DataContainer
		{
			[DataMember(Name = "remoteHost")]
			public string RemoteHost { get; set; }

			/// <summary>
			/// RemotePort is an int and is not range-checked.
			/// </summary>
			[DataMember(Name = "remotePort")]
			public int RemotePort { get; set; }

			[DataMember(Name = "remoteAdmin")]
			public string RemoteAdmin { get; set; }

			[DataMember(Name = "remoteAdminPassword")]
			public string RemoteAdminPassword { get; set; }

			[DataMember(Name = "user")]
			public string User { get; set; }
		}
	}

	[DataContract(Name = "registerPublicRsaSystemKeyResp")]
	internal class RegisterPublicRsaSystemKeyResponse : RpcResponse
	{
		[DataMember(Name = "data")]
		public EmptyDataContainer Data { get; set; }
	}

	#endregion


	#region AddPublicRsaUserKey

	[DataContract(Name = "addPublicRsaUserKeyReq")]
	internal class AddPublicRsaUserKeyRequest : RpcRequest
	{
		public AddPublicRsaUserKeyRequest(string user, string host, string publicRsaKey)
			: base("addPublicRsaUserKey")
		{
			// Stores user, host and key text exactly as passed. The key string is not parsed or
			// validated here.
			this.Data = new DataContainer { User = user, Host = host, PublicRsaKey = publicRsaKey };
		}

		[DataMember(Name = "data")]
		public DataContainer Data { get; set; }

		[DataContract(Name = "data")]
		internal class DataContainer
		{
			[DataMember(Name = "user")]
			public string User { get; set; }
			[DataMember(Name = "host")]
			public string Host { get; set; }
			[DataMember(Name = "publicRsaKey")]
			public string PublicRsaKey { get; set; }
		}
	}

	[DataContract(Name = "addPublicRsaUserKeyResp")]
	internal class AddPublicRsaUserKeyResponse : RpcResponse
	{
		[DataMember(Name = "data")]
		public EmptyDataContainer Data { get; set; }
	}

	#endregion

	#region RegisterGroup

	[DataContract(Name = "addGroupReq")]
	internal class AddGroupRequest : RpcRequest
	{
		public AddGroupRequest(
			string groupName,
			ServiceAPI.GroupPermissions permissions)
			: base("addGroup")
		{
			// Assigning Permissions runs the converting setter in GroupDataContainer rather than
			// storing the argument directly.
			this.Data = new GroupDataContainer { Group = groupName, Permissions = permissions };
		}

		[DataMember(Name = "data")]
		public GroupDataContainer Data { get; set; }
	}

	[DataContract(Name = "addGroupResp")]
	internal class AddGroupResponse : RpcResponse
	{
		[DataMember(Name = "data")]
		private EmptyDataContainer Data { get; set; }
	}

	/// <summary>
	/// Same payload shape as AddGroupRequest. Only the RPC name passed to the base constructor
	/// differs.
	/// </summary>
	[DataContract(Name = "updateGroupReq")]
	internal class UpdateGroupRequest : RpcRequest
	{
		public UpdateGroupRequest(
			string groupName,
			ServiceAPI.GroupPermissions permissions)
			: base("updateGroup")
		{
			this.Data = new GroupDataContainer { Group = groupName, Permissions = permissions };
		}

		[DataMember(Name = "data")]
		public GroupDataContainer Data { get; set; }
	}

	[DataContract(Name = "updateGroupResp")]
	internal class UpdateGroupResponse : RpcResponse
	{
		[DataMember(Name = "data")]
		private EmptyDataContainer Data { get; set; }
	}

	/// <summary>
	/// Shared payload of AddGroupRequest and UpdateGroupRequest. It exposes permissions as the
	/// shared ServiceAPI type while serializing the Rel5 GroupPermissions held in the private Info
	/// member.
	/// </summary>
	[DataContract(Name = "data")]
	internal class GroupDataContainer
	{
		[DataMember(Name = "group")]
		public string Group { get; set; }

		/// <summary>
		/// Private serialized backing store for Permissions. Only the serializer and the
		/// Permissions property reach it.
		/// </summary>
		[DataMember(Name = "info")]
		private GroupPermissions Info { get; set; }

		public ServiceAPI.GroupPermissions Permissions
		{
			get
			{
				// Returns the Rel5 object built by the setter, not the instance that was
				// originally assigned.
				return this.Info;
			}
			set
			{
				// Builds a new Rel5 GroupPermissions from the assigned value, so the serialized
				// member always has the Rel5 type. Null clears Info without calling the
				// constructor.
				this.Info = (value != null) ? new GroupPermissions(value) : null;
			}
		}
	}

    #endregion


    #region ChangePassword

    [DataContract(Name = "changePasswordReq")]
    internal class ChangePasswordRequest : RpcRequest
    {
        public ChangePasswordRequest(string oldPassword, string newPassword)
            : base("changePassword")
        {
            this.Data = new ChangePasswordRequest.DataContainer { OldPassword = oldPassword, NewPassword = newPassword };
        }

        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [DataContract(Name = "data")]
        internal class DataContainer
        {
            /// <summary>
            /// The wire keys "oldpassword" and "newpassword" are all lower case, unlike most keys
            /// in this namespace.
            /// </summary>
            [DataMember(Name = "oldpassword")]
            public string OldPassword { get; set; }

            [DataMember(Name = "newpassword")]
            public string NewPassword { get; set; }
        }
    }

    [DataContract(Name = "changePasswordResp")]
    internal class ChangePasswordResponse : RpcResponse
    {
        [DataMember(Name = "data")]
        private EmptyDataContainer Data { get; set; }
    }

    #endregion

    #region DeleteConfigurationPaths

    [DataContract(Name = "deleteConfigurationPathsReq")]
    internal class DeleteConfigurationPathsRequest : RpcRequest
    {
        public DeleteConfigurationPathsRequest(string[] parameters)
            : base("deleteConfigurationPaths")
        {
            // Stores the array reference as given. An empty array or null is sent unchanged, and
            // later edits to the array by the caller show up in the message.
            this.Data = new DeleteConfigurationPathsRequest.DataContainer { Parameters = parameters };
        }

        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [DataContract(Name = "data")]
        internal class DataContainer
        {
            [DataMember(Name = "parameters")]
            public string[] Parameters { get; set; }
        }
    }

    [DataContract(Name = "deleteConfigurationPathsResp")]
    internal class DeleteConfigurationPathsResponse : RpcResponse
    {
        [DataMember(Name = "data")]
        private EmptyDataContainer Data { get; set; }
    }
    #endregion

    #region EnableDatabaseChangeEvents

    [DataContract(Name = "enableDatabaseChangeEventsReq")]
    internal class EnableDatabaseChangeEventsRequest : RpcRequest
    {
        public EnableDatabaseChangeEventsRequest(bool enable)
            : base("enableDatabaseChangeEvents")
        {
            // The flag is sent as a JSON-style boolean, not as the integer flags
            // UserInfoDataContainer uses.
            this.Data = new DataContainer { Enable = enable };
        }

        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [DataContract(Name = "data")]
        internal class DataContainer
        {
            [DataMember(Name = "enable")]
            public bool Enable { get; set; }
        }
    }

    [DataContract(Name = "enableDatabaseChangeEventsResp")]
    internal class EnableDatabaseChangeEventsResponse : RpcResponse
    {
        [DataMember(Name = "data")]
        private EmptyDataContainer Data { get; set; }
    }
    #endregion

    #region EventDatabaseChanged

    /// <summary>
    /// An event rather than a request or response. It derives from RpcEvent and carries a
    /// DatabaseChangedDataContainer under data.
    /// </summary>
    [DataContract(Name = "eventDatabaseChanged")]
    internal class EventDatabaseChanged : RpcEvent
    {
        [DataMember(Name = "data")]
        public DatabaseChangedDataContainer Data { get; set; }
    }

    /// <summary>
    /// Three separate ulong arrays for the inserted, updated and deleted entries. Any of them is
    /// null when the payload omits it.
    /// </summary>
    [DataContract(Name = "data")]
    internal class DatabaseChangedDataContainer
    {
        [DataMember(Name = "inserted")]
        public ulong[] Inserted { get; set; }

        [DataMember(Name = "updated")]
        public ulong[] Updated { get; set; }

        [DataMember(Name = "deleted")]
        public ulong[] Deleted { get; set; }
    }
    #endregion

    #region ExportFile
    [DataContract(Name = "exportFileReq")]
    internal class ExportFileRequest : RpcRequest
    {
        public ExportFileRequest(ulong uid)
            : base("exportFile")
        {
            // Uid is a 64-bit unsigned value, the same element type the database-changed event
            // reports.
            this.Data = new DataContainer { Uid = uid };
        }

        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [DataContract(Name = "data")]
        internal class DataContainer
        {
            [DataMember(Name = "uid")]
            public ulong Uid { get; set; }
        }
    }

    [DataContract(Name = "exportFileResp")]
    internal class ExportFileResponse : RpcResponse
    {
        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [DataContract(Name = "data")]
        internal class DataContainer
        {
            /// <summary>
            /// Size is read as a 32-bit int, while the request identifies the file with a ulong.
            /// </summary>
            [DataMember(Name = "size")]
            public int Size { get; set; }

            [DataMember(Name = "name")]
            public string Name { get; set; }
        }
    }

    #endregion

    #region GetSchemaVersion

    [DataContract(Name = "getSchemaVersionReq")]
    internal class GetSchemaVersionRequest : RpcRequest
    {
        public GetSchemaVersionRequest()
            : base("getSchemaVersion")
        {
        }

        [DataMember(Name = "data")]
        public EmptyDataContainer Data { get; set; }
    }

    [DataContract(Name = "getSchemaVersionResp")]
    internal class GetSchemaVersionResponse : RpcResponse
    {
        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [DataContract(Name = "data")]
        internal class DataContainer
        {
            /// <summary>
            /// The schema version is a plain int. Nothing here compares it against an expected
            /// value.
            /// </summary>
            [DataMember(Name = "version")]
            public int Version { get; set; }
        }
    }

    #endregion

    #region GetAuxDatabaseParameters

    [DataContract(Name = "getAuxDatabaseParametersReq")]
    internal class GetAuxDatabaseParametersRequest : RpcRequest
    {
        public GetAuxDatabaseParametersRequest()
            : base("getAuxDatabaseParameters")
        {
        }

        [DataMember(Name = "data")]
        public EmptyDataContainer Data { get; set; }
    }

    [DataContract(Name = "getAuxDatabaseParametersResp")]
    internal class GetAuxDatabaseParametersResponse : RpcResponse
    {
        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [DataContract(Name = "data")]
        internal class DataContainer
        {
            /// <summary>
            /// Parameters arrive as an array of key/value pairs rather than a dictionary, so their
            /// order and any repeated keys pass through as received.
            /// </summary>
            [DataMember(Name = "parameters")]
            public ParameterContainer[] Parameters { get; set; }

            [DataContract(Name = "parameter")]
            internal class ParameterContainer
            {
                [DataMember(Name = "key")]
                public string Key { get; set; }

                [DataMember(Name = "value")]
                public string Value { get; set; }
            }
        }
    }

    #endregion


    #region GetGroup

    [DataContract(Name = "getGroupReq")]
    internal class GetGroupRequest : RpcRequest
    {
        public GetGroupRequest(string groupName)
            : base("getGroup")
        {
            this.Data = new DataContainer { Group = groupName };
        }

        /// <summary>
        /// Private, so the group name can be set only through the constructor.
        /// </summary>
        [DataMember(Name = "data")]
        private DataContainer Data { get; set; }

        [DataContract(Name = "data")]
        internal class DataContainer
        {
            [DataMember(Name = "group")]
            public string Group { get; set; }
        }
    }

    [DataContract(Name = "getGroupResp")]
    internal class GetGroupResponse : RpcResponse
    {
        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [DataContract(Name = "data")]
        internal class DataContainer
        {
            /// <summary>
            /// This is the same Rel5 GroupPermissions type that GroupDataContainer serializes, so
            /// replies and add/update requests share one permission format.
            /// </summary>
            [DataMember(Name = "info")]
            public GroupPermissions Info { get; set; }
        }
    }
    #endregion


    #region GetUser

    [DataContract(Name = "getUserReq")]
    internal class GetUserRequest : RpcRequest
    {
        public GetUserRequest(string userName)
            : base("getUser")
        {
            this.Data = new DataContainer { User = userName };
        }

        /// <summary>
        /// Private, so the user name can be set only through the constructor.
        /// </summary>
        [DataMember(Name = "data")]
        private DataContainer Data { get; set; }

        /// <summary>
        /// Reuses UserInfo as a base and overrides User only to attach the "user" wire name.
        /// </summary>
        [DataContract(Name = "data")]
        internal class DataContainer : UserInfo
        {
            [DataMember(Name = "user")]
            public override string User { get; set; }
        }
    }

    [DataContract(Name = "getUserResp")]
    internal class GetUserResponse : RpcResponse
    {
        [DataMember(Name = "data")]
        public DataContainer Data { get; set; }

        [DataContract(Name = "data")]
        internal class DataContainer
        {
            [DataMember(Name = "info")]
            public UserInfoDataContainer Info { get; set; }
        }
    }

    /// <summary>
    /// Adapts the shared UserSettings model to the wire. Plain strings map directly, while two
    /// members convert between nullable booleans and integer flags.
    /// </summary>
    [DataContract(Name = "info")]
    internal class UserInfoDataContainer : UserSettings
    {
        /// <summary>
        /// Hyphenated keys such as "display-name" and "e-mail" differ from the camelCase keys of
        /// the other messages.
        /// </summary>
        [DataMember(Name = "display-name")]
        public override string DisplayName { get; set; }

        /// <summary>
        /// Private serialized flag behind ChangePassword. It is null when the payload omits it.
        /// </summary>
        [DataMember(Name = "change-password")]
        private int? changePassword { get; set; }
        /// <summary>
        /// Reading maps null to null, 0 to false and any other value to true. Writing maps true to
        /// 1, false to 0 and null to null. Example: a payload value of 2 reads as true and is
        /// written back as 1.
        /// </summary>
        public override bool? ChangePassword { get { return (this.changePassword != null) ? (this.changePassword != 0) : (bool?)null; } set { this.changePassword = (value != null) ? (value == true ? (int?)1 : (int?)0) : (int?)null; } }

        /// <summary>
        /// Private serialized flag behind Enabled. It stores the disabled state, the inverse of the
        /// public property.
        /// </summary>
        [DataMember(Name = "user-disabled")]
        private int? Disabled { get; set; }
        /// <summary>
        /// Inverts the flag on read: user-disabled 0 reads as Enabled true, and any non-zero value,
        /// such as 1 or 5, reads as false. Setting Enabled true writes 0, false writes 1, and null
        /// writes null.
        /// </summary>
        public override bool? Enabled { get { return (this.Disabled != null) ? (this.Disabled == 0) : (bool?)null; } set { this.Disabled = (value != null) ? (value == true ? (int?)0 : (int?)1) : (int?)null; } }

        /// <summary>
        /// The wire key is "groupname", with no separator.
        /// </summary>
        [DataMember(Name = "groupname")]
        public override string Group { get; set; }

        [DataMember(Name = "phone")]
        public override string Phone { get; set; }

        [DataMember(Name = "e-mail")]
        public override string EMail { get; set; }
    }

    #endregion
}

#endregion
