// Stand-in for the online licensing service that the licensing library (com.selraren.Licensing)
// calls: an HTTP server on this machine that reads each JSON request and refuses it, answering
// status "Refused" for the request and for every activation key or serial it names. It activates,
// checks and hands out no licence.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace OnlineLicensing
{
    public class OnlineLicensingServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;

        /// <param name="prefix">Where to listen, e.g. "http://127.0.0.1:20080/".</param>
        public OnlineLicensingServer(string prefix)
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true, Name = "online licensing stand-in" };
            thread.Start();
        }

        /// <summary>
        /// Operations answered, in the order received ("activate", "check", ...).
        /// </summary>
        public List<string> Requests { get; } = new List<string>();

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    break;
                }

                string operation = context.Request.Url.AbsolutePath.Trim('/');
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                lock (Requests)
                {
                    Requests.Add(operation);
                }
                Console.WriteLine("refused: " + operation);

                byte[] answer = Encoding.UTF8.GetBytes(Refusal(body).ToString(Formatting.None));
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = answer.Length;
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// The refusal of a request: one refused item per activation key or serial it names.
        /// </summary>
        private static JObject Refusal(string body)
        {
            IEnumerable<string> names = Enumerable.Empty<string>();
            try
            {
                JObject request = JObject.Parse(body);
                names = (request["ActivationKeys"] ?? request["Serials"] ?? new JArray()).Values<string>()
                    .Concat((request["Items"] ?? new JArray()).Select(i => (string)i["ActivationKey"]));
            }
            catch (JsonException)
            {
            }
            return new JObject(
                new JProperty("Status", "Refused"),
                new JProperty("Items", new JArray(names.Select(n => new JObject(
                    new JProperty("Serial", n),
                    new JProperty("Status", "Refused"))))));
        }

        public void Dispose()
        {
            listener.Close();
        }

        /// <summary>
        /// OnlineLicensing.exe [PREFIX]: serves until Enter is pressed (default http://127.0.0.1:20080/).
        /// </summary>
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:20080/";
            using (new OnlineLicensingServer(prefix))
            {
                Console.WriteLine("Online licensing stand-in at " + prefix + ", refusing every request");
                Console.ReadLine();
            }
        }
    }
}
