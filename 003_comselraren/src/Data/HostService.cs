/*
 * Keeps the program's hosts in a dictionary keyed by host name, and reads and writes that set as
 * an XML file. startup loads the file. When the file or its folder is missing, it creates one
 * holding a single host built by Host's parameterless constructor. shutdown stops every host and
 * then saves. Each registered host has its events wired to private handlers that re-raise them on
 * this service, so subscribers hear from all hosts through one object. Every direct access to the
 * dictionary locks on the dictionary itself.
 */
using System;
using System.Collections.Generic;

namespace com.selraren.Data
{
	public class HostService
	{
		public event HostChangedHandler HostConnected;
		public event HostChangedHandler HostDisconnected;
		public event ProbeChangedHandler ProbeAdded;
		public event ProbeChangedHandler ProbeRemoved;
		public event PortChangedHandler PortActivated;
		public event PortChangedHandler PortDeactivated;
        public event CallChangedHandler CallChanged;

        /// <summary>
        /// Holds at most one host per name, because Host.Name is the key; Hosts, addHost and
        /// removeHost each lock on this dictionary before touching it.
        /// </summary>
        private Dictionary<string, Host> hosts = new Dictionary<string, Host>();
        /// <summary>
        /// The folder and file name of the host list, joined with the platform separator to form
        /// the full path. When both are null, as with the parameterless constructor, loading and
        /// saving are skipped and hosts live only in memory.
        /// </summary>
        private string hostsConfigPath;
        private string hostsConfigFile;

		public HostService(string hostsConfigPath,string hostsConfigFile)
        {
            this.hostsConfigPath = hostsConfigPath;
            this.hostsConfigFile = hostsConfigFile;
        }

        public HostService() : this(null, null)
        {
        }

        /// <summary>
        /// This is the only caller of loadHosts, so no hosts come from the file until it has run.
        /// </summary>
        public void startup()
		{
            loadHosts();
        }

        /// <summary>
        /// Each host_ handler re-raises a Host event of the same name on this service unchanged;
        /// the null check skips the raise when nobody has subscribed.
        /// </summary>
        private void host_ProbeAdded(Host host,Probe probe)
        {
            if(ProbeAdded!=null)
            {
                ProbeAdded(host, probe);
            }
        }

        private void host_ProbeRemoved(Host host, Probe probe)
        {
            if(ProbeRemoved != null)
            {
                ProbeRemoved(host,probe);
            }
        }

        private void host_PortActivated(Host host,Probe probe,Port port)
        {
            if(PortActivated!=null)
            {
                PortActivated(host, probe, port);
            }
        }

        private void host_PortDeactivated(Host host, Probe probe, Port port)
        {
            if(PortDeactivated!=null)
            {
                PortDeactivated(host,probe,port);
            }
        }

        private void host_CallChanged(Host host,Probe probe,Port port,Call call, recsClient.QueueLineState.CallState callState)
        {
            if(CallChanged != null)
            {
                CallChanged(host,probe,port,call,callState);
            }
        }

        private void host_HostConnected(Host host)
        {
            if (HostConnected != null)
            {
                HostConnected(host);
            }
        }

        private void host_HostDisconnected(Host host)
        {
            if(HostDisconnected!=null)
            {
                HostDisconnected(host);
            }
        }

        private void loadHosts()
        {
            // Runs when either setting is non-null. For example, path "cfg" and file "hosts.xml"
            // read cfg\hosts.xml on Windows.
            if ((hostsConfigPath != null) || (hostsConfigFile != null))
            {
                try
                {
                    System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                    document.Load(hostsConfigPath + System.IO.Path.DirectorySeparatorChar + hostsConfigFile);

                    // Walks only the direct children of the root element. A child counts when it
                    // is named host and carries both name and port attributes, as in <host
                    // name="x" port="20000"/>; any other node is passed over.
                    for (System.Xml.XmlNode node = document.DocumentElement.FirstChild; node != null; node = node.NextSibling)
                    {
                        if ((node.Name == "host") && (node.Attributes["name"] != null) && (node.Attributes["port"] != null))
                        {
                            // A port that is not a whole number is skipped, so later hosts in the
                            // file are still loaded.
                            int port;
                            if (Int32.TryParse(node.Attributes["port"].Value, out port))
                            {
                                addHost(node.Attributes["name"].Value, port);
                            }
                        }
                    }
                }
                catch (System.IO.FileNotFoundException)
                {
                    // With a null name, addHost ignores the 20000 and builds the host with Host's
                    // parameterless constructor. saveHosts then writes it, so the file exists on
                    // the next start.
                    addHost(null, 20000);
                    saveHosts();
                }
                catch (System.IO.DirectoryNotFoundException)
                {
                    addHost(null, 20000);
                    saveHosts();
                }
                catch (System.Exception e)
                {
                    // Any other failure, such as malformed XML, is only logged; hosts added before
                    // it stay registered and startup goes on.
                    Logging.exception(e);
                }
            }
        }

        public void saveHosts()
        {
            if ((hostsConfigPath != null) || (hostsConfigFile != null))
            {
                // Takes a snapshot through Hosts, so the dictionary lock is not held while the
                // file is built and written.
                Host[] hosts = Hosts;

                try
                {
                    System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();

                    xmlDocument.AppendChild(xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null));
                    // The output is an XML declaration, then a hosts root with one host element
                    // per host carrying name and port attributes, which is the form loadHosts
                    // reads back.
                    xmlDocument.AppendChild(xmlDocument.CreateElement("hosts"));

                    foreach (Host host in hosts)
                    {
                        System.Xml.XmlNode node = xmlDocument.DocumentElement.AppendChild(xmlDocument.CreateElement("host"));
                        node.Attributes.Append(xmlDocument.CreateAttribute("name")).Value = host.Name;
                        node.Attributes.Append(xmlDocument.CreateAttribute("port")).Value = host.Port.ToString();
                    }

                    // Creates the folder when it is missing, so the first save after the not-found
                    // fallback can write its file.
                    if (!System.IO.Directory.Exists(hostsConfigPath))
                    {
                        System.IO.Directory.CreateDirectory(hostsConfigPath);
                    }

                    xmlDocument.Save(hostsConfigPath + System.IO.Path.DirectorySeparatorChar + hostsConfigFile);
                }
                catch (System.Exception e)
                {
                    // Write errors are logged rather than thrown, so shutdown still finishes.
                    Logging.exception(e);
                }
            }
        }

        /// <summary>
        /// Stops every host before saving; the saved list is whatever set is registered at that
        /// moment.
        /// </summary>
        public void shutdown()
        {
            Host[] hosts = Hosts;

            foreach (Host host in hosts)
            {
                host.stop();
            }

            saveHosts();
        }

        public Host[] Hosts
        {
            get
            {
                Host[] result;

                lock (hosts)
                {
                    // Copies the values into a new array, so callers can iterate it while hosts
                    // are added or removed.
                    result = new List<Host>(hosts.Values).ToArray();
                }

                return result;
            }
        }

        /// <summary>
        /// An empty or null name falls back to Host's parameterless constructor, and the port
        /// argument is then not used. The host is started before it is registered.
        /// </summary>
        public void addHost(string hostName,int port)
        {
            Host host;

            if (!string.IsNullOrEmpty(hostName))
            {
                host = new Host(hostName,port);
            }
            else
            {
                host = new Host();
            }

            host.start();
            addHost(host);
        }

        public void addHost(Host host)
        {
            lock (hosts)
            {
                // A host whose name is already a key is ignored: it is not stored and none of its
                // events are wired, so the existing entry keeps its place.
                if (!hosts.ContainsKey(host.Name))
                {

                    // Wiring each Host event to its matching forwarder is what makes this host's
                    // activity visible on the service's own events.
                    host.ProbeAdded += new ProbeChangedHandler(host_ProbeAdded);
                    host.ProbeRemoved += new ProbeChangedHandler(host_ProbeRemoved);
                    host.PortActivated += new PortChangedHandler(host_PortActivated);
                    host.PortDeactivated += new PortChangedHandler(host_PortDeactivated);
                    host.CallChanged += new CallChangedHandler(host_CallChanged);
                    host.HostConnected += new HostChangedHandler(host_HostConnected);
                    host.HostDisconnected += new HostChangedHandler(host_HostDisconnected);

                    hosts.Add(host.Name, host);
                }
            }
        }

        public void removeHost(Host host)
        {
            lock (hosts)
            {
                if (hosts.ContainsKey(host.Name))
                {
                    // The host is stopped before it leaves the dictionary; a host whose name is
                    // not a key is left untouched.
                    host.stop();
                    hosts.Remove(host.Name);
                }
            }
        }
	}
}
