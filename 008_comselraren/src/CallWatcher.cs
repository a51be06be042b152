/*
 * Acts as the hidden main form. It loads settings.xml from the user's application data folder,
 * then starts a HostService and reacts to its host and call events. When a host connects, a phone
 * book connection on the next port is opened and kept on the host. Call events create or reuse one
 * pop-up window per call Uid, found through activeCalls, and show it. The pop-up is shown through
 * Invoke and activeCalls is always accessed under a lock, so these handlers do not depend on
 * running on the UI thread. The phone book window and the configuration window read the
 * origination filter, close timeout and password hash through its properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.selraren.Data;
using com.selraren.ServiceAPI;

namespace com.selraren
{
    public partial class CallWatcher
        : System.Windows.Forms.Form
    {
        #region Members
        private CallPopUpApplicationContext appContext;
        private HostService hostService;
        /// <summary>
        /// Pop-up window per call Uid. A value becomes null once its window is disposed, and the
        /// entry is removed when the call is released.
        /// </summary>
        private Dictionary<ulong, CallPopUpWindow> activeCalls;
        private Origination origination;
        private int closeTimeoutSec;
        private string passwordHash;
        #endregion
        #region Properties
        public Host[] Hosts { get { return hostService.Hosts; } }
        public Origination ValidOrigination { get { return origination; } set { origination = value; } }
        public int CloseTimeout { get { return closeTimeoutSec; } set { closeTimeoutSec = value; } }
        public string PasswordHash { get { return passwordHash; } set { passwordHash = value; } }
        #endregion
        public CallWatcher(CallPopUpApplicationContext appContext) {

            this.appContext = appContext;
            activeCalls = new Dictionary<ulong, CallPopUpWindow>();
            // The zero-sized form never appears; it only anchors the message loop and Invoke.
            this.Width = 0;
            this.Height = 0;
            // Set before the window exists: changed later, it recreates the window, which Mono's
            // ApplicationContext takes for the main form closing.
            ShowInTaskbar = false;
            // Runs before hostService exists, so a save triggered here writes only settings.xml
            // and skips SaveHosts.
            loadConfiguration();
            hostService = new HostService(configurationFilePath, "hosts.xml", null);
            hostService.CallChanged += new CallChangedHandler(HostService_CallChanged);
            hostService.HostConnected += new HostChangedHandler(hostService_HostConnected);
            hostService.HostDisconnected += new HostChangedHandler(hostService_HostDisconnected);
            // The handlers are attached before Startup, so any event it raises reaches them.
            hostService.Startup();
        }
        #region Class methods
        #region Configuration
        /// <summary>
        /// Rebuilt on every access, for example &lt;ApplicationData&gt;/selraren/CallPopUp.
        /// </summary>
        public static string configurationFilePath { get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + System.IO.Path.DirectorySeparatorChar + "selraren" + System.IO.Path.DirectorySeparatorChar + "CallPopUp"; } }
        #endregion
        #region Host management
        public void addHost(Host host) {
            hostService.AddHost(host, false);
        }
        public void removeHost(Host host) {
            hostService.RemoveHost(host);
        }
        #endregion
        #region Configuration management
        private void loadConfiguration() {
            try {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // With no resolver, external resources referenced by the file are not fetched
                // while loading.
                doc.XmlResolver = null;
                doc.Load(configurationFilePath + System.IO.Path.DirectorySeparatorChar + "settings.xml");
                if (doc.DocumentElement["origination"] != null) {
                    origination = (Origination)Enum.Parse(typeof(Origination)
                        , doc.DocumentElement["origination"].InnerText);
                } else {
                    origination = Origination.invalid;
                }
                if (doc.DocumentElement["closeWindowTimeout"] != null) {
                    // A timeout that is not a valid integer falls back to 0.
                    if (!Int32.TryParse(doc.DocumentElement["closeWindowTimeout"].InnerText, out closeTimeoutSec))
                        closeTimeoutSec = 0;
                } else {
                    closeTimeoutSec = 0;
                }
                if (doc.DocumentElement["password"] != null) {
                    passwordHash = doc.DocumentElement["password"].InnerText;
                } else {
                    passwordHash = "";
                }
            } catch {
                // A missing or unreadable file, or an origination name Enum.Parse rejects, resets
                // to defaults and writes a new settings file.
                origination = Origination.invalid;
                closeTimeoutSec = 0;
                saveConfiguration();
            }
        }
        public void saveConfiguration() {
            // Hosts are saved alongside settings once the service exists.
            if (hostService != null) {
                hostService.SaveHosts();
            }
            try {
                string dirname = configurationFilePath;
                // The folder may not exist on first run, so it is created before saving.
                if (dirname != null && !System.IO.Directory.Exists(dirname)) {
                    System.IO.Directory.CreateDirectory(dirname);
                }
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
                doc.AppendChild(doc.CreateElement("settings"));
                doc.DocumentElement.AppendChild(doc.CreateElement("origination"));
                doc.DocumentElement["origination"].InnerText = origination.ToString();
                doc.DocumentElement.AppendChild(doc.CreateElement("closeWindowTimeout"));
                doc.DocumentElement["closeWindowTimeout"].InnerText = closeTimeoutSec.ToString();
                doc.DocumentElement.AppendChild(doc.CreateElement("password"));
                doc.DocumentElement["password"].InnerText = passwordHash;

                doc.Save(dirname + System.IO.Path.DirectorySeparatorChar + "settings.xml");
            } catch (Exception err) {
                // Failures are reported to the user instead of being thrown.
                MessageSheet.Show(this, err.ToString());
            }
        }
        #endregion
        #region Event handlers
        private void hostService_HostConnected(Host host) {
            // The phone book service is expected one port above the host's port, for example 5001
            // for a host on 5000. The connection is stored only if connect succeeds, so hosts
            // without one get no pop-ups.
            PhoneBookConnection pbConn = new PhoneBookConnection(host.Name, host.Port + 1);
            if (pbConn.connect()) {
                host.Expando.Tag = pbConn;
            }
        }
        private void hostService_HostDisconnected(Host host) {
            // Nothing is done for a host that never got a phone book connection.
            PhoneBookConnection pbConn = PhoneBookConnectionOf(host);
            if (pbConn != null) {
                lock (activeCalls) {
                    // Each active window whose Uid belongs to a call on this host is asked to
                    // close before its connection goes away.
                    foreach (KeyValuePair<ulong, CallPopUpWindow> item in activeCalls) {
                        foreach (Probe probe in host.Probes) {
                            foreach (Port port in probe.Ports) {
                                foreach (Call call in port.Calls) {
                                    if (call.Uid == item.Key && item.Value != null) {
                                        item.Value.wantClose(true);
                                    }
                                }
                            }
                        }
                    }
                }
                pbConn.close();
                host.Expando.Tag = null;
            }
        }
        #endregion
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            this.Hide();
            // In phone-book-only mode the phone book is opened at startup, because there is no
            // tray menu to open it from.
            if (appContext.ShowPhoneBookOnly) {
                appContext.showPhoneBookForm();
            }
        }
        /// <summary>
        /// A host's phone book connection is kept in its Expando as Tag; null until one is set.
        /// </summary>
        public static PhoneBookConnection PhoneBookConnectionOf(Host host) {
            object tag;
            ((IDictionary<string, object>)host.Expando).TryGetValue("Tag", out tag);
            return tag as PhoneBookConnection;
        }
        #region Comment form management
        private CallPopUpWindow findOrCreateCommentForm(Call call) {
            CallPopUpWindow commentForm = null;
            // Uid 0 gets no window.
            if (call.Uid != 0ul) {
                lock (activeCalls) {
                    // An entry that exists but holds null, because its window was disposed, is not
                    // replaced. That call gets no new window until it is released.
                    if (!activeCalls.TryGetValue(call.Uid, out commentForm)
                        && call.Port != null && call.Port.Probe != null && call.Port.Probe.Host != null) {
                        PhoneBookConnection pbConn = PhoneBookConnectionOf(call.Port.Probe.Host);
                        if (pbConn != null) {
                            // For NT-originated calls the calling party is looked up, otherwise
                            // the called party.
                            string phoneNumber = call.Origination == Origination.NT ? call.CallingParty : call.CalledParty;
                            commentForm = new CallPopUpWindow(pbConn, call.Uid, call.Origination, phoneNumber, closeTimeoutSec);
                            commentForm.Disposed += new EventHandler(f_Disposed);
                            activeCalls.Add(call.Uid, commentForm);
                        }
                    }
                }
            }
            return commentForm;
        }
        void f_Disposed(object sender, EventArgs e) {
            CallPopUpWindow form = sender as CallPopUpWindow;
            if (form != null) {
                lock (activeCalls) {
                    CallPopUpWindow current;
                    // The entry is cleared only if it still points to this window, so a newer
                    // window for the same Uid is kept.
                    if (activeCalls.TryGetValue(form.Uid, out current) && current == form) {
                        activeCalls[form.Uid] = null;
                    }
                }
            }
        }
        private void releaseCommentForm(Call call) {
            if (call.Uid != 0ul) {
                lock (activeCalls) {
                    activeCalls.Remove(call.Uid);
                }
            }
        }
        #endregion
        /// <summary>
        /// Filters by direction only when NT or TE is configured. Any other setting, including
        /// invalid, lets every call through.
        /// </summary>
        private bool matchOrigination(Call call) {
            switch (origination) {
                case Origination.NT:
                case Origination.TE:
                    return call.Origination == origination;
                default:
                    return true;
            }
        }
        #region Call event handlers
        private void HostService_CallChanged(Host host, Probe probe, Port port, Call call, CallState callState) {
            // Call pop-ups are suppressed entirely when only the phone book runs.
            if (!appContext.ShowPhoneBookOnly) {
                if (call != null && call.Port != null && matchOrigination(call)) {
                    CallPopUpWindow commentForm = null;
                    switch (call.CallState) {
                        case CallState.Alerting:
                            commentForm = findOrCreateCommentForm(call);
                            break;
                        case CallState.Initiated:
                        case CallState.ConnectedRecordAutomatically:
                        case CallState.ConnectedTaggedForDeletion:
                        case CallState.ConnectedRecordManually:
                        case CallState.ConnectedPaused:
                        case CallState.ConnectedDeleted:
                        case CallState.ConnectedMuted:
                        case CallState.ConnectedLocked:
                        case CallState.ConnectedFilteredOut:
                        case CallState.ConnectedFax:
                        case CallState.RetrievedRecordAutomatically:
                        case CallState.RetrievedTaggedForDeletion:
                        case CallState.RetrievedLocked:
                        case CallState.RetrievedFilteredOut:
                        case CallState.Parked:
                            commentForm = findOrCreateCommentForm(call);
                            break;
                        case CallState.Released:
                            // A release may still create a window if none existed, so the call's
                            // window is shown with its close request and then dropped from
                            // tracking.
                            commentForm = findOrCreateCommentForm(call);
                            if (commentForm != null) {
                                commentForm.wantClose(false);
                            }
                            releaseCommentForm(call);
                            break;
                    }
                    if (commentForm != null) {
                        // Show runs on the form's thread through Invoke.
                        Invoke(new MethodInvoker(() => commentForm.Show()));
                    }
                }
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// A parameterless delegate that carries the Show call to Invoke.
        /// </summary>
        private delegate void MethodInvoker();
    }
}
