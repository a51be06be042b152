/*
 * Drives the main configuration window for a remote recording service. After a login dialog yields
 * a registry connection, it checks the server's parameter schema version, builds the settings
 * sheets that version supports, loads their values into the form and polls device states once per
 * second. Every read and write goes through the shared reg connection; recordingServiceControl and
 * remoteFileAccess are optional capabilities cast from it, and a missing one disables the matching
 * group boxes. Device list entries are a serial plus a port suffix, while service calls use the
 * bare serial before the first dash. Every communication failure leads to logoutWithFailure, which
 * closes child forms and reopens the login after a short timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Text;
using System.IO;
using System.Windows.Forms;
using com.selraren.Licensing;

namespace com.selraren
{
	public partial class ConfigForm : BaseForm, ILocalizableComponent
	{
		/// <summary>
		/// This is both the list entry and the top-level registry key of the collector module; it
		/// has no ports, is never removed or restarted here and always shows as running.
		/// </summary>
		private const string CollectorName = "collector";
		/// <summary>
		/// showLogin accepts only schema versions from 0 to 26 and asks for a new login when the
		/// server reports anything outside that range.
		/// </summary>
		private const int minServerParamsSchemaVersion = 0;
		private const int maxServerParamsSchemaVersion = 26;

		/// <summary>
		/// Each value is a bit position in the integer returned by GetDeviceArgs, and a feature is
		/// on when bit 1 &lt;&lt; value is set, e.g. DontStart is bit value 1, DumpFile 2, RawFile
		/// 4 and SipDumpFile 16.
		/// </summary>
		private enum RuntimeFeature
		{
			DontStart = 0,
			DumpFile = 1,
			RawFile = 2,
			DontStartUntilConfigChange = 3,
			SipDumpFile = 4
		};
		private enum DeviceListAction
		{
			Add = 0,
			Remove = 1
		};

		/// <summary>
		/// The values double as indexes into imageListDeviceStates, which the constructor fills in
		/// this same order, so (int)status picks the matching icon.
		/// </summary>
		private enum DeviceStatus
		{
			Stopped = 0,
			Starting = 1,
			Running = 2,
			Disabled = 3
		};
		/// <summary>
		/// Start builds the login form from the command-line arguments; the other two use the
		/// second LoginForm constructor and pass true only for ShowCommunicationFailure.
		/// </summary>
		private enum LoginPurpose
		{
			Start = 0,
			Logout = 1,
			ShowCommunicationFailure = 2
		};
		/// <summary>
		/// logoutWithFailure uses this delegate to re-post itself to the UI thread.
		/// </summary>
		private delegate void CommunicationFailureDelegate();

		/// <summary>
		/// Holds the open per-device editor forms, at most one per device name; every access locks
		/// the list itself.
		/// </summary>
		private List<ConfigDeviceForm> configDeviceForms = new List<ConfigDeviceForm>();

		private HelpBrowser helpBrowser;

		/// <summary>
		/// These hold the active connection and the capabilities cast from it with as; a capability
		/// is null when the connection object does not implement it.
		/// </summary>
		private IRegistry reg;
		private IRecordingServiceControl recordingServiceControl;
		private IRemoteFileAccess remoteFileAccess;
		private Release rel;

		/// <summary>
		/// These are the settings sheets for the current connection.
		/// replaceCurrentRegistryConnection creates only those the server supports and leaves the
		/// others null, and at most one of qs and sm exists at a time.
		/// </summary>
		private QuotaSettingsForm qs;
		private StorageManagerForm sm;
		private MailSettingsForm ms;
		private ComPortSettingsForm cps;
		private TapiSettingsForm ts;

		/// <summary>
		/// showLogin sets this from the server's SchemaVersion key, and its value decides which
		/// keys are read and written throughout the form.
		/// </summary>
		private int serverParamsSchemaVersion;

		private Timer deviceStateUpdateTimer;

		private Timer restartTimer;

		/// <summary>
		/// Holds the latest result of GetOperatingDevices from the state timer (schema 8 and
		/// later); it is null when polling has stopped.
		/// </summary>
		private string[] operatingDevices;

		/// <summary>
		/// These command-line arguments are used only for the LoginPurpose.Start dialog.
		/// </summary>
		private string[] loginArgs;

		private L.AutoUpdater localizationUpdater;

		public ConfigForm(string[] args)
		{
			loginArgs = args;
			helpBrowser = new HelpBrowser(L.sOf("Service Configuration – Help"), Icon, Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "ct", L.sOf("en"));
			InitializeComponent();

			Icon = DefaultResources.app_configuration;

			// The images are added in DeviceStatus order (Stopped, Starting, Running, Disabled),
			// so enum values map directly to state image indexes.
			imageListDeviceStates.Images.Add(DefaultResources.device_stopped_16x16);
			imageListDeviceStates.Images.Add(DefaultResources.device_starting_16x16);
			imageListDeviceStates.Images.Add(DefaultResources.device_running_16x16);
			imageListDeviceStates.Images.Add(DefaultResources.device_disabled_16x16);

			// Both groups stay hidden until replaceCurrentRegistryConnection finds the ComPorts
			// and TapiOutboundDialPrefix keys on the server.
			groupBoxComPort.Visible = false;
			groupBoxTapi.Visible = false;
			
			tableLayoutPanelDialog.PerformLayout();
			
			// These buttons are never added to the form's controls; they serve only as
			// AcceptButton and CancelButton, whose handlers either save the port and close, or
			// just close.
			var fakeOkButton = new Button();
			fakeOkButton.Text = "fake OK";
			fakeOkButton.Click += fakeOkButton_Click;
			AcceptButton = fakeOkButton;
			
			var fakeCancelButton = new Button();
			fakeCancelButton.Text = "fake Cancel";
			fakeCancelButton.Click += fakeCancelButton_Click;
			CancelButton = fakeCancelButton;

			localizationUpdater = new L.AutoUpdater(this);
		}

		/// <summary>
		/// Loops on the login dialog until a connection passes the schema check and
		/// replaceCurrentRegistryConnection returns true, or until the user cancels; only the first
		/// case returns true. Each rejected attempt switches the purpose to
		/// ShowCommunicationFailure, so the next dialog is built with the failure flag. For
		/// example, a server reporting schema 27 shows the "newer" message and reopens the login.
		/// </summary>
		private bool showLogin(LoginPurpose purpose)
		{
			var success = false;
			while (true)
			{
				using (var lf = purpose == LoginPurpose.Start ? new LoginForm(loginArgs, helpBrowser) : new LoginForm(purpose == LoginPurpose.ShowCommunicationFailure, helpBrowser))
				{
					if (lf.ShowDialog(this) == DialogResult.OK)
					{
						serverParamsSchemaVersion = getParamsSchemaVersion(lf.Registry);
						if (serverParamsSchemaVersion < minServerParamsSchemaVersion)
						{
							MessageSheet.Show(this, L.sOf("The recording software on the server is too old to work with this client. Please update the software on the server."), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							purpose = LoginPurpose.ShowCommunicationFailure;
							// continue leaves the using block, so this dialog is disposed before
							// the next one opens.
							continue;
						}
						if (serverParamsSchemaVersion > maxServerParamsSchemaVersion)
						{
							MessageSheet.Show(this, L.sOf("The recording software on the server is newer than this client. Please update this client software."), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							purpose = LoginPurpose.ShowCommunicationFailure;
							continue;
						}
						// The result reflects LicenseManagement.Init; by now the connection swap
						// has already taken place either way.
						success = replaceCurrentRegistryConnection(lf.Registry);
						if (!success)
						{
							MessageSheet.Show(this, L.sOf("There was a communication error with the recording software on the server."), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							purpose = LoginPurpose.ShowCommunicationFailure;
							continue;

						}
					}
					else
					{
						// user has cancelled login or logout
						break;
					}
				}
				// This is reached only after an accepted login, which ends the loop.
				break; // user managed to get connection to server
			}
			return success;
		}
		/// <summary>
		/// Installs newReg as the active connection and reconfigures the form for it. Schema
		/// thresholds choose the license RPC (22 and up, otherwise legacy), the quota sheet (below
		/// 11) or the storage manager, the mail sheet (2 and up), the New split button (8 and up),
		/// Licenses (22 and up) and Logging (25 and up). Returns the result of
		/// LicenseManagement.Init.
		/// </summary>
		private bool replaceCurrentRegistryConnection(IRegistry newReg)
		{
			bool licenseManagementInitSucccessfull = false;
			// using captures the old reg before it is reassigned, so the previous connection is
			// disposed when the block ends while the new one stays open; a null old reg is
			// skipped.
			using (reg)
			{
				reg = newReg;
				remoteFileAccess = newReg as IRemoteFileAccess;
				recordingServiceControl = newReg as IRecordingServiceControl;
				if (serverParamsSchemaVersion >= 22)
				{
					licenseManagementInitSucccessfull = LicenseManagement.Init(new RecsLicenseRpc(reg.Host, reg.Port, 5));
				}
				else
				{
					licenseManagementInitSucccessfull = LicenseManagement.Init(new LegacyRecsLicenseRpc(reg.Host, reg.Port, serverParamsSchemaVersion));
				}
				// The old sheets were built on the previous connection, so they are disposed
				// before new ones are created.
				disposeAllSheetForms();
				rel = getServiceRelease(reg);
				if (remoteFileAccess == null)
				{
					groupBoxDir.Enabled = false;
				}
				else
				{
					groupBoxDir.Enabled = true;
					
					if (serverParamsSchemaVersion < 11)
					{
						qs = new QuotaSettingsForm(this, helpBrowser, reg, remoteFileAccess, rel, serverParamsSchemaVersion, false, false);
					}
					else
					{
						sm = new StorageManagerForm(helpBrowser, reg, remoteFileAccess, null, null, rel, serverParamsSchemaVersion, false);
					}
				}
				if (remoteFileAccess == null || recordingServiceControl == null)
				{
					groupBoxDevices.Enabled = false;
					groupBoxMail.Enabled = false;
				}
				else
				{
					groupBoxDevices.Enabled = true;
					groupBoxMail.Enabled = true;
					
					if (serverParamsSchemaVersion < 2)
					{
						groupBoxMail.Visible = false;
						textBoxMailSettings.Visible = false;
						buttonMailSettings.Visible = false;
					}
					else
					{
						ms = new MailSettingsForm(this, helpBrowser, reg, rel, serverParamsSchemaVersion);
					}
				}

				splitButtonCreate.Visible = (serverParamsSchemaVersion >= 8);

				// try to get COM-Port settings, if request fails then hide COM-Port configuration
				try
				{
					// This read is a probe: if it throws for any reason, the group stays hidden
					// and cps stays null.
					reg.GetString("ComPorts");
					groupBoxComPort.Visible = true;
					cps = new ComPortSettingsForm(this, helpBrowser, reg);
				}
				catch
				{
					groupBoxComPort.Visible = false;
				}

				// try to get TAPI settings, if request fails then hide TAPI configuration
				try
				{
					// The TAPI group is probed the same way, so ts is null when the key cannot be
					// read.
					reg.GetString("TapiOutboundDialPrefix");
					groupBoxTapi.Visible = true;
					ts = new TapiSettingsForm(this, helpBrowser, reg, recordingServiceControl, serverParamsSchemaVersion, rel);
				}
				catch
				{
					groupBoxTapi.Visible = false;
				}

				if (serverParamsSchemaVersion >= 22)
				{
					toolStripButtonLicenses.Enabled = true;
				}
				else
				{
					toolStripButtonLicenses.Enabled = false;
				}


				if (serverParamsSchemaVersion >= 25)
				{
					toolStripButtonLogging.Enabled = true;
				}
				else
				{
					toolStripButtonLogging.Enabled = false;
				}

				// The form is resized after the group visibility changes, because it auto-sizes to
				// its content.
				Size = PreferredSize;

				// This fills the freshly created sheets and the device list from the new
				// connection.
				readFromRegistry();
			}
			// It runs after the using block so that the title is built from the new reg.
			LocalizeComponent();

			return licenseManagementInitSucccessfull;
		}


		/// <summary>
		/// Disposes each existing sheet and nulls its field; a second call does nothing for fields
		/// that are already null.
		/// </summary>
		private void disposeAllSheetForms()
		{
			if (qs != null)
			{
				qs.Dispose();
				qs = null;
			}
			if (sm != null)
			{
				sm.Dispose();
				sm = null;
			}
			if (ms != null)
			{
				ms.Dispose();
				ms = null;
			}
			if (cps != null)
			{
				cps.Dispose();
				cps = null;
			}
			if (ts != null)
			{
				ts.Dispose();
				ts = null;
			}
		}


		/// <summary>
		/// Saves the port, then closes the form.
		/// </summary>
		private void fakeOkButton_Click(object sender, EventArgs e)
		{
			toolStripButtonSave_Click(sender, e);
			this.toolStripButtonCancel_Click(sender, e);
		}

		private void fakeCancelButton_Click(object sender, EventArgs e)
		{
			this.toolStripButtonCancel_Click(sender, e);
		}

		/// <summary>
		/// Rewrites every visible string, and also runs at the end of each connection swap. The
		/// split button's drop-down is cleared before the entries are re-added, so repeated calls
		/// do not duplicate them. The title gets a connection suffix, e.g. location "Lab" with
		/// version "5.1" gives "… (Lab, 5.1)", or "(5.1)" when the location is empty.
		/// </summary>
		public void LocalizeComponent()
		{
			groupBoxDir.Text = L.sOf("Storage Location");
			groupBoxMail.Text = L.sOf("Mail settings");
			groupBoxComPort.Text = L.sOf("COM Port Settings");
			groupBoxTapi.Text = L.sOf("TAPI call matching");
			groupBoxDevices.Text = L.sOf("List of Devices");
			groupBoxNetwork.Text = L.sOf("Network Parameters");
			labelTcpPort.Text = L.sOf("TCP Port Number");
			splitButtonCreate.Text = L.sOf("New");
			splitButtonCreate.ClearDropDownItems();
			splitButtonCreate.AddDropDownItemAndHandle(L.sOf("SIP device"), splitButtonCreate_CreateSIPDevice);
			splitButtonCreate.AddDropDownItemAndHandle(L.sOf("Demo device"), splitButtonCreate_CreateDemoDevice);
			buttonEdit.Text = L.sOf("Edit");
			buttonStartStop.Text = L.sOf("stop device","Stop");
			buttonRemove.Text = L.sOf("Remove");

			toolStripMenuItemEdit.Text = L.sOf("Edit");
			toolStripMenuItemStartStop.Text = L.sOf("stop device", "Stop");
			toolStripMenuItemRemove.Text = L.sOf("Remove");

			
			Text = L.sOf("Recording Service Configuration");
			if (reg != null)
			{
				Text += " (";
				string loc = reg.Location;
				if (!string.IsNullOrEmpty(loc))
				{
					Text += reg.Location + ", ";
				}
				Text += reg.Version + ")";
			}
			toolStripButtonHelp.ToolTipText = L.sOf("Information");
			toolStripButtonHelp.Text = L.sOf("Info");
			toolStripButtonLanguage.ToolTipText = L.sOf("Select Language");
			toolStripButtonLanguage.Text = L.sOf("Language");
			toolStripButtonLogout.ToolTipText = L.sOf("tooltip","Logout");
			toolStripButtonLogout.Text = L.sOf("Logout");
			toolStripButtonPassword.ToolTipText = L.sOf("Define Configuration Password");
			toolStripButtonPassword.Text = L.sOf("Password");
			toolStripButtonLicenses.ToolTipText = L.sOf("Manage Licenses");
			toolStripButtonLicenses.Text = L.sOf("Licenses");
			toolStripButtonLogging.Text = L.sOf("Logging");
			toolStripButtonLogging.ToolTipText = L.sOf("Logging Configuration");
			toolStripButtonReload.ToolTipText = L.sOf("Read Configuration");
			toolStripButtonReload.Text = L.sOf("Reload");
			
			helpBrowser.LanguageCode = L.sOf("en");

			// Summary boxes are refreshed only for sheets that exist for this server.
			if (ms != null)
			{
				textBoxMailSettings.Text = ms.Summary;
			}

			if (qs != null)
			{
				textBoxDir.Text = qs.Summary;
			}

			if (sm != null)
			{
				textBoxDir.Text = sm.Summary;
			}

			if (cps != null)
			{
				textBoxComPortSettings.Text = cps.Summary;
			}

			if (ts != null)
			{
				textBoxTapiSettings.Text = ts.Summary;
			}
		}

		/// <summary>
		/// Maps the major part of the server's Version key: "3.x" gives Bell, "4.x" gives
		/// Xylophone, and anything else, including a read failure, gives Marconi. For example,
		/// "4.2.1" splits to "4".
		/// </summary>
		private Release getServiceRelease(IRegistry reg)
		{
			Release release = Release.Marconi;
			try
			{
				string version = reg.GetString("Version").Split('.')[0];
				switch (version)
				{
					case "3":
						release = Release.Bell;
						break;
					case "4":	// Xylophone
						release = Release.Xylophone;
						break;
				}
			}
			catch
			{
			}
			return release;
		}

		/// <summary>
		/// Reads SchemaVersion as a long; a negative value, a value above 0x80000000 or any read
		/// failure becomes 0.
		/// </summary>
		private int getParamsSchemaVersion(IRegistry reg)
		{
			long schemaVersion;
			try
			{
				schemaVersion = reg.GetInt("SchemaVersion");

				if (schemaVersion < 0 || schemaVersion > 0x80000000L)
					schemaVersion = 0;
			}
			catch
			{
				schemaVersion = 0;
			}
			return (int)schemaVersion;
		}
		/// <summary>
		/// Writes the spinner value to the Port key, both on every value change and from the accept
		/// handler. Missing rights show a message, and a communication failure starts the relogin
		/// path.
		/// </summary>
		private void writeNetworkSettingsToRegistry()
		{
			try
			{
				// The spinner has no decimal places and is bounded to 1024–65535, so its text
				// always parses as an int.
				int val = int.Parse(numericUpDownPort.Value.ToString());
				reg.SetInt("Port", val);
			}
			catch (UnauthorizedAccessException)
			{
				MessageSheet.Show(this, L.sOf("Could not write to Registry.\nYou need Administrator rights for that.\n"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (com.selraren.CommunicationFailureException)
			{
				logoutWithFailure();
			}
		}

		/// <summary>
		/// Asks whether to restart all devices now; the question is skipped when the server offers
		/// no service control.
		/// </summary>
		private void queryGlobalRestart()
		{
			if(recordingServiceControl != null)
			{
				DialogResult ret = MessageSheet.Show(this, L.sOf("Updated settings were saved and will only be applied after a restart of the device. Perform restart now?\n"), MessageBoxButtons.YesNo);
				if(ret == DialogResult.Yes)
				{
					try
					{
						recordingServiceControl.GlobalRestart();
					}
					catch (com.selraren.CommunicationFailureException)
					{
						logoutWithFailure();
					}
				}
			}
		}
		/// <summary>
		/// Saves the storage settings. The quota sheet writes the Directory, retention-days and
		/// quota keys, while the storage manager writes only DirIdx; afterwards a global restart is
		/// offered.
		/// </summary>
		private void writeQuotaSettingsToRegistry()
		{
			try
			{
				if (qs != null)
				{
					reg.SetString("Directory", qs.StoragePath.NormalizedPath);
					reg.SetInt("notOlderThanInDays", qs.Days);

					// For Bell, StorageMode 1 means quota mode, written as AutoArchive 0 plus the
					// quota. Any other mode is written as AutoArchive with Quota 0, e.g. mode 2
					// gives AutoArchive=2 and Quota=0.
					if (rel == Release.Bell)
					{
						if (qs.StorageMode == 1)
						{
							reg.SetInt("AutoArchive", 0);
							reg.SetInt("Quota", qs.Quota);
						}
						else
						{
							reg.SetInt("AutoArchive", qs.StorageMode);
							reg.SetInt("Quota", 0);
						}
					}
					else
					{
						reg.SetInt("Quota", qs.Quota);
					}
				}
				else if (sm != null)
				{
					reg.SetInt("DirIdx", sm.Idx);
				}
				queryGlobalRestart();
			}
			catch (UnauthorizedAccessException)
			{
				MessageSheet.Show(this, L.sOf("Could not write to Registry.\nYou need Administrator rights for that.\n"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (com.selraren.CommunicationFailureException)
			{
				logoutWithFailure();
			}
		}

		/// <summary>
		/// SMTP keys are written only for Xylophone servers with schema 2 or later. Below schema 12
		/// the sender and admin addresses are stored as strings, and from 12 as index keys; the
		/// admin address and minimum interval exist from schema 3. For example, schema 10 writes
		/// smtpFrom and smtpAdminAddress, while schema 12 writes smtpFromIdx and
		/// smtpAdminAddressIdx.
		/// </summary>
		private void writeMailSettingsToRegistry()
		{
			try
			{
				if (rel == Release.Xylophone && serverParamsSchemaVersion >= 2)
				{
					reg.SetString("smtpHost", ms.SmtpHost);
					reg.SetInt("smtpPort", ms.SmtpPort);
					reg.SetString("smtpUser", ms.SmtpUser);
					reg.SetString("smtpPass", ms.SmtpPass);
					reg.SetInt("smtpTls", ms.SmtpTls);
					if (serverParamsSchemaVersion < 12)
					{
						reg.SetString("smtpFrom", ms.SmtpFrom);
					}
					else
					{
						reg.SetInt("smtpFromIdx", ms.SmtpFromIdx);
					}
					reg.SetText("smtpSubject", ms.SmtpSubject);
					reg.SetText("smtpMsg", ms.SmtpMsg);
					if (serverParamsSchemaVersion >= 3)
					{
						if (serverParamsSchemaVersion < 12)
						{
							reg.SetString("smtpAdminAddress", ms.SmtpAdminAddress);
						}
						else
						{
							reg.SetInt("smtpAdminAddressIdx", ms.SmtpAdminAddressIdx);
						}
						reg.SetInt("smtpMinInterval", ms.SmtpMinInterval);
					}
				}
			}
			catch (UnauthorizedAccessException)
			{
				MessageSheet.Show(this, L.sOf("Could not write to Registry.\nYou need Administrator rights for that.\n"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (com.selraren.CommunicationFailureException)
			{
				logoutWithFailure();
			}
		}

		/// <summary>
		/// Only Xylophone servers receive the ComPorts configuration string.
		/// </summary>
		private void writeComPortSettingsToRegistry()
		{
			try
			{
				if (rel == Release.Xylophone)
				{
					reg.SetString("ComPorts", cps.ConfigString);
				}
			}
			catch (UnauthorizedAccessException)
			{
				MessageSheet.Show(this, L.sOf("Could not write to Registry.\nYou need Administrator rights for that.\n"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (com.selraren.CommunicationFailureException)
			{
				logoutWithFailure();
			}
		}

		/// <summary>
		/// This applies to Xylophone and Marconi servers only, and the host and port keys are
		/// written only below schema 23.
		/// </summary>
		private void writeTapiSettingsToRegistry()
		{
			try
			{
				if (rel == Release.Xylophone || rel == Release.Marconi)
				{
					if (serverParamsSchemaVersion < 23)
					{
						reg.SetString("TapiRecsHost", ts.Host);
						reg.SetInt("TapiRecsPort", ts.Port);
					}
					reg.SetString("TapiOutboundDialPrefix", ts.OutboundDialPrefix);
					reg.SetInt("TapiEnabled", ts.TapiEnabled ? 1 : 0);
				}
			}
			catch (UnauthorizedAccessException)
			{
				MessageSheet.Show(this, L.sOf("Could not write to Registry.\nYou need Administrator rights for that.\n"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (com.selraren.CommunicationFailureException)
			{
				logoutWithFailure();
			}
		}

		/// <summary>
		/// Removes the device whose serial comes before the first dash, so "SER-A" and "SER-B" both
		/// remove "SER"; the collector is never removed.
		/// </summary>
		private void removeFromRegistry(string name)
		{
			//Do not remove collector module 
			if (name.Equals(CollectorName))
				return;

			string[] _temp = name.Split(new char[] { '-' }, 2);
			string device = _temp[0];

			try
			{
				recordingServiceControl.RemoveDevice(device);
			}
			catch (com.selraren.CommunicationFailureException)
			{
				logoutWithFailure();
			}
		}

		/// <summary>
		/// Returns the registry path prefix of a device entry, taken from
		/// ConfigDeviceForm.parseDeviceName, or null for the collector.
		/// </summary>
		private string getRegistryPathOfDevice(string name)
		{
			string deviceRegistryPath = null;
			if (name != CollectorName)
			{
				string vendor;
				string txd;
				int port;
				ConfigDeviceForm.parseDeviceName(name, reg.Delimiter, out vendor, out txd, out deviceRegistryPath, out port);
			}
			return deviceRegistryPath;
		}

		/// <summary>
		/// Returns true only when the device's disablePort key reads 0; a missing key or any read
		/// error counts as disabled.
		/// </summary>
		private bool isDeviceEnabled(string name)
		{
			bool returnValue = false;

			try
			{
				object disabled = reg.GetInt(getRegistryPathOfDevice(name) + "disablePort");
				if ((int)disabled == 0)
				{
					returnValue = true;
				}
			}
			catch
			{
				returnValue = false;
			}

			return returnValue;
		}

		/// <summary>
		/// Clears disablePort, swallowing any error.
		/// </summary>
		private void enableDevice(string name)
		{
			try
			{
				reg.SetInt(getRegistryPathOfDevice(name) + "disablePort", 0);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Restarts the device by its bare serial; nothing happens without service control or for
		/// the collector.
		/// </summary>
		private void restartDevice(string name)
		{
			if (recordingServiceControl != null)
			{
				if (name.Equals(CollectorName))
					return;

				string[] _temp = name.Split(new char[] { '-' }, 2);
				string device = _temp[0];

				try
				{
					recordingServiceControl.RestartDevice(device);
				}
				catch (com.selraren.CommunicationFailureException)
				{
					logoutWithFailure();
				}
			}
		}
		/// <summary>
		/// Tests one bit of the device's args. No service control, or args of -1, count as not
		/// enabled. For example, args 6 has DumpFile (2) and RawFile (4) set but not DontStart (1).
		/// </summary>
		private bool isRuntimeFeatureEnabled(string name, RuntimeFeature flagPosition)
		{
			bool returnValue = true;
			if (recordingServiceControl == null)
			{
				returnValue = false;
			}
			else
			{

				string[] _temp = name.Split(new char[] { '-' }, 2);
				string device = _temp[0];

				try
				{
					int args = recordingServiceControl.GetDeviceArgs(device);
					if (args == -1)
						returnValue = false;
					else
						returnValue = ((args & (1 << (int)flagPosition)) != 0);
				}
				catch (com.selraren.CommunicationFailureException)
				{
					logoutWithFailure();
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Works out an entry's status. A disabled device always reports Disabled; before schema 8
		/// the DontStart flag alone decides; from schema 8 the entry is matched against
		/// operatingDevices by prefix.
		/// </summary>
		DeviceStatus isDeviceRunning(string name)
		{

			// device running?
			if (!isDeviceEnabled(name))
				return DeviceStatus.Disabled;
			else if (serverParamsSchemaVersion < 8)
			{
				if (isRuntimeFeatureEnabled(name, RuntimeFeature.DontStart))
					return DeviceStatus.Stopped;
				else
					return DeviceStatus.Running;
			}
			else
			{
				try
				{
					if (operatingDevices != null)
					{
						foreach (string opDev in operatingDevices)
						{
							// The first prefix match decides: a case-sensitive match means
							// Running, and a match only when case is ignored means Starting, e.g.
							// entry "ABC-A" against "abc" reports Starting.
							if (name.StartsWith(opDev))
								return DeviceStatus.Running;
							else if (name.StartsWith(opDev, StringComparison.CurrentCultureIgnoreCase))
								return DeviceStatus.Starting;
						}
					}
				}
				catch
				{
				}

				return DeviceStatus.Stopped;
			}
		}

		/// <summary>
		/// Sets a feature bit by reading, modifying and writing the args, with args of -1 treated
		/// as 0. For example, args 1 with DumpFile becomes 1 | 2 = 3.
		/// </summary>
		private void enableRuntimeFeature(string name, RuntimeFeature flagPosition)
		{
			try
			{
				if (recordingServiceControl != null)
				{
					string[] _temp = name.Split(new char[] { '-' }, 2);
					string device = _temp[0];

					int args = recordingServiceControl.GetDeviceArgs(device);
					if (args == -1)
						args = 0;
					recordingServiceControl.SetDeviceArgs(device, args | (1 << (int)flagPosition));
				}
			}
			catch (com.selraren.CommunicationFailureException)
			{
				logoutWithFailure();
			}
		}
		/// <summary>
		/// Clears the bit only when the args are non-negative, so args of -1 leave the device
		/// untouched. For example, args 3 without DontStart becomes 2.
		/// </summary>
		private void disableRuntimeFeature(string name, RuntimeFeature flagPosition)
		{
			try
			{
				if (recordingServiceControl != null)
				{
					string[] _temp = name.Split(new char[] { '-' }, 2);
					string device = _temp[0];

					int args = recordingServiceControl.GetDeviceArgs(device);
					if (args >= 0)
						recordingServiceControl.SetDeviceArgs(device, args & ~(1 << (int)flagPosition));
				}
			}
			catch (com.selraren.CommunicationFailureException)
			{
				logoutWithFailure();
			}
		}

		bool isS0Device(string name)
		{
			return Interface.typeFromSerial(name) == Interface.Type.S0;
		}

		bool isSipDevice(string name)
		{
			return Interface.typeFromSerial(name) == Interface.Type.SIP;
		}

		/// <summary>
		/// Adds or removes list entries for one registry key. A key whose type has ports expands to
		/// one entry per port with the suffixes -A, -B and so on, e.g. two ports give "S-A" and
		/// "S-B". Among portless keys only the collector is handled, and all others are ignored.
		/// </summary>
		private void modifyDeviceList(string s, DeviceListAction action)
		{

			int ports = Interface.portsFromType(Interface.typeFromSerial(s));
			if (ports > 0)
			{
				for (int i = 0; i < ports; i++)
				{
					string txd = "-" + (char)('A' + i);
					if (action == DeviceListAction.Add)
					{
						listViewDevices.Items.Add(s + txd);
					}
					else
					{
						// Only the first item with matching text is removed for each port suffix.
						foreach (ListViewItem item in listViewDevices.Items)
						{
							if (item.Text.Equals(s + txd))
							{
								listViewDevices.Items.Remove(item);
								break;
							}
						}
					}
				}
			}
			else
			{
				//Add or Remove COLLECTOR module
				if (s.Equals(CollectorName))
				{
					if (action == DeviceListAction.Add)
					{
						listViewDevices.Items.Add(s);
					}
					else
					{
						foreach (ListViewItem item in listViewDevices.Items)
						{
							if (item.Text.Equals(CollectorName))
							{
								listViewDevices.Items.Remove(item);
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the top-level key names, or null. A missing connection (NullReferenceException)
		/// or a communication failure also starts the relogin path, while any other error just
		/// returns null.
		/// </summary>
		private IEnumerable<string> getRegisteredDevices()
		{
			IEnumerable<string> registeredDevices = null;
			try
			{
				registeredDevices = reg.subKeyNames("");
			}
			catch (NullReferenceException)
			{
				logoutWithFailure();
			}
			catch (com.selraren.CommunicationFailureException)
			{
				logoutWithFailure();
			}
			catch
			{
			}

			return registeredDevices;
		}
		/// <summary>
		/// Brings the list into line with the registry. Current items are reduced to the collector
		/// name or their first eight characters (the serial); serials no longer in the registry
		/// lose all their port entries, and new keys are added. Every non-collector item must be at
		/// least eight characters long. If nothing is selected afterwards, the first item is
		/// selected.
		/// </summary>
		private void getDeviceList()
		{
			List<string> items = new List<string>();

			foreach (ListViewItem item in listViewDevices.Items)
			{
				if (item.Text.Equals(CollectorName))
				{
					items.Add(item.Text);
				}
				else
				{
					if (!items.Contains(item.Text.Substring(0, 8)))
						items.Add(item.Text.Substring(0, 8));
				}
			}

			// A null key list leaves the device list unchanged.
			IEnumerable<string> sl = getRegisteredDevices();
			if (sl != null)
			{

				// remove what's not in registry
				foreach (string s in items)
				{
					if (!sl.Contains(s))
						modifyDeviceList(s, DeviceListAction.Remove);
				}

				// add new stuff that is not in list
				foreach (string s in sl)
				{
					if (!items.Contains(s))
						modifyDeviceList(s, DeviceListAction.Add);
				}

				if (listViewDevices.Items.Count > 0)
				{
					if (listViewDevices.SelectedItems.Count == 0)
					{
						listViewDevices.Items[0].Selected = true;
					}
				}
			}
		}
		/// <summary>
		/// Loads all settings into the sheets and the form, updates the device list and restarts
		/// the state poll. It runs after each connection swap, from Reload and after the license
		/// manager closes. IllegalQuery shows an installation message and starts the relogin path.
		/// </summary>
		private void readFromRegistry()
		{
			try
			{
				if (qs != null)
				{
					// storage
					string storage = reg.GetString("Directory");
					if(string.IsNullOrEmpty(storage))
					{
						qs.StoragePath = new EmptyStoragePathParameters();
					}
					else
					{
						qs.StoragePath = new LocalDirectoryParameters(storage, true);
					}

					qs.Quota = reg.GetInt("Quota");

					// Bell reads AutoArchive only when the quota is 0, and an AutoArchive of 1 is
					// shown as mode 0. Other releases read the retention days instead.
					if (rel == Release.Bell)
					{
						if (qs.Quota == 0)
						{
							int autoArchive = reg.GetInt("AutoArchive");
							if (autoArchive == 1)
							{
								autoArchive = 0;
							}
							qs.StorageMode = autoArchive;
						}
					}
					else
					{
						qs.Days = reg.GetInt("notOlderThanInDays");
					}
					
					textBoxDir.Text = qs.Summary;
				}
				else if (sm != null)
				{
					sm.Idx = reg.GetInt("DirIdx");
					textBoxDir.Text = sm.Summary;
				}

				if (rel == Release.Xylophone)
				{
					// email
					if (ms != null)
					{
						ms.SmtpHost = reg.GetString("smtpHost");
						ms.SmtpPort = reg.GetInt("smtpPort");
						ms.SmtpUser = reg.GetString("smtpUser");
						ms.SmtpPass = reg.GetString("smtpPass");
						ms.SmtpTls = reg.GetInt("smtpTls");
						if (serverParamsSchemaVersion < 12)
						{
							ms.SmtpFrom = reg.GetString("smtpFrom");
						}
						else
						{
							ms.SmtpFromIdx = reg.GetInt("smtpFromIdx");
						}
						ms.SmtpSubject = reg.GetText("smtpSubject");
						ms.SmtpMsg = reg.GetText("smtpMsg");
						textBoxMailSettings.Text = ms.Summary;
						if (serverParamsSchemaVersion >= 3)
						{
							if (serverParamsSchemaVersion < 12)
							{
								ms.SmtpAdminAddress = reg.GetString("smtpAdminAddress");
							}
							else
							{
								ms.SmtpAdminAddressIdx = reg.GetInt("smtpAdminAddressIdx");
							}
							ms.SmtpMinInterval = reg.GetInt("smtpMinInterval");
						}
					}
					
					// COM Port
					if (cps != null)
					{
						cps.ConfigString = reg.GetString("ComPorts");
						textBoxComPortSettings.Text = cps.Summary;
					}

				}

				// TAPI
				if ((rel == Release.Xylophone || rel == Release.Marconi) && ts != null)
				{
					if (serverParamsSchemaVersion < 23)
					{
						ts.Host = reg.GetString("TapiRecsHost");
						ts.Port = reg.GetInt("TapiRecsPort");
					}
					ts.TapiEnabled = reg.GetInt("TapiEnabled") != 0;
					ts.OutboundDialPrefix = reg.GetString("TapiOutboundDialPrefix");
					textBoxTapiSettings.Text = ts.Summary;
				}

				// network
				int port;
				try
				{
					port = reg.GetInt("Port");
				}
				catch
				{
					port = 0;
				}
				// A missing or zero Port is shown as the default 20000.
				if (port == 0)
					port = 20000;
				numericUpDownPort.Text = port.ToString();

				getDeviceList();

				// initialize device state update timer
				if (deviceStateUpdateTimer != null)
				{
					// Stopping and disposing the previous timer keeps repeated reloads from
					// leaving several timers ticking.
					deviceStateUpdateTimer.Stop();
					deviceStateUpdateTimer.Dispose();
				}
				deviceStateUpdateTimer = new Timer();
				// Device states are polled once per second.
				deviceStateUpdateTimer.Interval = 1000;
				deviceStateUpdateTimer.Tick += new System.EventHandler(deviceStateUpdateTimer_Tick);
				deviceStateUpdateTimer.Start();

				Refresh();
			}
			catch (com.selraren.CommunicationFailureException)
			{
				logoutWithFailure();
			}
			catch (IllegalQuery)
			{
				MessageSheet.Show(this, L.sOf("Could not read parameters, installation problem.\n"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				logoutWithFailure();
			}
		}

		/// <summary>
		/// Each tick refreshes operatingDevices (schema 8 and later) and the state icons. Without
		/// service control, or after any exception, polling stops and operatingDevices is cleared;
		/// an exception also starts the relogin path, and errors from that call are swallowed.
		/// </summary>
		private void deviceStateUpdateTimer_Tick(object sender, EventArgs e)
		{
			if (recordingServiceControl == null)
			{
				deviceStateUpdateTimer.Stop();
				operatingDevices = null;
			}
			else if (deviceStateUpdateTimer.Enabled)
			{
				try
				{
					if (serverParamsSchemaVersion >= 8)
						operatingDevices = recordingServiceControl.GetOperatingDevices();
					updateDeviceListStates();
				}
				catch
				{
					deviceStateUpdateTimer.Stop();
					operatingDevices = null;
					try
					{
						logoutWithFailure();
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Resets the port text to 20000 and enables the spinner.
		/// </summary>
		private void setDefaults()
		{
			try
			{
				numericUpDownPort.Text = "20000";
				numericUpDownPort.Enabled = true;
				Refresh();
			}
			catch (UnauthorizedAccessException)
			{
				MessageSheet.Show(this, L.sOf("Could not read parameters, installation problem.\n"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// DoEvents processes pending messages so the window can paint before the modal login
		/// opens; a cancelled login closes the form.
		/// </summary>
		private void Config_Shown(object sender, EventArgs e)
		{
			Application.DoEvents();
			if (!showLogin(LoginPurpose.Start))
			{
				Close();
				return;
			}

			if (listViewDevices.Items.Count > 0)
			{
				listViewDevices.Items[0].Selected = true;
			}
		}

		/// <summary>
		/// Updates the list, then sets each item's state icon, with the collector always shown as
		/// Running. Buttons are refreshed for the selected item on every tick, so they follow
		/// status changes even when the selection stays the same.
		/// </summary>
		private void updateDeviceListStates()
		{
			getDeviceList();

			foreach (ListViewItem item in listViewDevices.Items)
			{
				if (item.Text.Equals(CollectorName))
				{
					item.StateImageIndex = (int)DeviceStatus.Running;
				}
				else
				{
					item.StateImageIndex = (int)isDeviceRunning(item.Text);
				}

				// update button states if current device has changed
				if (item.Selected)
				{
					updateDeviceButtons(item.Text);
				}
			}
		}

		/// <summary>
		/// Sets the enabled state and text of the device buttons and debug menu items for one
		/// entry. An empty name or the collector disables all of them, and an entry whose third
		/// character is 'F' gets no debug items.
		/// </summary>
		private void updateDeviceButtons(string deviceName)
		{
			// disable all buttons if the device name is not available
			if (string.IsNullOrEmpty(deviceName))
			{
				toolStripMenuItemUsbDump.Enabled = false;
				toolStripMenuItemS0PulseDump.Enabled = false;
				toolStripMenuItemSipDump.Enabled = false;
				buttonRemove.Enabled = false;
				buttonStartStop.Enabled = false;

				return;
			}

			// special handling of collector entry
			if (deviceName.Equals(CollectorName))
			{
				// no dump and pulse dump buttons
				toolStripMenuItemUsbDump.Enabled = false;
				toolStripMenuItemS0PulseDump.Enabled = false;
				toolStripMenuItemSipDump.Enabled = false;
				buttonRemove.Enabled = false;
				buttonStartStop.Enabled = false;
				return;
			}

			// normal device entries
			if (deviceName[2] == 'F')
			{
				toolStripMenuItemUsbDump.Enabled = false;
				toolStripMenuItemS0PulseDump.Enabled = false;
				toolStripMenuItemSipDump.Enabled = false;
			}
			else
			{
				toolStripMenuItemUsbDump.Enabled = true;
				toolStripMenuItemS0PulseDump.Enabled = isS0Device(deviceName);
				toolStripMenuItemSipDump.Enabled = isSipDevice(deviceName);
			}

			// buttons remove, stop and start
			buttonRemove.Enabled = true;
			DeviceStatus running_mode = isDeviceRunning(deviceName);
			// Despite its name, dontStart is true when the DontStart flag is clear, that is when
			// the device is meant to run; the next step forces it false for disabled devices.
			bool dontStart = isRuntimeFeatureEnabled(deviceName, RuntimeFeature.DontStart) == false;
			// enable if the device should be up
			// enable if the device should NOT be up and running, but is
			// otherwise disable
			//note: running_mode may also include device starting
			dontStart = dontStart && running_mode != DeviceStatus.Disabled;
			bool isRunning = running_mode == DeviceStatus.Running;
			// The button is enabled only when the flag agrees with the observed state. Flag clear
			// and Running gives an enabled Stop, and flag set and Stopped gives an enabled Start.
			// A pending transition (flag clear but not yet Running, or flag set but still Running)
			// greys it out, and a disabled device shows an enabled Start.
			buttonStartStop.Enabled = (!dontStart && !isRunning) || (dontStart && isRunning);

			// button startstop text
			buttonStartStop.Text = isRunning ? L.sOf("stop device", "Stop") : L.sOf("Start");
			toolStripMenuItemStartStop.Text = buttonStartStop.Text;
			toolStripMenuItemStartStop.Enabled = buttonStartStop.Enabled;

			// dump file buttons
			if (isSipDevice(deviceName))
			{
				// SIP devices label this item PCAP and other devices label it USB, but both toggle
				// DumpFile.
				toolStripMenuItemUsbDump.Text = isRuntimeFeatureEnabled(deviceName, RuntimeFeature.DumpFile) ? "PCAP Dump Off" : "PCAP Dump On";
			}
			else
			{
				toolStripMenuItemUsbDump.Text = isRuntimeFeatureEnabled(deviceName, RuntimeFeature.DumpFile) ? "USB Dump Off" : "USB Dump On";
			}
			toolStripMenuItemS0PulseDump.Text = isRuntimeFeatureEnabled(deviceName, RuntimeFeature.RawFile) ? "S0 Pulse Dump Off" : "S0 Pulse Dump On";
			toolStripMenuItemSipDump.Text = isRuntimeFeatureEnabled(deviceName, RuntimeFeature.SipDumpFile) ? "SIP Dump Off" : "SIP Dump On";
		}

		/// <summary>
		/// Returns the text of the first selected item, or null when nothing is selected.
		/// </summary>
		private string getSelectedDevice()
		{
			int selectedIndex = listViewDevices.SelectedIndices.Count > 0 ? listViewDevices.SelectedIndices[0] : -1;
			string currentDevice =
				selectedIndex >= 0 && selectedIndex < listViewDevices.Items.Count ? listViewDevices.Items[selectedIndex].Text : null;

			return currentDevice;
		}


		private void listViewDevices_SelectedIndexChanged(object sender, EventArgs e)
		{
			string currentDevice = getSelectedDevice();

			try
			{
				updateDeviceButtons(currentDevice);
			}
			catch (com.selraren.CommunicationFailureException)
			{
				logoutWithFailure();
			}
		}

		/// <summary>
		/// Sets DontStart, removes the device, restarts it and clears DontStart, in that order. Any
		/// exception starts the relogin path, and the list is updated in every case.
		/// </summary>
		private void buttonRemove_Click(object sender, EventArgs e)
		{
			string currentDevice = getSelectedDevice();
			if (!string.IsNullOrEmpty(currentDevice))
			{
				try
				{
					// remove device from registry
					enableRuntimeFeature(currentDevice, RuntimeFeature.DontStart);
					removeFromRegistry(currentDevice);
					restartDevice(currentDevice);
					disableRuntimeFeature(currentDevice, RuntimeFeature.DontStart);
				}
				catch
				{
					logoutWithFailure();
				}
			}
			getDeviceList();
		}

		#region add new device
		/// <summary>
		/// Clicking the main part of the split button creates a SIP device, the same as its first
		/// drop-down entry.
		/// </summary>
		private void splitButtonCreate_ButtonClick(object sender, EventArgs e)
		{
			splitButtonCreate_CreateSIPDevice(sender, e);
		}

		/// <summary>
		/// Returns a new list holding the keys that Interface.isSIPDevice accepts.
		/// </summary>
		private static IEnumerable<string> getRegisteredSipDevices(IEnumerable<string> registeredDevices)
		{
			List<string> registeredSipDevices = new List<string>();
			foreach (string dev in registeredDevices)
			{
				if (Interface.isSIPDevice(dev))
				{
					registeredSipDevices.Add(dev);
				}
			}
			return registeredSipDevices;
		}

		/// <summary>
		/// Reads the dataSource key under port0 of a device; after a communication failure it
		/// starts the relogin path and returns an empty string.
		/// </summary>
		private string getDataSource(string serial)
		{
			string dataSource = "";
			try
			{
				string port0 = serial + reg.Delimiter + "port0" + reg.Delimiter;
				dataSource = reg.GetString(port0 + "dataSource");
			}
			catch (CommunicationFailureException)
			{
				logoutWithFailure();
			}
			return dataSource;
		}

		/// <summary>
		/// Returns true when any comma- or space-separated entry of the new list matches one of the
		/// device's current entries, ignoring case, e.g. "eth0, eth1" against "ETH1" matches.
		/// </summary>
		private bool sipDeviceHasSameDataSource(string serial, string dataSources)
		{
			bool returnVal = false;
			string currentDataSources = getDataSource(serial);
			string[] currentDataSourceArray = currentDataSources.Split(new Char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
			string[] dataSourcesArray = dataSources.Split(new Char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string newDS in dataSourcesArray)
			{
				foreach (string currDS in currentDataSourceArray)
				{
					if (newDS.Equals(currDS, StringComparison.OrdinalIgnoreCase))
					{
						returnVal = true;
						break;
					}
				}
				if (returnVal)
				{
					break;
				}
			}
			return returnVal;
		}

		/// <summary>
		/// Appends a license serial to the comma list in port0's resourceSharing key unless the
		/// text already contains it, e.g. "S1" becomes "S1,S2" and an empty value becomes "S2". The
		/// containment check is a plain substring test.
		/// </summary>
		private void addResourcesToExistingSipDevice(string sipDeviceSerial, string resourceSharingLicenseSerial)
		{
			try
			{
				string port0 = sipDeviceSerial + reg.Delimiter + "port0" + reg.Delimiter;
				string resourceSharingPath = port0 + "resourceSharing";
				string resourceSharing = reg.GetString(resourceSharingPath);
				if (resourceSharing == null)
				{
					resourceSharing = "";
				}
				if (!resourceSharing.Contains(resourceSharingLicenseSerial))
				{
					if (resourceSharing != "")
					{
						resourceSharing += ",";
					}
					resourceSharing += resourceSharingLicenseSerial;
					reg.SetString(resourceSharingPath, resourceSharing);
				}
			}
			catch (CommunicationFailureException)
			{
				logoutWithFailure();
			}
		}

		/// <summary>
		/// The license wizard calls this before installing a SIP license, and only the first other
		/// SIP device sharing a capture source is considered. From schema 22 the user may confirm
		/// merging resources into it, where OK passes and Cancel blocks; older servers always
		/// block.
		/// </summary>
		private bool installSipDevicePreCheck(string serial, string dataSource)
		{
			bool preCheckOk = true;
			IEnumerable<string> registeredDevices = getRegisteredDevices();
			IEnumerable<string> registeredSipDevices = getRegisteredSipDevices(registeredDevices);

			if (registeredSipDevices.Count() > 0)
			{
				foreach (string sip in registeredSipDevices)
				{
					if (serial != sip && sipDeviceHasSameDataSource(sip, dataSource))
					{
						if (serverParamsSchemaVersion >= 22)
						{
							if (MessageSheet.Show(this, string.Format(L.sOf("The existing SIP device {0} already uses the same packet capture interface. The recording channel resources of the license {1} will be added to the device {0}. The device {0} will be restarted to make the changes become effective."), sip, serial), MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
							{
								break;
							}
							else
							{
								preCheckOk = false;
								break;
							}
						}
						else
						{
							MessageSheet.Show(this, string.Format(L.sOf("The existing SIP device {0} already uses the selected packet capture interface. It is not possible to have more than one SIP device using the same packet capture interface."), sip), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							preCheckOk = false;
							break;
						}

					}
				}
			}
			return preCheckOk;
		}

		/// <summary>
		/// Runs after a SIP license is installed. From schema 22, an existing device with the same
		/// serial may be replaced, and declining keeps it while still reporting success; otherwise
		/// the first SIP device on the same data source takes the license's resources and is
		/// restarted instead of creating a device. New devices receive the license hash only below
		/// schema 22, and the method returns false only when NewDevice throws.
		/// </summary>
		private bool installSipDevice(LicenseFile license, string dataSource)
		{
			bool success = true;
			bool createNewDevice = true;
			if (serverParamsSchemaVersion >= 22)
			{
				IEnumerable<string> registeredDevices = getRegisteredDevices();
				IEnumerable<string> registeredSipDevices = getRegisteredSipDevices(registeredDevices);
				if (registeredDevices.Contains(license.Serial))
				{
					if (MessageSheet.Show(this, string.Format(L.sOf("There already exists a device with serial number {0}. Do you want to replace that device and all its settings by a new one?"), license.Serial)
						, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
					{
						createNewDevice = false;
					}
					else
					{
						try
						{
							// Errors during removal are ignored, and device creation follows.
							recordingServiceControl.RemoveDevice(license.Serial);
						}
						catch
						{
						}
					}
				}
				else if (registeredSipDevices.Count() > 0)
				{
					foreach (string sip in registeredSipDevices)
					{
						if (sipDeviceHasSameDataSource(sip, dataSource))
						{
							addResourcesToExistingSipDevice(sip, license.Serial);
							restartDevice(sip);
							createNewDevice = false;
							break;
						}
					}			
				}
			}
			if (createNewDevice)
			{
				try
				{
					if (serverParamsSchemaVersion >= 22)
					{
						recordingServiceControl.NewDevice(license.Serial, dataSource, null);
					}
					else
					{
						recordingServiceControl.NewDevice(license.Serial, dataSource, license.Hash);
					}
				}
				catch
				{
					MessageSheet.Show(this, L.sOf("Could not create device."), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					success = false;
				}
			}

			return success;
		}

		/// <summary>
		/// Opens the license wizard limited to SIP licenses, with the pre-check and installer above
		/// as hooks; any exception is swallowed and the list is updated afterwards.
		/// </summary>
		private void splitButtonCreate_CreateSIPDevice(object sender, EventArgs e)
		{
			try
			{

				var allowedLicenseTypes = new LicenseWizardForm.AllowedLicenseTypeCollection();
				allowedLicenseTypes.Add(new LicenseWizardForm.AllowedLicenseType(LicenseType.SIP) { PreInstallCheck = installSipDevicePreCheck, PostInstaller = installSipDevice });

				using (LicenseWizardForm ap = new LicenseWizardForm(allowedLicenseTypes, this, recordingServiceControl, serverParamsSchemaVersion, rel, helpBrowser))
				{
					ap.ShowDialog(this);
				}
			}
			catch (Exception)
			{
			}
			getDeviceList();
		}

		private void splitButtonCreate_CreateDemoDevice(object sender, EventArgs e)
		{
			try
			{
				using (CreateDemoDeviceForm cdf = new CreateDemoDeviceForm(this, reg, remoteFileAccess, recordingServiceControl, rel, serverParamsSchemaVersion, helpBrowser))
				{
					cdf.ShowDialog(this);
				}
			}
			catch (Exception)
			{
			}
			getDeviceList();
		}
		#endregion

		/// <summary>
		/// The collector opens a modal collector dialog. Other entries reuse or create a modeless
		/// ConfigDeviceForm and bring it to the front. Any exception starts the relogin path.
		/// </summary>
		private void buttonEdit_Click(object sender, EventArgs e)
		{

			string currentDevice = getSelectedDevice();
			if (!string.IsNullOrEmpty(currentDevice))
			{
				try
				{
					if (currentDevice.Equals(CollectorName))
					{
						ConfigCollectorForm ccf = new ConfigCollectorForm(this, remoteFileAccess, reg, recordingServiceControl, rel, serverParamsSchemaVersion, helpBrowser);
						ccf.ShowDialog();
					}

					else
					{
						ConfigDeviceForm cdf = getConfigDeviceForm(currentDevice);
						cdf.Show();
						cdf.BringToFront();
					}
				}
				catch (Exception)
				{
					logoutWithFailure();
				}
			}
		}

		/// <summary>
		/// Flips one feature bit of the selected device and refreshes the buttons. Returns the
		/// state from before the flip, or false when nothing is selected.
		/// </summary>
		private bool toggleRuntimeFeatureOfSelectedDevice(RuntimeFeature flagPosition)
		{
			bool currentState = false;
			string currentDevice = getSelectedDevice();
			if (!string.IsNullOrEmpty(currentDevice))
			{
				try
				{
					currentState = isRuntimeFeatureEnabled(currentDevice, flagPosition);
					if (currentState)
					{
						disableRuntimeFeature(currentDevice, flagPosition);
					}
					else
					{
						enableRuntimeFeature(currentDevice, flagPosition);
					}
					updateDeviceButtons(currentDevice);
				}
				catch (com.selraren.CommunicationFailureException)
				{
					logoutWithFailure();
				}
			}
			return currentState;
		}

		/// <summary>
		/// After confirmation, a disabled device is enabled, has DontStart cleared and is
		/// restarted. Otherwise DontStart is toggled: when it was clear and is now set, the device
		/// is restarted; when it was set and is now clear, no restart is issued here.
		/// </summary>
		private void buttonStartStop_Click(object sender, EventArgs e)
		{
			try
			{
				string currentDevice = getSelectedDevice();
				if (!string.IsNullOrEmpty(currentDevice))
				{
					if (!isDeviceEnabled(currentDevice))
					{
						if (MessageSheet.Show(this, L.sOf("The device is currently disabled. It will be enabled automatically."), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
						{
							enableDevice(currentDevice);
							disableRuntimeFeature(currentDevice, RuntimeFeature.DontStart);
							restartDevice(currentDevice);
						}
					}
					else if (!toggleRuntimeFeatureOfSelectedDevice(RuntimeFeature.DontStart))
					{
						// restart device if 'Don't start' flag has not been set
						// if the flag has not been set, the device will commonly be disabled, therefore restart
						restartDevice(currentDevice);
					}

					// change buttons
					updateDeviceButtons(currentDevice);
				}
			}
			catch (com.selraren.CommunicationFailureException)
			{
				logoutWithFailure();
			}
		}
		private void toolStripButtonHelp_Click(object sender, EventArgs e)
		{
			using (About abt = new About(this, L.sOf("Information About Configuration Tool")))
			{
				abt.ShowDialog(this);
			}
		}

		/// <summary>
		/// Reopens the login in logout mode; if the user cancels, the form closes.
		/// </summary>
		private void toolStripButtonLogout_Click(object sender, EventArgs e)
		{
			if (!showLogin(LoginPurpose.Logout))
			{
				Close();
			}
		}

		private void toolStripButtonLanguage_Click(object sender, EventArgs e)
		{
			using (askL al = new askL(L.sOf("Select Language")))
			{
				al.ShowDialog(this);
			}
		}

		/// <summary>
		/// A non-null password from the dialog is written to the Password key.
		/// </summary>
		private void toolStripButtonPassword_Click(object sender, EventArgs e)
		{
			using (PasswordForm pw = new PasswordForm(this, null, L.sOf("Define the configuration password"), helpBrowser))
			{
				pw.ShowDialog(this);
				if (pw.Password != null)
				{
					try
					{
						reg.SetString("Password", pw.Password);
					}
					catch (com.selraren.CommunicationFailureException)
					{
						logoutWithFailure();
					}
				}
			}
		}

		private void toolStripButtonReload_Click(object sender, System.EventArgs e)
		{
			readFromRegistry();
		}

		/// <summary>
		/// Attaches the SIP install hooks to the license manager and reloads everything once it
		/// closes.
		/// </summary>
		private void toolStripButtonLicenses_Click(object sender, System.EventArgs e)
		{
			using (LicenseManagerForm lmf = new LicenseManagerForm(this, recordingServiceControl, serverParamsSchemaVersion, rel, helpBrowser))
			{
				lmf.SipPreInstallCheck = installSipDevicePreCheck;
				lmf.SipPostInstaller = installSipDevice;
				lmf.ShowDialog(this);
				readFromRegistry();
			}
		}

		/// <summary>
		/// Reads the logging keys into the dialog. An IllegalQuery stops the reading at that key,
		/// so the later fields keep the dialog's own values. On OK all eight keys are written, and
		/// any write failure starts the relogin path.
		/// </summary>
		private void toolStripButtonLogging_Click(object sender, System.EventArgs e)
		{
			using (LoggingSettingsForm lf = new LoggingSettingsForm())
			{
				try
				{
					lf.LogLevelSyslog = reg.GetInt("logLevelSyslog");
					lf.LogLevelConsole = reg.GetInt("logLevelConsole");
					lf.LogLevelEMail = reg.GetInt("logLevelMail");
					lf.DebugMask = reg.GetInt("logDebugMask");

					lf.EnableEventLog = reg.GetInt("enableEventLog") != 0;
					lf.MaxSyslogSizeKB = reg.GetInt("maxSyslogSizeKB");
					lf.MaxSyslogAgeDays = reg.GetInt("maxSyslogAgeDays");
					lf.MaxEventLogAgeDays = reg.GetInt("maxEventLogAgeDays");

				}
				catch (CommunicationFailureException)
				{
					logoutWithFailure();
				}
				catch (IllegalQuery)
				{
					// ignore values that can not be read from registry
				}

				if (lf.ShowDialog(this) == DialogResult.OK)
				{
					try
					{
						reg.SetInt("logLevelSyslog", lf.LogLevelSyslog);
						reg.SetInt("logLevelConsole", lf.LogLevelConsole);
						reg.SetInt("logLevelMail", lf.LogLevelEMail);
						reg.SetInt("logDebugMask", lf.DebugMask);

						reg.SetInt("enableEventLog", lf.EnableEventLog ? 1 : 0);

						reg.SetInt("maxSyslogSizeKB", lf.MaxSyslogSizeKB);
						reg.SetInt("maxSyslogAgeDays", lf.MaxSyslogAgeDays);
						reg.SetInt("maxEventLogAgeDays", lf.MaxEventLogAgeDays);
					}
					catch
					{
						logoutWithFailure();
					}
				}
			}
		}


		private void toolStripButtonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		private void toolStripButtonSave_Click(object sender, EventArgs e)
		{
			writeNetworkSettingsToRegistry();
		}
		/// <summary>
		/// Lists the storage directories in use: the default Directory key plus each entry's own
		/// Directory key, with network separators converted to the local one. Entries whose path or
		/// key cannot be read are skipped.
		/// </summary>
		public ResourceOwner[] getUsedDirectories()
		{
			ResourceOwner owner;
			List<ResourceOwner> owners = new List<ResourceOwner>();
			owner = new DefaultStorageLocationOwner(reg.GetString("Directory").Replace(Constants.NetDirectorySeparatorChar, System.IO.Path.DirectorySeparatorChar));
			owners.Add(owner);

			string vendor;
			string txd;
			string iniPath;
			int port;
			foreach (ListViewItem item in listViewDevices.Items)
			{
				string serial = item.Text;

				try
				{
					ConfigDeviceForm.parseDeviceName(serial, reg.Delimiter, out vendor, out txd, out iniPath, out port);

					string dir = reg.GetString(iniPath + "Directory").Replace(Constants.NetDirectorySeparatorChar, System.IO.Path.DirectorySeparatorChar);
					owner = new DeviceSpecificStorageLocationOwner(serial, dir);
					owners.Add(owner);
				}
				catch
				{ }
			}

			return owners.ToArray();

		}

		/// <summary>
		/// The quota sheet receives the used directories before it is shown. On OK the summary and
		/// the registry are updated and a global restart is offered.
		/// </summary>
		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			if (qs != null)
			{
				qs.UsedDirectories = getUsedDirectories();
				qs.OwnerName = new DefaultStorageLocationOwner("");
				if (qs.ShowDialog(this) == DialogResult.OK)
				{
					textBoxDir.Text = qs.Summary;
					writeQuotaSettingsToRegistry();
				}
			}
			else if (sm != null)
			{
				if (sm.ShowDialog(this) == DialogResult.OK)
				{
					textBoxDir.Text = sm.Summary;
					writeQuotaSettingsToRegistry();
				}
			}

		}

		/// <summary>
		/// On OK, the summary is updated and the mail keys are written.
		/// </summary>
		private void buttonMailSettings_Click(object sender, EventArgs e)
		{
			if (ms.ShowDialog(this) == DialogResult.OK)
			{
				textBoxMailSettings.Text = ms.Summary;
				writeMailSettingsToRegistry();
			}
		}

		private void buttonComPortSettings_Click(object sender, EventArgs e)
		{
			if (cps.ShowDialog(this) == DialogResult.OK)
			{
				textBoxComPortSettings.Text = cps.Summary;
				writeComPortSettingsToRegistry();
			}
		}

		private void buttonTapiSettings_Click(object sender, EventArgs e)
		{
			if (ts.ShowDialog(this) == DialogResult.OK)
			{
				textBoxTapiSettings.Text = ts.Summary;
				writeTapiSettingsToRegistry();
			}
		}

		private void Config_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			helpBrowser.Navigate("index.html");
		}

		/// <summary>
		/// Every change is written to the registry immediately.
		/// </summary>
		private void numericUpDownPort_ValueChanged(object sender, EventArgs e)
		{
			writeNetworkSettingsToRegistry();
		}

		private void listViewDevices_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			buttonEdit_Click(sender, e);
		}

		private void toolStripMenuItemEdit_Click(object sender, EventArgs e)
		{
			this.buttonEdit_Click(sender, e);
		}

		private void toolStripMenuItemStop_Click(object sender, EventArgs e)
		{
			this.buttonStartStop_Click(sender, e);
		}

		private void toolStripMenuItemRemove_Click(object sender, EventArgs e)
		{
			buttonRemove_Click(sender, e);
		}

		private void toolStripMenuItemUsbDump_Click(object sender, EventArgs e)
		{
			toggleRuntimeFeatureOfSelectedDevice(RuntimeFeature.DumpFile);
		}

		private void toolStripMenuItemS0PulseDump_Click(object sender, EventArgs e)
		{
			toggleRuntimeFeatureOfSelectedDevice(RuntimeFeature.RawFile);
		}

		private void toolStripMenuItemSipDump_Click(object sender, EventArgs e)
		{
			toggleRuntimeFeatureOfSelectedDevice(RuntimeFeature.SipDumpFile);
		}

		/// <summary>
		/// Returns the cached form for the device name, or creates a new one and adds it to the
		/// cache; the lookup runs under the lock.
		/// </summary>
		private ConfigDeviceForm getConfigDeviceForm(string deviceName)
		{
			lock (configDeviceForms)
			{
				foreach (ConfigDeviceForm form in configDeviceForms)
				{
					if (deviceName.Equals(form.DeviceName))
					{
						return form;
					}
				}
			}
			ConfigDeviceForm newForm = new ConfigDeviceForm(deviceName, reg, remoteFileAccess, recordingServiceControl, rel, serverParamsSchemaVersion, helpBrowser, this);
			registerConfigDeviceForm(newForm);
			return newForm;
		}

		private void registerConfigDeviceForm(ConfigDeviceForm dev)
		{
			lock (configDeviceForms)
			{
				configDeviceForms.Add(dev);
			}
		}

		/// <summary>
		/// Removes a form from the cache, the reverse of registerConfigDeviceForm.
		/// </summary>
		internal void unregisterConfigDeviceForm(ConfigDeviceForm dev)
		{
			lock (configDeviceForms)
			{
				configDeviceForms.Remove(dev);
			}
		}

		/// <summary>
		/// Takes the forms one at a time under the lock and closes each one outside it, stopping
		/// once the list is empty.
		/// </summary>
		private void closeAllConfigDeviceForms()
		{
			bool done = false;
			while (!done)
			{
				ConfigDeviceForm dev;
				lock (configDeviceForms)
				{
					if (configDeviceForms.Count < 1)
					{
						break;
					}
					dev = configDeviceForms[0];
					configDeviceForms.RemoveAt(0);
				}
				dev.Close();
			}
		}

		private void closeAllSheetForms()
		{
			if (ms != null)
			{
				ms.Close();
			}
			if (cps != null)
			{
				cps.Close();
			}
			if (ts != null)
			{
				ts.Close();
			}
			if (qs != null)
			{
				qs.Close();
			}
			if (sm != null)
			{
				sm.Close();
			}
		}

		/// <summary>
		/// Every communication failure passes through here. Called from another thread, it re-posts
		/// itself to the UI thread with BeginInvoke. On the UI thread it closes the device forms
		/// and sheets, then starts a 500 ms timer whose tick shows the login in failure mode, so
		/// the login opens only after the current handler has returned.
		/// </summary>
		public void logoutWithFailure()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new CommunicationFailureDelegate(logoutWithFailure));
				return;
			}

			closeAllConfigDeviceForms();
			closeAllSheetForms();
			startRestartTimer();
		}

		/// <summary>
		/// Any pending restart timer is replaced, so several failures in a row lead to a single
		/// login.
		/// </summary>
		private void startRestartTimer()
		{
			stopRestartTimer();
			restartTimer = new System.Windows.Forms.Timer();
			restartTimer.Interval = 500;
			restartTimer.Tick += new System.EventHandler(restartTimer_Tick);
			restartTimer.Start();
		}

		private void stopRestartTimer()
		{
			if (restartTimer != null)
			{
				restartTimer.Stop();
				restartTimer.Dispose();
				restartTimer = null;
			}
		}

		/// <summary>
		/// The timer fires only once because it is stopped first; a cancelled login closes the
		/// form.
		/// </summary>
		private void restartTimer_Tick(object sender, EventArgs e)
		{
			stopRestartTimer();
			if (!showLogin(LoginPurpose.ShowCommunicationFailure))
			{
				Close();
			}
		}

		/// <summary>
		/// Stops both timers and disposes the sheets before the form closes.
		/// </summary>
		private void Config_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (deviceStateUpdateTimer != null)
				deviceStateUpdateTimer.Stop();
			stopRestartTimer();
			disposeAllSheetForms();
		}

		/// <summary>
		/// Ctrl+Shift+L switches the online license service to its Test URL type, and the key is
		/// still passed on to the base handler.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == (Keys.L | Keys.Shift | Keys.Control))
			{
				OnlineLicenseService.selectServiceUrlType(OnlineLicenseService.ServiceUrlType.Test);
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}
	}
}
