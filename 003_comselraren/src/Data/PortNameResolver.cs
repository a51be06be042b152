/*
 * Resolves a probe name and queue name into port settings read from a registry reached by host
 * name and port, and caches each resolved entry in a list. Every public getter goes through
 * lookupPortEntry, which scans the cache and otherwise builds an entry from registry values. When
 * a queue name does not split into three parts, no entry is built or cached, so the getter returns
 * its fallback (the queue name, false, false or 3) and repeats the attempt on each call. reset
 * empties the cache so that later lookups read the registry again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.selraren.recsClient;





    namespace com.selraren.Data
{
    #region PortNameResolver
    internal class PortNameResolver
    {
        private registry registry;

        private List<PortEntry> portEntries = new List<PortEntry>();

        public PortNameResolver(string hostName, int port)
        {
            registry = new registry(hostName, port);            
        }

        public void reset()
        {
            portEntries.Clear();
        }

        [Flags]
        private enum manualControlMode
        {
            DTMF                = 1,
            Client              = 2,
            Manual              = 4,
            UserPriority        = 8
        }

        /// <summary>
        /// Builds the registry key prefix for a port: the text before the first '-' is the probe
        /// part, and the letter after it picks port0 to port7. For example, "P1-C" gives "P1" +
        /// Delimiter + "port2" + Delimiter.
        /// </summary>
        private string registryKeyFromDeviceString(string str, registry registry)
        {
            string[] tmp;
            string regPath = "";

            // Only the first '-' splits, so a probe name "P-1" with letter "A" leaves "1-A" as the
            // letter part, which hits the default and gives port0.
            tmp = str.Split(new char[] { '-' }, 2);
            switch (tmp[1])
            {
                case    "A":
                        regPath = "port0";
                        break;
                case    "B":
                        regPath = "port1";
                        break;
                case    "C":
                        regPath = "port2";
                        break;
                case    "D":
                        regPath = "port3";
                        break;
                case    "E":
                        regPath = "port4";
                        break;
                case    "F":
                        regPath = "port5";
                        break;
                case    "G":
                        regPath = "port6";
                        break;
                case    "H":
                        regPath = "port7";
                        break;
                default:
                        regPath = "port0";
                        break;
            }
            return (tmp[0] + registry.Delimiter + regPath + registry.Delimiter);
        }

        public string getPortName(string probeName, string queueName)
        {
            PortEntry portEntry = lookupPortEntry(probeName, queueName);

            if (portEntry == null)
                return queueName;
            else
                return portEntry.PortName;
        }

        public bool canControlRecording(string probeName, string queueName)
        {
            PortEntry portEntry = lookupPortEntry(probeName, queueName);

            if (portEntry == null)
                return false;
            else
                return portEntry.CanControlRecording;
        }


        public bool hasUserPriority(string probeName, string queueName)
        {
            PortEntry portEntry = lookupPortEntry(probeName, queueName);

            if (portEntry == null)
                return false;
            else
                return portEntry.UserPriority;
        }

        public int disconnectWaiting(string probeName, string queueName)
        {
            PortEntry portEntry = lookupPortEntry(probeName, queueName);

            // Fallback wait value when no entry exists, matching the default used when the
            // registry value cannot be read.
            if (portEntry == null)
                return 3;
            else
                return portEntry.DisconnectWaiting;
        }

        /// <summary>
        /// Entries match on ordinal equality of both names; a miss falls through to
        /// createPortEntry, which may return null.
        /// </summary>
        private PortEntry lookupPortEntry(string probeName, string queueName)
        {
            foreach (PortEntry portEntry in portEntries)
            {
                if (portEntry.ProbeName == probeName && portEntry.QueueName == queueName)
                    return portEntry;
            }
            return createPortEntry(probeName, queueName);
        }

        private PortEntry createPortEntry(string probeName, string queueName)
        {
            PortEntry portEntry = null;

            char[] SPLIT = { '.', '/' };
            // Example: "S0.b/x" splits on '.' and '/' into "S0", "b", "x"; the middle token,
            // upper-cased to "B", selects port1.
            string[] tokens = queueName.Split(SPLIT);

            if(tokens.Length == 3)
            {
                string portid = registryKeyFromDeviceString(probeName + "-" + tokens[1].ToUpper(), registry);
                string portName = registry.GetString(portid + "Name");
                int disconnectWaiting;
                try
                {
                    // A registry read that throws leaves the wait at 3 instead of failing the
                    // whole entry.
                    disconnectWaiting = registry.GetInt(portid + "disconnectWaiting");
                }
                catch { disconnectWaiting = 3; }
                // Unlike the wait value, this read is not guarded, so a failure here propagates to
                // the caller.
                manualControlMode controlMode = (manualControlMode)registry.GetInt(portid + "controlMode");
                // Example: controlMode 10 sets Client and UserPriority, so both flags are true; 6
                // sets Client but not UserPriority.
                bool canControlRecording = (controlMode & manualControlMode.Client) == manualControlMode.Client;
                bool userPriority = (controlMode & manualControlMode.UserPriority) == manualControlMode.UserPriority;
                
                portEntry = new PortEntry(probeName, queueName, portName, canControlRecording, disconnectWaiting, userPriority);
                
                // Only entries built from a three-part queue name are cached.
                portEntries.Add(portEntry);
            }
            return portEntry;
        }

        private class PortEntry
        {
            public PortEntry(string probeName, string queueName, string portName, bool canControlRecording, int disconnectWaiting, bool userPriority)
            {
                this.ProbeName = probeName;
                this.QueueName = queueName;
                this.PortName = portName;
                this.CanControlRecording = canControlRecording;
                this.UserPriority = userPriority;
                this.DisconnectWaiting = disconnectWaiting;
            }
            

            public string ProbeName { get; set; }
            public string QueueName { get; set; }
            public string PortName { get; set; }
            public bool CanControlRecording { get; set; }

            public bool UserPriority { get; set; }

            public int DisconnectWaiting { get; set; }
        }
    }
    #endregion
}
