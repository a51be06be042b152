// Stand-in for the recording server (not part of this code base): the command line.
//   RecordingServer.exe --data DIR --admin USER:PASSWORD [--port 20000] [--cert PFX]
//                       [--device SERIAL]... [--control FILE] [--rel4]
// --rel4: the base port serves the older protocol (RecS queues, Rel4Server) instead of Rel5.
// The certificate defaults to the one make-cert.sh makes (~/.config/selraren-recording-server/server.pfx).
// The control file is the device's input: each line appended to it is one command,
//   call SERIAL PORT CALLING CALLED [TE|NT]   (prints "uid UID")
//   state UID EVENTNAME                        (e.g. alerting, connectedAutomaticallyRecording)
//   end UID
//   l1 SERIAL PORT up|down
//   device SERIAL
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace com.selraren.RecordingServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            string data = null, admin = null, cert = null, control = null;
            int port = 20000;
            var devices = new List<string>();
            bool rel4 = args.Contains("--rel4");
            args = args.Where(a => a != "--rel4").ToArray();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--data": data = args[i + 1]; break;
                    case "--admin": admin = args[i + 1]; break;
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--cert": cert = args[i + 1]; break;
                    case "--control": control = args[i + 1]; break;
                    case "--device": devices.Add(args[i + 1]); break;
                }
            }
            if (data == null || admin == null || !admin.Contains(":"))
            {
                Console.Error.WriteLine("usage: RecordingServer --data DIR --admin USER:PASSWORD [--port 20000] [--cert PFX] [--device SERIAL]... [--control FILE] [--rel4]");
                return 2;
            }
            var server = new RecordingServer(data, port, cert ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "selraren-recording-server", "server.pfx"),
                admin.Substring(0, admin.IndexOf(':')), admin.Substring(admin.IndexOf(':') + 1), rel4);
            foreach (var serial in devices)
                server.AddDevice(serial);
            server.Start();
            Console.WriteLine("recording server stand-in on 127.0.0.1:" + port + (rel4 ? " (rel4 RecS queues, " : " (") + "syslog udp " + port + ", database " + (port + 1) + "), data " + server.DataDirectory);
            if (control == null)
            {
                Thread.Sleep(Timeout.Infinite);
                return 0;
            }
            if (!File.Exists(control))
                File.WriteAllText(control, "");
            using (var reader = new StreamReader(new FileStream(control, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                while (true)
                {
                    var line = reader.ReadLine();
                    if (line == null)
                    {
                        Thread.Sleep(200);
                        continue;
                    }
                    try
                    {
                        var result = Control(server, line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        if (result != null)
                            Console.WriteLine(result);
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine(line + ": " + ex.Message);
                    }
                }
            }
        }

        static string Control(RecordingServer server, string[] w)
        {
            if (w.Length == 0)
                return null;
            switch (w[0])
            {
                case "call":
                    return "uid " + server.StartCall(w[1], int.Parse(w[2]), w[3], w[4], w.Length > 5 ? w[5] : "TE");
                case "state":
                    server.SetCallState(ulong.Parse(w[1]), w[2]);
                    return null;
                case "end":
                    return "stored " + server.EndCall(ulong.Parse(w[1]));
                case "l1":
                    server.SetL1State(w[1], int.Parse(w[2]), w[3] == "up");
                    return null;
                case "device":
                    server.AddDevice(w[1]);
                    return null;
            }
            throw new ArgumentException("unknown command");
        }
    }
}
