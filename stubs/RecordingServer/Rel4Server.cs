// Stand-in for the recording server (not part of this code base): the older protocol (Rel4) of its
// RecS queues at the base port, as 020's Rel4 Queue, QueueCONFIG and QueueLineState and 009's
// recsClient queues speak it; served instead of Rel5 when the stand-in starts with --rel4. Plain TCP,
// one UTF-8 text line per message, no log-in. On connect, and again on each empty line, the service
// information: "[Devices]" ("SERIAL = ID" for each running device), "[Queues]" (CONFIG, LineState and
// the B-channel queue "ID.a/B1" of each channel of each port), "[Version]", "[End]". A line naming the
// CONFIG or LineState queue selects it; a line naming another queue (a B-channel audio queue) is
// served in Rel4Media.cs. CONFIG answers each command line (those of recS's legacyConfig) with one
// line; a refusal starts with "illegal". LineState sends the line-state events,
// "EVENT;messageTime;eventTime;SERIALPORT;QUEUE;calling;callingName;called;calledName;redirect;
// redirectName;connected;connectedName;teleservice;origination;cause;uid" (EVENT a call-state letter,
// or 1/0 for layer 1 up/down), first, on selecting, the current state of each running call. It takes
// the recording commands "K|D|S|P|M;time;SERIALPORT;uid" (keep, drop, start, stop, mute); a comment
// "N;time;;uid;note", answered with the call's event fields after "N" and the comment added; and
// extended call information "E|R|C|T|X;time;SERIALPORT;uid;eventTime;channel;callRef;parties (with
// names in the long layout);teleservice;origination;;ext0..ext9" (an empty field keeps the call's ext
// field, one of spaces loses its first space), answered with the call's event fields after "E" and its
// ten ext fields added. Both are kept in the call's row. Other client messages, and those for no
// running call, are answered "?;time;text".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json.Linq;

namespace com.selraren.RecordingServerStandIn
{
    partial class Rel4Server : TcpServer
    {
        /// <summary>The letter of each line-state event in the older protocol (020 LineStateString).</summary>
        static readonly Dictionary<string, string> letters = new Dictionary<string, string>
        {
            ["initiated"] = "I", ["alerting"] = "A", ["connectedAutomaticallyRecording"] = "C", ["connectedTaggedForDeletion"] = "K",
            ["connectedManuallyRecording"] = "S", ["connectedPaused"] = "P", ["connectedDeleted"] = "D", ["connectedMuted"] = "M",
            ["connectedLocked"] = "L", ["connectedFilteredOut"] = "X", ["connectedFax"] = "f", ["disconnected"] = "d", ["released"] = "R",
            ["retrievedAutomaticallyRecording"] = "r", ["retrievedTaggedForDeletion"] = "s", ["retrievedLocked"] = "t",
            ["retrievedFilteredOut"] = "u", ["parked"] = "p", ["l1Activated"] = "1", ["l1Deactivated"] = "0",
        };

        /// <summary>The recording command of each letter a LineState client sends (RecordingServer.ControlRecording).</summary>
        static readonly Dictionary<string, string> controls = new Dictionary<string, string>
        {
            ["K"] = "keep", ["D"] = "drop", ["S"] = "record", ["P"] = "stop", ["M"] = "mute",
        };

        readonly List<TextWriter> lineStateClients = new List<TextWriter>();

        public Rel4Server(RecordingServer server, IPAddress address, int port) : base(server, address, port)
        {
        }

        protected override void Serve(TcpClient client)
        {
            TextWriter writer = null;
            try
            {
                using (client)
                {
                    var reader = new StreamReader(client.GetStream(), new UTF8Encoding(false));
                    writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
                    string line;
                    do
                        writer.Write(ServiceInformation());
                    while ((line = reader.ReadLine()) != null && line.Length == 0);
                    if (line == "CONFIG")
                        while ((line = reader.ReadLine()) != null)
                            writer.WriteLine(Config(line));
                    else if (line == "LineState")
                    {
                        server.SubscribeLineStates(() => { lock (lineStateClients) lineStateClients.Add(writer); }, data => Send(writer, data));
                        while ((line = reader.ReadLine()) != null)
                        {
                            var answer = LineStateCommand(line.Split(';'));
                            if (answer != null)
                                lock (writer)
                                    writer.WriteLine(answer);
                        }
                    }
                    else if (line != null)
                        ServeAudioQueue(line, client.GetStream());
                }
            }
            catch
            {
            }
            finally
            {
                lock (lineStateClients)
                    lineStateClients.Remove(writer);
            }
        }

        /// <summary>Serves the audio of a B-channel queue (Rel4Media.cs).</summary>
        partial void ServeAudioQueue(string queue, Stream stream);

        static string Stamp() => DateTime.UtcNow.ToString("dd.MM.yyyy-HH:mm:ss.ffffff", System.Globalization.CultureInfo.InvariantCulture);

        string ServiceInformation()
        {
            var text = new StringBuilder("[Devices]\n");
            var queues = new StringBuilder("[Queues]\nCONFIG\nLineState\n");
            var devices = server.Devices().ToList();   // a device's id is its place among the configured ones
            for (int id = 0; id < devices.Count; id++)
            {
                if (!server.IsOperating(devices[id]))
                    continue;
                text.Append(devices[id] + " = " + id + "\n");
                var type = RecordingServer.DeviceType(devices[id]);
                for (int port = 0; port < type[0]; port++)
                    for (int channel = 1; channel <= type[1]; channel++)
                        queues.Append(id + "." + (char)('a' + port) + "/B" + channel + "\n");
            }
            return text.Append(queues).Append("[Version]\n" + RecordingServer.Version + "\n[End]\n").ToString();
        }

        string Config(string command)
        {
            try
            {
                // The older protocol has no log-in: whoever reaches the CONFIG queue may change the configuration.
                return LegacyConfig.Run(server, command, true);
            }
            catch (Exception ex)
            {
                return "illegal command " + command + ": " + ex.Message;
            }
        }

        /// <summary>Runs a command of a LineState client; its answer, or null.</summary>
        string LineStateCommand(string[] m)
        {
            string error(string text) => "?;" + Stamp() + ";" + text;
            if (m.Length < 4 || !ulong.TryParse(m[3], out var uid))
                return error("operation not supported: " + string.Join(";", m));
            if (controls.TryGetValue(m[0], out var control) && m.Length == 4)
                return server.ControlRecording(uid, control) == null ? error("call not found: " + uid) : null;
            JObject call;
            if (m[0] == "N" && m.Length == 5)
                call = server.AddToCall(uid, null, m[4]);
            else if (m[0].Length == 1 && "ERCTX".Contains(m[0]) && (m.Length == 24 || m.Length == 28))   // short (V1) or long layout: ext0..ext9 last
                call = server.AddToCall(uid, m.Skip(m.Length - 10).Select(f => f.Length == 0 ? null : f.Trim().Length == 0 ? f.Substring(1) : f).ToArray(), null);
            else
                return error("operation not supported: " + string.Join(";", m));
            if (call == null)
                return error("call not found: " + uid);
            return m[0] == "N" ? Message("N", call) + ";" + ((string)call["comment"]).Replace(';', ' ')
                : Message("E", call) + ";" + string.Join(";", call["ext"].Select(f => ((string)f ?? "").Replace(';', ' ')));
        }

        /// <summary>The fields of a line-state event (as RecordingServer makes it for Rel5) after the given letter.</summary>
        string Message(string letter, JObject data)
        {
            // source: SERIAL.p/B1 (a call's channel) or SERIAL.p/D (the port's layer 1)
            var source = ((string)data["source"]).Split('.', '/');
            return string.Join(";", new[] { letter, (string)data["messageTime"], (string)data["timestamp"], source[0] + source[1].ToUpperInvariant(),
                server.Devices().ToList().IndexOf(source[0]) + "." + source[1] + "/" + source[2] }
                .Concat(new[] { "callingParty", "callingPartyName", "calledParty", "calledPartyName", "redirectParty", "redirectPartyName",
                    "connectedParty", "connectedPartyName", "teleservice", "origination", "cause", "uid" }.Select(f => ((string)data[f] ?? "").Replace(';', ' '))));
        }

        /// <summary>Sends a line-state event to the LineState clients.</summary>
        public void LineStateEvent(JObject data)
        {
            TextWriter[] clients;
            lock (lineStateClients)
                clients = lineStateClients.ToArray();
            foreach (var writer in clients)
                Send(writer, data);
        }

        void Send(TextWriter writer, JObject data)
        {
            if (!letters.TryGetValue((string)data["eventName"] ?? "", out var letter))
                return;
            try
            {
                lock (writer)
                    writer.WriteLine(Message(letter, data));
            }
            catch
            {
            }
        }
    }
}
