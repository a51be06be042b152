// Stand-in for the recording server (not part of this code base): the text commands of recS's
// legacyConfig request, as 020's RecServiceClient sends them: configuration values and keys
// (?d ?s ?t !d !s !t !k ?k ?e), devices (!n !x !r ?o ?a !a ?c ?y !g), the server's file system under
// its data directory (?v ?p ?f !p), system information (?i ?m ?j) and the licence commands, which
// always refuse.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

namespace com.selraren.RecordingServerStandIn
{
    static class LegacyConfig
    {
        static readonly string[] licenceCommands = { "alloc resource", "check resource handle", "deregister license", "disable alloc timeout",
            "free resource", "get alloc timeout", "get license info", "list hardware ids", "list licenses", "probe license", "read license",
            "register license", "?l" };

        public static string Run(RecordingServer server, string cmdLine, bool canModify)
        {
            var state = server.State;
            var licence = licenceCommands.FirstOrDefault(cmdLine.StartsWith);
            if (licence != null)
                throw new RpcError(34, licence == "check resource handle" ? "invalid resource handle" : "no licence");
            if (cmdLine.Length < 2)
                throw new RpcError(15);
            string op = cmdLine.Substring(0, 2), arg = cmdLine.Substring(2);
            if (op[0] == '!' && !canModify)
                throw new RpcError(34);
            int eq = arg.IndexOf('=');
            string name = eq < 0 ? arg : arg.Substring(0, eq), value = eq < 0 ? null : arg.Substring(eq + 1);
            switch (op)
            {
                case "?d":
                case "?s":
                case "?t":
                    return state.GetValue(arg) ?? throw new RpcError(15, "no such value: " + arg);
                case "!d":
                case "!s":
                case "!t":
                    if (value == null || (op == "!d" && !int.TryParse(value, out _) && !uint.TryParse(value, out _)))
                        throw new RpcError(15);
                    state.SetValue(name, value);
                    return "OK";
                case "!k":
                    return state.Delete(arg) ? "OK" : throw new RpcError(15, "no such key or value: " + arg);
                case "?k":
                case "?e":
                    lock (state)
                    {
                        var key = state.FindKey(arg) ?? throw new RpcError(15, "no such key: " + arg);
                        var prefix = string.Join("/", State.Split(arg));
                        return op == "?e" ? string.Join(",", key.Values.Keys)
                            : string.Join(",", key.Keys.Keys.Select(k => prefix.Length > 0 ? prefix + "/" + k : k));
                    }
                case "?o":
                    return string.Join(",", server.Devices().Where(server.IsOperating));
                case "!g":
                    return "OK";
                case "!n":
                    if (value == null || RecordingServer.DeviceType(name) == null)
                        throw new RpcError(15, "unknown device type: " + name);
                    int bar = value.IndexOf('|');
                    server.AddDevice(name, bar < 0 ? value : value.Substring(0, bar));
                    if (bar >= 0)
                        state.SetValue(name + "/hash", value.Substring(bar + 1));
                    return "OK";
                case "!x":
                case "!r":
                    // A restart also stops a device that was just removed.
                    if (op == "!x" && !server.Devices().Contains(arg, StringComparer.OrdinalIgnoreCase))
                        throw new RpcError(15, "no such device: " + arg);
                    if (op == "!x")
                        state.Delete(arg);
                    return "OK";
                case "?a":
                    // A device that is not there has no arguments (-1).
                    return state.GetValue(arg + "/args") ?? (server.Devices().Contains(arg, StringComparer.OrdinalIgnoreCase) ? "0" : "-1");
                case "!a":
                    if (value == null || !int.TryParse(value, out _))
                        throw new RpcError(15);
                    state.SetValue(name + "/args", value);
                    return "OK";
                case "?c":
                    var parts = arg.Split('/');
                    var type = RecordingServer.DeviceType(parts[0]) ?? throw new RpcError(15, "no such device: " + parts[0]);
                    return parts.Length > 1 ? state.GetValue(parts[0] + "/port" + parts[1] + "/channelLimit") ?? type[1].ToString() : throw new RpcError(15);
                case "?y":
                    var line = arg.Split('/');
                    if (line.Length < 2 || !int.TryParse(line[1], out var linePort) || !server.Devices().Contains(line[0], StringComparer.OrdinalIgnoreCase)
                        || linePort < 0 || linePort >= RecordingServer.DeviceType(line[0])[0])
                        throw new RpcError(15, "no such port: " + arg);
                    return server.LineVoltage(line[0], linePort).ToString();
                case "?v":
                    return "";   // one file system without volumes
                case "?p":
                case "?f":
                    var dir = LocalPath(server, arg);
                    if (!Directory.Exists(dir))
                        throw new RpcError(4);
                    return string.Join(";", (op == "?p" ? Directory.GetDirectories(dir) : Directory.GetFiles(dir)).Select(Path.GetFileName).OrderBy(n => n));
                case "!p":
                    Directory.CreateDirectory(LocalPath(server, arg));
                    return "OK";
                case "?i":
                    return string.Join(",", NetworkInterface.GetAllNetworkInterfaces().Select(i => i.Name));
                case "?m":
                    var nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(i => i.Name == arg) ?? throw new RpcError(15, "no such interface: " + arg);
                    return string.Join(":", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("x2")));
                case "?j":
                    using (var sha = SHA1.Create())
                        return string.Concat(sha.ComputeHash(server.SystemKey.ExportCspBlob(false)).Take(8).Select(b => b.ToString("X2")));
            }
            throw new RpcError(31, "unknown command: " + cmdLine);
        }

        /// <summary>A path of the server's file system ('\' or '/' between folders) under its data directory.</summary>
        static string LocalPath(RecordingServer server, string path)
        {
            var parts = State.Split(path);
            if (parts.Any(p => p == ".." || p == "."))
                throw new RpcError(15);
            return Path.Combine(new[] { server.DataDirectory }.Concat(parts).ToArray());
        }
    }
}
