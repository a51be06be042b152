// Stand-in for the outside program mailTestTool.exe that ConfTool's test mail dialog starts: sends one
// mail through the SMTP server named on its command line and prints what it does; exit code 0 when
// the server took the mail, 1 when it did not, 2 for a wrong command line.
//   mailTestTool [-h HOST] [-p PORT] [-U USER] [-P PASSWORD] [-T TLS] -f FROM -t TO [-s SUBJECT] [-m TEXT]
// TLS is 0 for a plain connection and anything else for STARTTLS.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;

namespace mailTestTool
{
    static class Program
    {
        static int Main(string[] args)
        {
            var options = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (!args[i].StartsWith("-"))
                {
                    Console.Error.WriteLine("unexpected argument: " + args[i]);
                    return 2;
                }
                options[args[i]] = args[i + 1];
            }
            string Option(string name, string defaultValue) => options.TryGetValue(name, out var v) ? v : defaultValue;

            string host = Option("-h", "localhost");
            int port = int.Parse(Option("-p", "25"));
            string from = Option("-f", ""), to = Option("-t", "");
            if (from.Length == 0 || to.Length == 0)
            {
                Console.Error.WriteLine("sender (-f) and recipient (-t) are needed");
                return 2;
            }
            try
            {
                using (var client = new SmtpClient(host, port))
                {
                    client.EnableSsl = Option("-T", "0") != "0";
                    if (options.ContainsKey("-U"))
                    {
                        client.Credentials = new NetworkCredential(options["-U"], Option("-P", ""));
                    }
                    Console.WriteLine("Connecting to " + host + ":" + port + (client.EnableSsl ? " (TLS)" : ""));
                    Console.WriteLine("Sending mail from " + from + " to " + to);
                    client.Send(new MailMessage(from, to, Option("-s", ""), Option("-m", "")));
                }
                Console.WriteLine("Mail accepted by the server");
                return 0;
            }
            catch (Exception e)
            {
                for (var ex = e; ex != null; ex = ex.InnerException)
                {
                    Console.Error.WriteLine(ex.Message);
                }
                return 1;
            }
        }
    }
}
