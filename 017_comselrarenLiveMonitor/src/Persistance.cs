/*
 * Persists Live Monitor user settings, choosing per value between a local JSON file, a JSON file
 * kept with the user on the connected host, and a fallback read from the older XML settings file.
 * Host-dependent values live in a HostSpecificSettingsModel: InitHostSpecificSettings builds one
 * from the host's group permissions and stores it on the host, ApplyHostSpecificSettings makes the
 * stored one active and raises Changed, and InvalidateHostSpecificSettings puts the empty set back
 * on the host. Models are loaded lazily on first property access and written back when a setter or
 * a PropertyChanged event changes them. Host-independent values sit in localSettings and are read
 * from and written to local files.
 */
using com.selraren.Data;
using com.selraren.ServiceAPI;
using System;
using System.ComponentModel;
using System.IO;
using System.Xml;

namespace com.selraren.LiveMonitor
{
	class Persistance : PersistenceBase
	{
		/// <summary>
		/// Raised at the end of every ApplyHostSpecificSettings call; hostValid is true only when
		/// the now-active settings carry a host.
		/// </summary>
		public delegate void HostSpecificSettingsChanged(object sender, bool hostValid);
		public event HostSpecificSettingsChanged Changed;

		public Persistance() : base("LiveMonitor", "lm")
		{
			localSettings = new LocalSettingsModel();
			// Settings with no host: while they are active, ValidHost is false.
			emptySettings = new HostSpecificSettingsModel(null);

			// If not connected to Rel4 servers we're running in permissive mode
			rel4Settings = new HostSpecificSettingsModel(null)
			{
				Permissions = new PermissionsModel()
				{
					CanClientSideRecording = true,
					CanServerSideRecordingControl = true,
					CanMuteRecording = true,
					CanPlayback = true,
					CanEditDatabaseFields = true,
					CanConfigureHosts = true,
					CanConfigureFilter = true,
					CanConfigurePreferences = true,
				},
			};
			// The setter turns null into emptySettings, so from here on the active settings are
			// never null, which ValidHost and the other properties depend on.
			ActiveHostSpecificSettings = null;
		}

		#region Events

		void OnChanged(bool hostValid)
		{
			Changed?.Invoke(this, hostValid);
		}

		#endregion

		#region Migration

		static string Rel4ConfigurationFileName
		{
			get
			{
				// Resolves to settings.xml inside an InteractiveClient folder under the per-user
				// company data folder.
				return Path.Combine(Path.Combine(PathConstants.UserCompanyApplicationDataFolder, "InteractiveClient"), "settings.xml");
			}
		}

		/// <summary>
		/// Reads the older XML settings into a fresh model, taking only elements present under the
		/// root; any failure, such as a missing file, malformed XML or an origination name
		/// Enum.Parse does not know, discards partial values and returns a default model, so the
		/// result is never null.
		/// </summary>
		static Rel4UserSettingsModel LoadRel4UserSettings()
		{
			var result = new Rel4UserSettingsModel()
			{
				DisplayFilter = new DisplayFilterModel(),
				AutomaticPlayback = new AutomaticPlaybackModel(),
				ClientSideRecording = new ClientSideRecordingModel(),
			};
			try
			{
				var document = new XmlDocument();
				// With no resolver, loading fetches no external DTDs or entities.
				document.XmlResolver = null;
				document.Load(Rel4ConfigurationFileName);
				if (document.DocumentElement["localPartyFilter"] != null)
				{
					result.DisplayFilter.LocalParty.String = document.DocumentElement["localPartyFilter"].InnerText;
				}
				if (document.DocumentElement["remotePartyFilter"] != null)
				{
					result.DisplayFilter.RemoteParty.String = document.DocumentElement["remotePartyFilter"].InnerText;
				}
				if (document.DocumentElement["callOriginationFilter"] != null)
				{
					result.DisplayFilter.Origination = (CallOrigination.Direction)Enum.Parse(typeof(CallOrigination.Direction), document.DocumentElement["callOriginationFilter"].InnerText);
				}
				if (document.DocumentElement["automaticPlay"] != null)
				{
					// Only the exact text "true" enables it; "True" or "1" read as false.
					result.AutomaticPlayback.Enabled = document.DocumentElement["automaticPlay"].InnerText == "true";
				}
				if (document.DocumentElement["clientSideRecording"] != null)
				{
					result.ClientSideRecording.Enabled = document.DocumentElement["clientSideRecording"].InnerText == "true";
				}
				// This ORs into the CallingOrCalledParty default rather than assigning, so None
				// leaves the default as it is.
				result.LocalPartyFilterSources |=
					document.DocumentElement["useCallingOrCalledPartyAsLocalFilter"] != null
						?
						document.DocumentElement["useCallingOrCalledPartyAsLocalFilter"].InnerText == "true"
						?
						LiveMonitorPermissions.LocalPartyFilterSourceEnum.CallingCalledParty
						:
						LiveMonitorPermissions.LocalPartyFilterSourceEnum.None
						:
						LiveMonitorPermissions.LocalPartyFilterSourceEnum.None;
			}
			catch
			{
				result = new Rel4UserSettingsModel()
				{
					DisplayFilter = new DisplayFilterModel(),
					AutomaticPlayback = new AutomaticPlaybackModel(),
					ClientSideRecording = new ClientSideRecordingModel(),
				};
			}
			return result;
		}

		#endregion

		#region Host dependent settings

		public bool ValidHost
		{
			get
			{
				return ActiveHostSpecificSettings.Host != null;
			}
		}

		public PermissionsModel Permissions
		{
			get { return ActiveHostSpecificSettings.Permissions; }
		}

		#region DisplayFilter

		public DisplayFilterModel DisplayFilter
		{
			get
			{
				if (ActiveHostSpecificSettings.DisplayFilter == null)
				{
					ActiveHostSpecificSettings.DisplayFilter = ReadDisplayFilterModel(ActiveHostSpecificSettings.Host);
				}
				return ActiveHostSpecificSettings.DisplayFilter;
			}
		}

		/// <summary>
		/// The returned model is subscribed so every later property change writes it back through
		/// WriteDisplayFilterModel.
		/// </summary>
		DisplayFilterModel ReadDisplayFilterModel(Host host)
		{
			// The server file takes priority; the older settings file is used only when it yields
			// nothing.
			// Without a host the filter is kept in a local file, as the client-side recording is.
			var result = host == null ? ReadLocalJsonUserConfig<DisplayFilterModel>("displayfilter.json") : ReadServerSideJsonUserConfig<DisplayFilterModel>(host.CommonService, "displayfilter.json");
			if (result == null)
			{
				var rel4 = LoadRel4UserSettings();
				if (rel4 != null)
				{
					result = rel4.DisplayFilter;
					// The older file keeps the local-party filter source beside the filter rather
					// than inside it, so it is copied across here.
					result.LocalPartyFilterSources = rel4.LocalPartyFilterSources;
				}
			}
			result.PropertyChanged += DisplayFilterModel_PropertyChanged;
			return result;
		}

		/// <summary>
		/// The write goes to the host that is active when the change fires, which is not
		/// necessarily the host the model was read for; a sender that is not a DisplayFilterModel
		/// becomes null and the writer ignores it.
		/// </summary>
		void DisplayFilterModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			WriteDisplayFilterModel(ActiveHostSpecificSettings.Host, sender as DisplayFilterModel);
		}

		void WriteDisplayFilterModel(Host host, DisplayFilterModel model)
		{
			if (model != null)
			{
				if (host == null)
				{
					WriteLocalJsonUserConfig("displayfilter.json", model);
				}
				else
				{
					WriteServerSideJsonUserConfig(host.CommonService, "displayfilter.json", model);
				}
			}
		}

		#endregion

		#region ClientSideRecording

		/// <summary>
		/// Loads lazily on first get or set from the host's file, the local file without a host, or
		/// the older XML file.
		/// </summary>
		public bool ClientSideRecording
		{
			get
			{
				if (ActiveHostSpecificSettings.ClientSideRecording == null)
				{
					ActiveHostSpecificSettings.ClientSideRecording = ReadClientSideRecordingModel(ActiveHostSpecificSettings.Host);
				}
				return ActiveHostSpecificSettings.ClientSideRecording.Enabled;
			}
			set
			{
				if (ActiveHostSpecificSettings.ClientSideRecording == null)
				{
					ActiveHostSpecificSettings.ClientSideRecording = ReadClientSideRecordingModel(ActiveHostSpecificSettings.Host);
				}
				// A model created here because nothing could be read stays in memory only; a
				// loaded model is written back only when the value really changes.
				if (ActiveHostSpecificSettings.ClientSideRecording == null)
				{
					ActiveHostSpecificSettings.ClientSideRecording = new ClientSideRecordingModel() { Enabled = value };
				}
				else if (ActiveHostSpecificSettings.ClientSideRecording.Enabled != value)
				{
					ActiveHostSpecificSettings.ClientSideRecording.Enabled = value;
					WriteClientSideRecordingModel(ActiveHostSpecificSettings.Host, ActiveHostSpecificSettings.ClientSideRecording);
				}
			}
		}

		ClientSideRecordingModel ReadClientSideRecordingModel(Host host)
		{
			ClientSideRecordingModel result;
			if (host == null)
			{
				result = ReadLocalJsonUserConfig<ClientSideRecordingModel>("clientsiderecording.json");
			}
			else
			{
				result = ReadServerSideJsonUserConfig<ClientSideRecordingModel>(host.CommonService, "clientsiderecording.json");
			}
			if (result == null)
			{
				var rel4 = LoadRel4UserSettings();
				if (rel4 != null)
				{
					result = rel4.ClientSideRecording;
				}
			}
			return result;
		}

		void WriteClientSideRecordingModel(Host host, ClientSideRecordingModel model)
		{
			if (model != null)
			{
				if (host == null)
				{
					WriteLocalJsonUserConfig("clientsiderecording.json", model);
				}
				else
				{
					WriteServerSideJsonUserConfig(host.CommonService, "clientsiderecording.json", model);
				}
			}
		}

		#endregion

		#region Detail8Field

		/// <summary>
		/// Needs a non-null host; the caller in InitHostSpecificSettings falls back to the group's
		/// field name when this yields null.
		/// </summary>
		Detail8FieldSettingsModel ReadDetail8FieldSettingsModel(Host host)
		{
			return ReadServerSideJsonUserConfig<Detail8FieldSettingsModel>(host.CommonService, "detail8field.json");
		}

		/// <summary>
		/// Keeps the detail 8 field of the active host's permissions, as the preferences set it,
		/// with the user on that host.
		/// </summary>
		public void SaveDetail8Field()
		{
			if (ValidHost)
			{
				WriteServerSideJsonUserConfig(ActiveHostSpecificSettings.Host.CommonService, "detail8field.json", Permissions.Detail8Field);
			}
		}

		#endregion

		#endregion

		#region Host independent settings

		/// <summary>
		/// Reads only local files and the older XML file; the getter reports false when neither
		/// yields a model.
		/// </summary>
		public bool AutomaticPlayback
		{
			get
			{
				if (localSettings.AutomaticPlayback == null)
				{
					localSettings.AutomaticPlayback = ReadAutomaticPlaybackModel();
				}
				if (localSettings.AutomaticPlayback == null)
				{
					return false;
				}
				return localSettings.AutomaticPlayback.Enabled;
			}
			set
			{
				if (localSettings.AutomaticPlayback == null)
				{
					localSettings.AutomaticPlayback = ReadAutomaticPlaybackModel();
				}
				// Unlike ClientSideRecording, a model created because nothing could be read is
				// written at once, as is any later change of value.
				if (localSettings.AutomaticPlayback == null)
				{
					localSettings.AutomaticPlayback = new AutomaticPlaybackModel() { Enabled = value };
					WriteAutomaticPlaybackModel(localSettings.AutomaticPlayback);
				}
				else if (localSettings.AutomaticPlayback.Enabled != value)
				{
					localSettings.AutomaticPlayback.Enabled = value;
					WriteAutomaticPlaybackModel(localSettings.AutomaticPlayback);
				}
			}
		}

		AutomaticPlaybackModel ReadAutomaticPlaybackModel()
		{
			var result = ReadLocalJsonUserConfig<AutomaticPlaybackModel>("automaticplayback.json");
			if (result == null)
			{
				var rel4 = LoadRel4UserSettings();
				if (rel4 != null)
				{
					result = rel4.AutomaticPlayback;
				}
			}
			return result;
		}

		void WriteAutomaticPlaybackModel(AutomaticPlaybackModel model)
		{
			if (model != null)
			{
				WriteLocalJsonUserConfig("automaticplayback.json", model);
			}
		}

		/// <summary>
		/// The restriction of the user interface, or null while it is not restricted.
		/// </summary>
		public RestrictedUserInterfaceModel RestrictedUserInterface
		{
			get
			{
				// A missing file yields a new model that is cached, so the file is read at most
				// once.
				if (localSettings.RestrictedUserInterface == null)
				{
					localSettings.RestrictedUserInterface = ReadLocalJsonUserConfig<RestrictedUserInterfaceModel>("restricteduserinterface.json") ?? new RestrictedUserInterfaceModel();
				}
				// The restriction counts as absent whenever the cached model has no Permissions.
				return localSettings.RestrictedUserInterface.Permissions != null ? localSettings.RestrictedUserInterface : null;
			}
			set
			{
				// Null is replaced by a new model before writing, so clearing the restriction also
				// overwrites the stored file.
				localSettings.RestrictedUserInterface = value ?? new RestrictedUserInterfaceModel();
				WriteLocalJsonUserConfig("restricteduserinterface.json", localSettings.RestrictedUserInterface);
			}
		}

		#endregion

		#region Filters and permissions

		/// <summary>
		/// Expects a non-null host. With user info, permissions come from the group permissions,
		/// Detail8Field from the user's saved value if any, and recording and display filter are
		/// loaded eagerly; without it the host gets the shared permissive rel4Settings, whose null
		/// Host keeps ValidHost false. The result is only stored on the host, so
		/// ApplyHostSpecificSettings must follow to make it active.
		/// </summary>
		public void InitHostSpecificSettings(Host host)
		{
			HostSpecificSettingsModel settings;
			if (host.UserInfo != null)
			{
				var permissions = host.UserInfo.GroupPermissions;
				settings = new HostSpecificSettingsModel(host)
				{
					Permissions = new PermissionsModel()
					{
						CanClientSideRecording = permissions.LiveMonitor.CanSaveAudio,
						CanConfigureFilter = permissions.LiveMonitor.CanEditFilter,
						CanMuteRecording = permissions.LiveMonitor.CanMuteRecording,
						CanPlayback = permissions.LiveMonitor.CanConnectAudio,
						CanServerSideRecordingControl = permissions.LiveMonitor.CanControlRecording,
						CanEditDatabaseFields = permissions.LiveMonitor.CanProvideCallMatchingInfo,
						DisplayFilter = new DisplayFilterModel()
						{
							Origination = permissions.LiveMonitor.CallDirectionFilter,
						},
						// The user's own name from the preferences, else the group's.
						Detail8Field = ReadDetail8FieldSettingsModel(host) ?? new Detail8FieldSettingsModel()
						{
							Name = permissions.LiveMonitor.AdditionalInfoFieldName,
						},
						LocalPartyFilterSources = permissions.LiveMonitor.LocalPartyFilterSource,
					},
				};
				// The group's party filters are expanded against the user's info before they
				// become the permission filter.
				settings.Permissions.DisplayFilter.RemoteParty.String = (string)MacroProcessor.ResolveMacros(host.UserInfo.GroupPermissions.LiveMonitor.RemotePartyFilter, host.UserInfo);
				settings.Permissions.DisplayFilter.LocalParty.String = (string)MacroProcessor.ResolveMacros(host.UserInfo.GroupPermissions.LiveMonitor.LocalPartyFilter, host.UserInfo);
				settings.ClientSideRecording = ReadClientSideRecordingModel(host);
				settings.DisplayFilter = ReadDisplayFilterModel(host);
			}
			else
			{
				settings = rel4Settings;
			}
			host.Expando.HostSpecificSettings = settings;
		}

		/// <summary>
		/// Only the host's stored settings change; the active settings stay as they are until the
		/// next ApplyHostSpecificSettings.
		/// </summary>
		public void InvalidateHostSpecificSettings(Host host)
		{
			if (host != null)
			{
				host.Expando.HostSpecificSettings = emptySettings;
			}
		}

		public void ApplyHostSpecificSettings(Host host)
		{
			if (host != null)
			{
				try
				{
					// "as" yields null for anything that is not a HostSpecificSettingsModel, and
					// the setter then falls back to emptySettings; the catch maps any exception
					// from the lookup to emptySettings too.
					ActiveHostSpecificSettings = host.Expando.HostSpecificSettings as HostSpecificSettingsModel;
				}
				catch
				{
					ActiveHostSpecificSettings = null;
				}
			}
			else
			{
				ActiveHostSpecificSettings = null;
			}
			// Raised on every call, even when the active settings did not change.
			OnChanged(ValidHost);
		}

		#endregion

		#region Variables

		/// <summary>
		/// Permissive settings shared by every host that has no user info.
		/// </summary>
		HostSpecificSettingsModel rel4Settings;
		/// <summary>
		/// Active whenever no host-specific settings apply; also placed on hosts by
		/// InvalidateHostSpecificSettings.
		/// </summary>
		HostSpecificSettingsModel emptySettings;
		HostSpecificSettingsModel activeHostSpecificSettings;
		LocalSettingsModel localSettings;

		#endregion

		#region Properties

		HostSpecificSettingsModel ActiveHostSpecificSettings
		{
			get
			{
				return activeHostSpecificSettings;
			}
			set
			{
				// Passing the current object again, or null while emptySettings is already active,
				// leaves the field unchanged; any other value is stored, with null becoming
				// emptySettings.
				if ((value != null && value != activeHostSpecificSettings) || (value == null && activeHostSpecificSettings != emptySettings))
				{
					activeHostSpecificSettings = value ?? emptySettings;
				}
			}
		}

		#endregion
	}
}
