// Stand-in for the outside device helper sysConfigTool.exe, which scans the network for recording
// devices and reads and writes their settings. The devices it offers and their settings (network,
// volumes, password, firmware) are kept in a data file: SYSCONFIGTOOL_DATA, or devices.xml beside
// this program. It answers the command lines NetConfigTool uses, in the tool's status-line form
// "[LCC] data - message" (L: 1 device, 2 this tool; CC: error code, 0 done, 1 more follows).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace sysConfigTool
{
    internal static class Program
    {
        private const int Done = 0, More = 1, InvalidUsage = 3, NotFound = 12, InvalidKey = 20,
            BadFilename = 44, FileVerificationFailed = 54, PasswordNotAccepted = 60, InvalidVolumeId = 70, FsckFailed = 73;
        private const int DeviceSide = 100, ToolSide = 200;

        private static string dataFile;
        private static Dictionary<string, List<string>> options;

        private static int Main(string[] args)
        {
            dataFile = Environment.GetEnvironmentVariable("SYSCONFIGTOOL_DATA");
            if (string.IsNullOrEmpty(dataFile))
            {
                dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.xml");
            }

            if (args.Length == 0 || !ParseOptions(args))
            {
                return Status(ToolSide + InvalidUsage, "", "Usage: sysConfigTool <command> [options]");
            }

            if (args[0] == "scan")
            {
                return Scan();
            }

            using (LockDataFile())
            {
                XDocument data = XDocument.Load(dataFile);
                XElement device = data.Root.Elements("device").FirstOrDefault(d => (string)d.Attribute("serial") == Option("-s") && (string)d.Attribute("power") != "off");
                if (device == null)
                {
                    return Status(ToolSide + NotFound, "", "Device not found");
                }
                if (Option("-p") != (string)device.Attribute("password"))
                {
                    return Status(DeviceSide + InvalidKey, "", "Invalid key");
                }

                bool changed = false;
                data.Changed += (sender, e) => changed = true;
                int result = Run(args[0], device);
                if (changed)
                {
                    // Written aside and moved in place, so a scan never reads half a file.
                    data.Save(dataFile + ".new");
                    File.Replace(dataFile + ".new", dataFile, null);
                }
                return result;
            }
        }

        /// <summary>
        /// One command at a time reads and writes the data file. A lock left by a stopped command
        /// is broken after ten seconds.
        /// </summary>
        private static IDisposable LockDataFile()
        {
            string lockFile = dataFile + ".lock";
            for (;;)
            {
                try
                {
                    return new FileStream(lockFile, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose);
                }
                catch (IOException)
                {
                    try
                    {
                        if (File.GetLastWriteTimeUtc(lockFile) < DateTime.UtcNow.AddSeconds(-10))
                        {
                            File.Delete(lockFile);
                        }
                    }
                    catch (IOException)
                    {
                    }
                    Thread.Sleep(20);
                }
            }
        }

        /// <summary>
        /// Each option takes one value; options that may repeat (-A, --dns, --ntp) collect them all.
        /// </summary>
        private static bool ParseOptions(string[] args)
        {
            options = new Dictionary<string, List<string>>();
            for (int i = 1; i < args.Length; i += 2)
            {
                if (!args[i].StartsWith("-") || i + 1 >= args.Length)
                {
                    return false;
                }
                if (!options.ContainsKey(args[i]))
                {
                    options[args[i]] = new List<string>();
                }
                options[args[i]].Add(args[i + 1]);
            }
            return true;
        }

        private static string Option(string name)
        {
            List<string> values;
            return options.TryGetValue(name, out values) ? values[values.Count - 1] : null;
        }

        private static List<string> Options(string name)
        {
            List<string> values;
            return options.TryGetValue(name, out values) ? values : new List<string>();
        }

        private static int Status(int code, string data, string message)
        {
            Console.WriteLine("[{0}] {1} - {2}", code, data, message);
            return code % 100 > More ? 1 : 0;
        }

        /// <summary>
        /// Reports every switched-on device once a second, -c times or until stopped. A pass that
        /// finds the data file being written is skipped.
        /// </summary>
        private static int Scan()
        {
            int count = Option("-c") == null ? 0 : int.Parse(Option("-c"));
            for (int pass = 1; count == 0 || pass <= count; pass++)
            {
                try
                {
                    string line = "scan " + pass;
                    foreach (XElement device in XDocument.Load(dataFile).Root.Elements("device"))
                    {
                        if ((string)device.Attribute("power") != "off")
                        {
                            line += "|" + (string)device.Attribute("type") + ";" + (string)device.Attribute("serial") + ";" + (string)device.Attribute("ip");
                        }
                    }
                    Status(DeviceSide + More, line, "devices found");
                }
                catch (Exception)
                {
                }
                Thread.Sleep(1000);
            }
            return Status(DeviceSide + Done, "", "Scan finished");
        }

        private static int Run(string command, XElement device)
        {
            switch (command)
            {
                case "version":
                    return Status(DeviceSide + Done, device.Attribute("active").Value + ";" + device.Attribute("running").Value, "OK");

                case "get":
                    Status(DeviceSide + More, "", "Configuration follows");
                    Console.WriteLine(device.Element("config").Element("TABLE").ToString());
                    return Status(DeviceSide + Done, "", "OK");

                case "set":
                    return SetConfig(device);

                case "vollist":
                    foreach (XElement volume in device.Elements("volume"))
                    {
                        Status(DeviceSide + More, volume.Attribute("id").Value, "Volume");
                    }
                    return Status(DeviceSide + Done, "", "OK");

                case "volinfo":
                case "volinit":
                    XElement vol = device.Elements("volume").FirstOrDefault(v => (string)v.Attribute("id") == Option("-V"));
                    if (vol == null)
                    {
                        return Status(DeviceSide + InvalidVolumeId, "", "Invalid volume id");
                    }
                    return command == "volinfo" ? VolumeInfo(vol) : InitVolume(vol);

                case "volmount":
                case "volumount":
                    foreach (XElement volume in device.Elements("volume"))
                    {
                        volume.SetAttributeValue("mounted", command == "volmount" ? "1" : "0");
                    }
                    return Status(DeviceSide + Done, "", "OK");

                case "passwd":
                    if (string.IsNullOrEmpty(Option("-P")))
                    {
                        return Status(DeviceSide + PasswordNotAccepted, "", "Password not accepted");
                    }
                    device.SetAttributeValue("password", Option("-P"));
                    return Status(DeviceSide + Done, "", "OK");

                case "update":
                    return UpdateFirmware(device);

                case "exec":
                    if (!File.Exists(Option("-f")))
                    {
                        return Status(ToolSide + BadFilename, "", "Bad filename");
                    }
                    device.Add(new XElement("exec", new XAttribute("file", Path.GetFileName(Option("-f"))), new XAttribute("arguments", Option("-a") ?? ""), new XAttribute("size", new FileInfo(Option("-f")).Length)));
                    return Status(DeviceSide + Done, "", "OK");

                case "reboot":
                    // The active firmware is the one that runs after the restart.
                    device.SetAttributeValue("running", device.Attribute("active").Value);
                    return Status(DeviceSide + Done, "", "Rebooting");

                case "shutdown":
                    device.SetAttributeValue("power", "off");
                    return Status(DeviceSide + Done, "", "Shutting down");

                case "factory-defaults":
                    device.SetAttributeValue("password", "admin");
                    device.Element("config").ReplaceNodes(XElement.Parse(
                        "<TABLE name=\"config\"><TABLE name=\"network interfaces\"><TABLE name=\"eth0\"><INT name=\"dhcp\">1</INT></TABLE>" +
                        "<TABLE name=\"wlan0\"><INT name=\"dhcp\">1</INT></TABLE></TABLE><TABLE name=\"dns\"><STRING name=\"server0\">auto</STRING></TABLE>" +
                        "<TABLE name=\"ntp\" /></TABLE>"));
                    return Status(DeviceSide + Done, "", "OK");

                case "settime":
                    uint unixTime;
                    if (!uint.TryParse(Option("-u"), out unixTime))
                    {
                        return Status(ToolSide + InvalidUsage, "", "Invalid time");
                    }
                    device.SetAttributeValue("time", unixTime);
                    return Status(DeviceSide + Done, "", "OK");

                default:
                    return Status(ToolSide + InvalidUsage, "", "Unknown command " + command);
            }
        }

        private static int VolumeInfo(XElement volume)
        {
            string[] fields = { "id", "vendor", "model", "name", "sizeKiB", "freeKiB", "mounted", "slot" };
            return Status(DeviceSide + Done, string.Join(";", fields.Select(f => (string)volume.Attribute(f))), "OK");
        }

        /// <summary>
        /// With -N the volume is formatted under that name; without it the volume is checked.
        /// </summary>
        private static int InitVolume(XElement volume)
        {
            if (Option("-N") == null)
            {
                return (string)volume.Attribute("damaged") == "1" ?
                    Status(DeviceSide + FsckFailed, "", "Check failed") :
                    Status(DeviceSide + Done, "", "Volume is clean");
            }
            volume.SetAttributeValue("name", Option("-N"));
            volume.SetAttributeValue("freeKiB", volume.Attribute("sizeKiB").Value);
            volume.SetAttributeValue("damaged", null);
            return Status(DeviceSide + Done, "", "OK");
        }

        /// <summary>
        /// The image's first line is its version; it becomes active and runs after the next reboot.
        /// </summary>
        private static int UpdateFirmware(XElement device)
        {
            if (!File.Exists(Option("-f")))
            {
                return Status(ToolSide + BadFilename, "", "Bad filename");
            }
            string version = File.ReadLines(Option("-f")).Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0);
            if (version == null)
            {
                return Status(DeviceSide + FileVerificationFailed, "", "File verification failed");
            }
            Status(DeviceSide + More, "", "Uploading");
            device.SetAttributeValue("active", version);
            if (Option("-l") == "on")
            {
                device.SetAttributeValue("bootloader", version);
            }
            return Status(DeviceSide + Done, "", "OK");
        }

        /// <summary>
        /// Writes the interfaces, DNS and NTP servers given; a static eth0 address becomes the
        /// address the device answers on.
        /// </summary>
        private static int SetConfig(XElement device)
        {
            XElement config = device.Element("config").Element("TABLE");
            XElement interfaces = config.Elements("TABLE").First(t => (string)t.Attribute("name") == "network interfaces");
            foreach (string name in new[] { "eth0", "wlan0" })
            {
                if (Option("--" + name + "-dhcp") == null)
                {
                    continue;
                }
                XElement table = new XElement("TABLE", new XAttribute("name", name));
                if (Option("--" + name + "-dhcp") == "on")
                {
                    table.Add(Int("dhcp", 1));
                }
                else
                {
                    table.Add(Int("dhcp", 0), new XElement("TABLE", new XAttribute("name", "static IP"),
                        String("address", Option("--" + name + "-ip")), String("netmask", Option("--" + name + "-mask")),
                        String("broadcast", Option("--" + name + "-broadcast")), String("gateway", Option("--" + name + "-gateway"))));
                    if (name == "eth0")
                    {
                        device.SetAttributeValue("ip", Option("--eth0-ip"));
                    }
                }
                XElement old = interfaces.Elements("TABLE").FirstOrDefault(t => (string)t.Attribute("name") == name);
                if (old != null)
                {
                    old.ReplaceWith(table);
                }
                else
                {
                    interfaces.Add(table);
                }
            }
            config.Elements("TABLE").Where(t => (string)t.Attribute("name") == "dns" || (string)t.Attribute("name") == "ntp").Remove();
            config.Add(ServerTable("dns", Options("--dns")), ServerTable("ntp", Options("--ntp")));
            return Status(DeviceSide + Done, "", "OK");
        }

        private static XElement ServerTable(string name, List<string> servers)
        {
            return new XElement("TABLE", new XAttribute("name", name), servers.Select((s, i) => String("server" + i, s)));
        }

        private static XElement Int(string name, int value)
        {
            return new XElement("INT", new XAttribute("name", name), value);
        }

        private static XElement String(string name, string value)
        {
            return new XElement("STRING", new XAttribute("name", name), value);
        }
    }
}
