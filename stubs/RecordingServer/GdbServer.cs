// Stand-in for the recording server (not part of this code base): the plain TCP database service at
// the base port + 1, as 016's dbConnection (and 020's Rel4 DatabaseServiceClient) speak it. After a
// greeting line starting with "ic" (UTF-8) every command ends with ';'; the answer is records
// "[[a],[b]]" (the first one names the columns), a file ("<size> <name>" and the bytes), or an
// error line "Error:<code>(<text>)", and then the prompt '>'.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace com.selraren.RecordingServerStandIn
{
    class GdbServer : TcpServer
    {
        public GdbServer(RecordingServer server, IPAddress address, int port) : base(server, address, port)
        {
        }

        protected override void Serve(TcpClient client)
        {
            CallDatabase database = null;
            try
            {
                using (client)
                {
                    var stream = client.GetStream();
                    var reader = new StreamReader(stream, new UTF8Encoding(false));
                    var writer = new BinaryWriter(stream, new UTF8Encoding(false));
                    void Write(string text) => writer.Write(Encoding.UTF8.GetBytes(text));
                    Write("iciS Version " + RecordingServer.Version + " Schema " + CallDatabase.SchemaVersion + "\n>");
                    writer.Flush();
                    var command = new StringBuilder();
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        command.Append(line).Append('\n');
                        var text = command.ToString().Trim();
                        if (!text.EndsWith(";"))
                        {
                            if (text.Length == 0)
                                command.Clear();
                            continue;
                        }
                        command.Clear();
                        try
                        {
                            Execute(text.TrimEnd(';').Trim(), ref database, Write, writer);
                        }
                        catch (RpcError error)
                        {
                            Write("Error:" + error.Code + "(" + OneLine(error.Message) + ")\n");
                        }
                        catch (Exception ex)
                        {
                            Write("Error:7(illegal SQL command: " + OneLine(ex.Message) + ")\n");
                        }
                        Write(">");
                        writer.Flush();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                database?.Dispose();
            }
        }

        /// <summary>An error text fits on its line and in its parentheses.</summary>
        static string OneLine(string text) => Regex.Replace(text, @"\s+", " ").Replace("(", "[").Replace(")", "]");

        static string Record(IEnumerable<string> values) => values.Any() ? "[" + string.Join(",", values.Select(v => "[" + v + "]")) + "]\n" : "[]\n";

        static string Quoted(string text)
        {
            var m = Regex.Match(text, @"^'(.*)'$");
            return m.Success ? m.Groups[1].Value : text;
        }

        void Execute(string command, ref CallDatabase database, Action<string> write, BinaryWriter writer)
        {
            var lower = command.ToLowerInvariant();
            if (lower == "show databases")
            {
                write(Record(CallDatabase.RecordingsDatabases(server.DataDirectory)));
            }
            else if (lower.StartsWith("use ") || lower.StartsWith("open global "))
            {
                bool global = lower.StartsWith("open global ");
                var opened = CallDatabase.Open(server.DataDirectory, Quoted(command.Substring(global ? 12 : 4).Trim()), global) ?? throw new RpcError(5);
                database?.Dispose();
                database = opened;
            }
            else if (lower.StartsWith("progress "))
            {
            }
            else if (database == null)
            {
                throw new RpcError(2);
            }
            else if (lower == "settings get")
            {
                Records(database.IsGlobal ? new SqlResult { Columns = { "name", "value" } } : database.Run("SELECT name, value FROM settings ORDER BY name;"), write);
            }
            else if (lower.StartsWith("get ") && ulong.TryParse(command.Substring(4).Trim(), out var uid))
            {
                var file = database.FileOf(uid) ?? throw new RpcError(4);
                var bytes = File.ReadAllBytes(file);
                write(bytes.Length + " " + Path.GetFileName(file) + "\n");
                writer.Write(bytes);
            }
            else
            {
                var result = database.Run(command + ";");
                if (!database.IsGlobal)
                    server.DatabaseChanged(database.Name, database.TakeChanges());
                if (result.Columns.Count > 0)
                    Records(result, write);
            }
        }

        static void Records(SqlResult result, Action<string> write)
        {
            write(Record(result.Columns));
            foreach (var row in result.Rows)
                write(Record(row.Select(v => v ?? "")));
        }
    }
}
