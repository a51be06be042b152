/*
 * Keeps one connection to a recording server at a name and port, builds probes, ports and channels
 * from the server's queue information, and relays probe, port, call and host changes to
 * subscribers. connect opens a port name resolver, then a Queue to read device and queue data,
 * then the line state tracker client. start then starts the probes and a background thread that
 * calls check every ten seconds, which reconnects when the host is down and calls update when it
 * is up. update re-reads the queue data and compares it with the current probes by Id.
 * queueSemaphore serializes connect, disconnect and update, a lock on the probes list guards that
 * list, and events go through the SynchronizationContext captured in the constructor when there is
 * one.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using com.selraren.recsClient;

namespace com.selraren.Data
{
    public class Host
    {
        private string name = string.Empty;
        private int port = 20000;
        private bool connected = false;
        private object tag = null;

        /// <summary>
        /// Guarded by locking the list object itself; Probes hands out a copy, so callers never
        /// enumerate the live list.
        /// </summary>
        private List<Probe> probes = new List<Probe>();

        /// <summary>
        /// Open only while connected; _disconnect disposes it and sets it back to null, and update
        /// does nothing while it is null.
        /// </summary>
        private Queue queue = null;
        /// <summary>
        /// Lock object taken by connect, disconnect and update, so a reconnect never overlaps a
        /// refresh of the queue data.
        /// </summary>
        private object queueSemaphore = new object();
        /// <summary>
        /// Created once in the constructor and reused across reconnects; its connect, start and
        /// stop are called again on each cycle.
        /// </summary>
        private LineStateTrackerClient lineStateTrackerClient = null;
        /// <summary>
        /// Supplies port names and per-port flags while ports are built; if it can't be created,
        /// connect returns false without logging.
        /// </summary>
        private PortNameResolver portNameResolver = null;
        /// <summary>
        /// Background checker, created by the first start and cleared by stop.
        /// </summary>
        private Thread thread = null;

        /// <summary>
        /// Captured from the constructing thread; when not null, every event is posted to it
        /// instead of raised on the calling thread.
        /// </summary>
        SynchronizationContext synchronizationContext = null;

        public event ProbeChangedHandler ProbeAdded;
        public event ProbeChangedHandler ProbeRemoved;

        public event PortChangedHandler PortActivated;
        public event PortChangedHandler PortDeactivated;

        public event CallChangedHandler CallChanged;

        public event HostChangedHandler HostConnected;
        public event HostChangedHandler HostDisconnected;

        /// <summary>
        /// The tracker's CallChanged is subscribed once here, so the subscription survives every
        /// connect and disconnect.
        /// </summary>
        public Host(string name, int port)
        {
            Logging.debug("New host " + name + " (" + port.ToString() + ")");

            synchronizationContext = SynchronizationContext.Current;

            this.name = name;
            this.port = port;
            this.lineStateTrackerClient = new LineStateTrackerClient(this);
            lineStateTrackerClient.CallChanged += new LineStateTrackerClient.CallChangedHandler(lineStateTrackerClient_CallChanged);
        }

        /// <summary>
        /// Defaults to localhost on port 20000.
        /// </summary>
        public Host()
            : this("localhost", 20000)
        { }

        public string Name
        {
            get { return name; }
            // Changing the name tears down the current connection without taking queueSemaphore;
            // the next connect uses the new name.
            set { name = value; _disconnect(); }
        }
        public int Port
        {
            get { return port; }
            // Unlike Name, changing the port keeps the current connection; it takes effect at the
            // next connect.
            set { port = value; }
        }
        public bool Connected
        {
            get { return connected; }
        }
        public Probe[] Probes
        {
            get
            {
                lock (probes)
                {
                    // The copy is taken under the lock, so callers can enumerate it while update
                    // changes the list.
                    return probes.ToArray();
                }
            }
        }
        public object Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }


        /// <summary>
        /// Returns true only when resolver, queue and line state tracker all connect, and any
        /// earlier connection is torn down first. HostConnected and then ProbeAdded for each probe
        /// are raised after queueSemaphore is released.
        /// </summary>
        public bool connect()
        {
            bool ret = false;

            Logging.debug("Connecting host " + Name);

            List<Queue.DeviceInfo> ds;
            List<Queue.QueueInfo> qs;

            lock (queueSemaphore)
            {
                // Raises ProbeRemoved and HostDisconnected first if the host was connected.
                _disconnect();

                // resolver
                try
                {
                    // A failing constructor leaves the resolver null, and connect then returns
                    // false.
                    portNameResolver = new PortNameResolver(name, port);
                }
                catch
                {
                    portNameResolver = null;
                }

                if (portNameResolver != null)
                {

                    // queue (need to to this first, since the server might still be running while the queue is gone)
                    // the server might get a new queue / dsiconnect while we get the queueinfo, so protect this with the semaphore
                    try
                    {
                        queue = new Queue(name, port);
                    }
                    catch
                    {
                        queue = null;
                    }

                    if (queue != null)
                    {
                        lock (probes)
                        {
                            // The list is rebuilt under the probe lock, so readers never see it
                            // half filled.
                            queue.getQueueInformation(out ds, out qs);

                            // Replaces the whole list; any removal events for the old probes were
                            // already raised by _disconnect above.
                            probes.Clear();
                            probes.AddRange(createProbesAndPortsFromQueues(ds, qs));

                            // linestatetracker client
                            if (lineStateTrackerClient.connect())
                            {
                                // connected is set only after the tracker connects, so when the
                                // tracker fails, _disconnect below finds connected false and
                                // raises no removal events.
                                connected = true;
                                ret = true;
                            }
                            else
                            {
                                Logging.error("could not connect to line state tracker");

                                _disconnect();
                            }
                        }
                    }
                    else
                    {
                        Logging.error("could not connect to server");
                        _disconnect();
                    }
                }
            }

            if (ret)
            {
                // HostConnected is raised or queued before any ProbeAdded.
                OnHostConnected(this);


                foreach (Probe probe in probes)
                {
                    OnProbeAdded(this, probe);
                }
            }

            return ret;
        }
        /// <summary>
        /// Takes no lock; callers that need it serialized use disconnect. The tracker is always
        /// stopped and the queue disposed, but ProbeRemoved for each probe and HostDisconnected are
        /// raised only when connected was true, and the probes list itself is kept.
        /// </summary>
        public void _disconnect()
        {
            if (portNameResolver != null)
            {
                portNameResolver = null;
            }
            lineStateTrackerClient.stop();

            if (queue != null)
            {
                queue.Dispose();
                queue = null;
            }

            if (connected)
            {
                connected = false;

                foreach (Probe probe in probes)
                {
                    OnProbeRemoved(this, probe);
                }
                OnHostDisconnected(this);
            }
        }
        /// <summary>
        /// Locked wrapper around _disconnect.
        /// </summary>
        public void disconnect()
        {
            lock (queueSemaphore)
            {
                _disconnect();
            }
        }
        #region Events
        /// <summary>
        /// Each On method either posts the raise to the captured context, where the handler list is
        /// read when the posted callback runs, or raises it at once on the current thread.
        /// </summary>
        private void OnProbeAdded(Host host, Probe probe)
        {
            if (this.synchronizationContext != null)
            {
                this.synchronizationContext.Post((a) => { if (this.ProbeAdded != null) this.ProbeAdded(host, probe); }, null);
            }
            else
            {
                if (this.ProbeAdded != null) this.ProbeAdded(host, probe);
            }
        }
        private void OnProbeRemoved(Host host, Probe probe)
        {
            if (this.synchronizationContext != null)
            {
                this.synchronizationContext.Post((a) => { if (this.ProbeRemoved != null) this.ProbeRemoved(host, probe); }, null);
            }
            else
            {
                if (this.ProbeRemoved != null) this.ProbeRemoved(host, probe);
            }
        }
        private void OnPortActivated(Host host, Probe probe, Port port)
        {
            if (this.synchronizationContext != null)
            {
                this.synchronizationContext.Post((a) => { if (this.PortActivated != null) this.PortActivated(host, probe, port); }, null);
            }
            else
            {
                if (this.PortActivated != null) this.PortActivated(host, probe, port);
            }
        }
        private void OnPortDeactivated(Host host, Probe probe, Port port)
        {
            if (this.synchronizationContext != null)
            {
                this.synchronizationContext.Post((a) => { if (this.PortDeactivated != null) this.PortDeactivated(host, probe, port); }, null);
            }
            else
            {
                if (this.PortDeactivated != null) this.PortDeactivated(host, probe, port);
            }
        }
        private void OnCallChanged(Host host, Probe probe, Port port, Call call, QueueLineState.CallState callState)
        {
            if (this.synchronizationContext != null)
            {
                this.synchronizationContext.Post((a) => { if (this.CallChanged != null) this.CallChanged(host, probe, port, call, callState); }, null);
            }
            else
            {
                if (this.CallChanged != null) this.CallChanged(host, probe, port, call, callState);
            }
        }

        private void OnHostConnected(Host host)
        {
            if (this.synchronizationContext != null)
            {
                this.synchronizationContext.Post((a) => { if (this.HostConnected != null) this.HostConnected(host); }, null);
            }
            else
            {
                if (this.HostConnected != null) this.HostConnected(host);
            }
        }
        private void OnHostDisconnected(Host host)
        {
            if (this.synchronizationContext != null)
            {
                this.synchronizationContext.Post((a) => { if (this.HostDisconnected != null) this.HostDisconnected(host); }, null);
            }
            else
            {
                if (this.HostDisconnected != null) this.HostDisconnected(host);
            }
        }

        #endregion

        #region Start/stop/check

        /// <summary>
        /// Runs check every ten seconds for the life of the thread. A ThreadAbortException from
        /// stop is rethrown past the inner handler and swallowed by the outer one so the thread
        /// ends quietly. Any other exception stops the tracker and probes and marks the host
        /// disconnected; the sleep is skipped, so the next pass and its reconnect attempt run at
        /// once.
        /// </summary>
        private void checkThread()
        {
            try
            {
                while(true)
                {
                    try
                    {
                        check();

                        Thread.Sleep(10000);
                    }
                    catch (ThreadAbortException tae)
                    {
                        throw tae;
                    }
                    catch (Exception exc)
                    {
                        stopLinestateTrackerAndProbes();
                        Logging.exception(exc);
                    }
                }
            }
            catch (ThreadAbortException)
            { }
        }

        /// <summary>
        /// When connected, a failed update stops the tracker and probes and disconnects; when not,
        /// a successful connect is followed by start, which starts the probes and tracker but makes
        /// no second thread while one exists.
        /// </summary>
        private void check()
        {
            Logging.debug("Checking host " + Name + " (" + (Connected ? "connected" : "not connected") + ")");

            if (Connected)
            {
                if (!update())
                {
                    stopLinestateTrackerAndProbes();

                    disconnect();
                }
            }
            else
            {
                if (connect())
                {
                    start();
                }
            }
        }

        /// <summary>
        /// Returns false when not connected or when reading the queue fails; on failure every probe
        /// is stopped and the connection torn down. Otherwise it builds fresh probes and compares
        /// them by Id with the current ones: a new Id is added, a missing Id is removed, and a
        /// probe whose ChannelCount changed is replaced by the fresh object. Probes that match keep
        /// their existing objects, and the fresh duplicates are dropped.
        /// </summary>
        public bool update()
        {
            bool ret = false;

            List<Queue.DeviceInfo> ds;
            List<Queue.QueueInfo> qs;
            Probe[] ps;

            List<Probe> newProbes, deleteProbes;

            lock (queueSemaphore)
            {
                if (connected && queue != null)
                {
                    try
                    {
                        queue.getQueueInformation(out ds, out qs);

                        ps = createProbesAndPortsFromQueues(ds, qs);

                        newProbes = new List<Probe>();
                        deleteProbes = new List<Probe>();

                        lock (probes)
                        {
                            // Example: current Ids 1 (4 channels) and 2 (8), fresh Ids 1 (4), 2
                            // (6) and 3 (2). Probe 1 stays as is, old 2 goes into deleteProbes,
                            // and fresh 2 and 3 go into newProbes.
                            foreach (Probe p1 in ps)
                            {
                                bool exists = false;

                                foreach (Probe p2 in probes)
                                {
                                    if (p2.Id == p1.Id)
                                    {
                                        if (p2.ChannelCount != p1.ChannelCount)
                                        {
                                            // sth changed (ports faulty, etc)
                                            deleteProbes.Add(p2);
                                            newProbes.Add(p1);
                                        }

                                        exists = true;
                                        break;
                                    }
                                }

                                if (!exists)
                                {
                                    newProbes.Add(p1);
                                }
                            }

                            // Second pass finds current probes whose Id the server no longer
                            // reports.
                            foreach (Probe p2 in probes)
                            {
                                bool exists = false;

                                foreach (Probe p1 in ps)
                                {
                                    if (p2.Id == p1.Id)
                                    {
                                        exists = true;
                                        break;
                                    }
                                }

                                if (!exists)
                                {
                                    deleteProbes.Add(p2);
                                }
                            }
                        }

                        // Removals run before additions, so a replaced probe's old object is
                        // announced and stopped before its successor is started and announced.
                        foreach (Probe probe in deleteProbes)
                        {
                            // Each list change takes the probe lock only briefly; starting,
                            // stopping and events run outside it.
                            lock (probes)
                            {
                                probes.Remove(probe);
                            }

                            probeRemoved(probe);
                        }

                        foreach (Probe p in newProbes)
                        {
                            lock (probes)
                            {
                                probes.Add(p);
                            }
                            probeAdded(p);
                        }

                        ret = true;
                    }
                    catch
                    {
                        lock (probes)
                        {
                            foreach (Probe p in probes)
                            {
                                stopProbe(p);
                            }
                        }
                        _disconnect();
                    }
                }
            }

            return ret;
        }
        /// <summary>
        /// Starts the probes only while connected but always starts the tracker client. The checker
        /// thread is made once, as a background thread, so it does not keep the process alive.
        /// </summary>
        public void start()
        {
            Logging.debug("Starting host " + Name + " (" + (connected ? "connected" : "not connected") + ")");

            lock (probes)
            {
                if (connected)
                {
                    foreach (Probe p in probes)
                    {
                        startProbe(p);
                    }
                }
            }

            lineStateTrackerClient.start();

            if (thread == null)
            {
                thread = new Thread(new ThreadStart(checkThread));

                thread.IsBackground = true;
                thread.Start();
            }
        }
        /// <summary>
        /// Subscribes this host to the probe's port changes before starting it; exceptions from
        /// either step are swallowed.
        /// </summary>
        private void startProbe(Probe probe)
        {
            Logging.debug("Starting probe " + probe.Name);

            try
            {
                probe.PortActivated += new Probe.PortChangedHandler(probe_PortActivated);
                probe.PortDeactivated += new Probe.PortChangedHandler(probe_PortDeactivated);

                probe.start();
            }
            catch
            { }
        }
        /// <summary>
        /// Clears connected without raising ProbeRemoved or HostDisconnected and leaves the queue
        /// open, unlike _disconnect; the probes are stopped only if the host was connected.
        /// </summary>
        private void stopLinestateTrackerAndProbes()
        {
            lineStateTrackerClient.stop();

            lock (probes)
            {
                if (connected)
                {
                    foreach (Probe p in probes)
                    {
                        stopProbe(p);
                    }
                    connected = false;
                }
            }
        }
        /// <summary>
        /// Aborts the checker thread and then stops the tracker and probes; the queue stays open
        /// and no disconnect events are raised.
        /// </summary>
        public void stop()
        {

            Logging.debug("Stopping host " + Name + " (" + (connected ? "connected" : "not connected") + ")");

            if (thread != null)
            {
                if (thread.ThreadState != ThreadState.Stopped)
                {
                    lock (this)
                    {
                        thread.Abort();
                    }
                }
                thread = null;
            }

            stopLinestateTrackerAndProbes();
        }

        /// <summary>
        /// The new delegates compare equal to the ones added in startProbe (same target and
        /// method), so these lines undo those subscriptions. Exceptions are swallowed.
        /// </summary>
        private void stopProbe(Probe probe)
        {
            try
            {
                probe.PortActivated -= new Probe.PortChangedHandler(probe_PortActivated);
                probe.PortDeactivated -= new Probe.PortChangedHandler(probe_PortDeactivated);

                probe.stop();
            }
            catch
            { }
        }

        /// <summary>
        /// A new probe is started before subscribers hear ProbeAdded, while a removed one is
        /// announced before it is stopped.
        /// </summary>
        private void probeAdded(Probe probe)
        {
            startProbe(probe);

            OnProbeAdded(this, probe);
        }
        private void probeRemoved(Probe probe)
        {
            OnProbeRemoved(this, probe);

            stopProbe(probe);
        }

        private void probe_PortActivated(Probe probe, Port port)
        {
            OnPortActivated(this, probe, port);
        }
        /// <summary>
        /// A deactivated port triggers an immediate check on the thread that raised the event,
        /// instead of waiting for the next ten-second pass.
        /// </summary>
        private void probe_PortDeactivated(Probe probe, Port port)
        {
            OnPortDeactivated(this, probe, port);

            check();
        }
        private void lineStateTrackerClient_CallChanged(Probe probe, Port port, Call call, QueueLineState.CallState callState)
        {
            OnCallChanged(this, probe, port, call, callState);
        }

        #endregion

        #region shared

        /// <summary>
        /// Builds probes in three passes. First comes one Probe per device, keyed by device id,
        /// where a repeated id makes Dictionary.Add throw. Next comes one Port per recorder-port
        /// queue, keyed as "deviceId.port" and named and flagged through portNameResolver. Last
        /// comes one Channel for each recorder-port or channel-offset queue whose port key exists.
        /// </summary>
        private Probe[] createProbesAndPortsFromQueues(List<Queue.DeviceInfo> devices, List<Queue.QueueInfo> queues)
        {
            List<Probe> probes = new List<Probe>();
            Dictionary<int, Probe> probesById = new Dictionary<int, Probe>();
            Dictionary<string, Port> portsById = new Dictionary<string, Port>();

            foreach (Queue.DeviceInfo device in devices)
            {
                Probe p = new Probe(this, device.id, device.serial);
                probesById.Add(device.id, p);
            }

            foreach (Queue.QueueInfo queue in queues)
            {
                if (probesById.ContainsKey(queue.deviceId))
                {
                    Probe p = probesById[queue.deviceId];

                    switch (queue.protocol)
                    {
                        case Queue.QueueProtocol.QUEUE_PROTOCOL_RECORDERPORT:
                            // A second recorder-port queue for the same device and port is logged
                            // and skipped, so the first port is kept.
                            if (!portsById.ContainsKey(queue.deviceId + "." + queue.port))
                            {
                                // Needs portNameResolver set; connect creates it before the queue,
                                // and update runs only while connected.
                                string portname = portNameResolver.getPortName(p.Name, queue.name);
                                bool canControlRecording = portNameResolver.canControlRecording(p.Name, queue.name);
                                bool hasUserPriority = portNameResolver.hasUserPriority(p.Name, queue.name);
                                int disconnectWaitingCount = portNameResolver.disconnectWaiting(p.Name, queue.name);

                                Port po = new Port(p, queue.port, portname, canControlRecording, disconnectWaitingCount, hasUserPriority);

                                portsById.Add(queue.deviceId + "." + queue.port, po);

                                p.addPort(po);
                            }
                            else
                            {
                                Logging.error("Service reported the same port more than once " + queue.deviceId + "." + queue.port);
                            }
                            break;
                    }
                }
            }

            // Example: device 5 with a recorder-port queue for port 1 channel 0 and a
            // channel-offset queue for port 1 channel 1 gives port "5.1" with two channels. A
            // channel-offset queue whose port has no recorder-port queue adds nothing.
            foreach (Queue.QueueInfo queue in queues)
            {
                if (portsById.ContainsKey(queue.deviceId + "." + queue.port))
                {
                    Port po = portsById[queue.deviceId + "." + queue.port];

                    switch (queue.protocol)
                    {
                        case Queue.QueueProtocol.QUEUE_PROTOCOL_RECORDERPORT:
                            break;
                        case Queue.QueueProtocol.QUEUE_PROTOCOL_CHANNEL_OFFSET:
                            break;
                        // Queues of any other protocol add no channel.
                        default:
                            continue;
                    }

                    if (po != null)
                    {
                        // channel
                        Channel c = new Channel(po, queue.channel, queue.name);

                        po.addChannel(c);
                    }
                }
            }

            // look for probes w/ no ports (occurs if we didnt have any ports)
            foreach (Probe probe in probesById.Values)
            {
                // Only probes with at least one channel are returned, so a device with no recorder
                // ports never becomes a probe.
                if (probe.ChannelCount != 0)
                {
                    probes.Add(probe);
                }
            }


            return probes.ToArray();
        }

        /// <summary>
        /// Adds each probe's counts onto the values passed in without resetting them, so callers
        /// start from zero.
        /// </summary>
        public void getChannelStatistics(ref int channelsConnected, ref int channelsUsed, ref int channelsAvailable)
        {
            foreach (Probe p in probes)
            {
                p.getChannelStatistics(ref channelsConnected, ref channelsUsed, ref channelsAvailable);
            }
        }

        /// <summary>
        /// Returns the first port any probe matches, or null when none does.
        /// </summary>
        public Port lookUpPort(string serial, string portName)
        {
            Port opr = null;

            lock (probes)
            {
                foreach (Probe p in probes)
                {
                    Port po = p.lookUpPort(serial, portName);

                    if (po != null)
                    {
                        opr = po;
                        break;
                    }
                }
            }

            return opr;
        }

        /// <summary>
        /// The recording commands pass straight to the line state tracker client and do not check
        /// Connected.
        /// </summary>
        public void keepRecording(string serial, string portName, ulong uid)
        {
            lineStateTrackerClient.keepRecording(serial, portName, uid);
        }
        public void dropRecording(string serial, string portName, ulong uid)
        {
            lineStateTrackerClient.dropRecording(serial, portName, uid);
        }

        public void startRecording(string serial, string portName, ulong uid)
        {
            lineStateTrackerClient.startRecording(serial, portName, uid);
        }
        public void stopRecording(string serial, string portName, ulong uid)
        {
            lineStateTrackerClient.stopRecording(serial, portName, uid);
        }

        public void muteRecording(string serial, string portName, ulong uid)
        {
            lineStateTrackerClient.muteRecording(serial, portName, uid);
        }
        public void addNotes(string serial, string portName, ulong uid, string note, string additionalNote)
        {
            lineStateTrackerClient.addNotes(serial, portName, uid, note, additionalNote);
        }
        #endregion
    }
}
