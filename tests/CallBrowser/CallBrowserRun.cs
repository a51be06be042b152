using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using com.selraren;
using com.selraren.CallBrowser;
using selraren.Tests.RecordingServer;

namespace selraren.Tests.CallBrowser
{
    /// <summary>
    /// One run of the Call Browser against the recording-server stand-in: a server with a device,
    /// the user's settings and stored credentials in the test host's home, and the main window on
    /// the tests' UI thread.
    /// </summary>
    public sealed class CallBrowserRun : IDisposable
    {
        public RecordingServerFixture Server { get; }
        public UiThread Ui { get; } = new UiThread();
        public CallBrowserForm Form { get; private set; }
        /// <summary>
        /// A folder of the test's own for the files it saves.
        /// </summary>
        public string Home { get; }

        /// <summary>
        /// The user's Call Browser settings (in the test host's home), which each test starts
        /// without and leaves behind none of.
        /// </summary>
        public static string SettingsFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "selraren", "CallBrowser");

        /// <summary>
        /// The user's phone book, which each test starts without and leaves behind none of too.
        /// </summary>
        public static string PhoneBookFile => Path.Combine(PathConstants.UserCompanyApplicationDataFolder, "phonebook.json");

        private static void Forget()
        {
            if (Directory.Exists(SettingsFolder))
            {
                Directory.Delete(SettingsFolder, true);
            }
            if (File.Exists(PhoneBookFile))
            {
                File.Delete(PhoneBookFile);
            }
            new AuthenticationManager(null, null).RemoveStoredCredential("localhost", RecordingServerFixture.AdminUser);
        }

        /// <summary>
        /// VersionInfo describes the entry assembly, which the test host does not set: it is
        /// pointed at the program as a real start would.
        /// </summary>
        static CallBrowserRun()
        {
            typeof(VersionInfo).GetField("assembly", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, typeof(CallBrowserForm).Assembly);
        }

        public CallBrowserRun()
        {
            Home = Path.Combine(Path.GetTempPath(), "callbrowser-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Home);
            Forget();
            Server = new RecordingServerFixture("4SM00001");
        }

        /// <summary>
        /// Leaves only the server's older TCP database (base port + 1) answering, which needs no
        /// log-in: the Call Browser then falls back to it and uses its local permissions.
        /// </summary>
        public void WithoutAuthentication()
        {
            Get<List<WebSocketSharp.Server.WebSocketServer>>(Server.Server, "webSocketServers").ForEach(s => s.Stop());
        }

        /// <summary>
        /// The port the user gives: the database port, one above the server's base port.
        /// </summary>
        public string UserPort => (Server.Port + 1).ToString();

        /// <summary>
        /// Remembers the admin's password as a user who ticked "save password" would have.
        /// </summary>
        public void StoreAdminCredential()
        {
            new AuthenticationManager(null, null).UpdateStoredCredential(Server.Host, Server.AdminCredential, true);
        }

        /// <summary>
        /// A stored call: a connected inbound call with a one-second recording.
        /// </summary>
        public void AddCall(ulong uid, string calling, string called, Dictionary<string, object> more = null, byte[] recording = null, string database = RecordingServerFixture.DefaultDatabase)
        {
            var row = new Dictionary<string, object>
            {
                ["uid"] = uid, ["name"] = "Line 1", ["serial"] = "4SM00001", ["port"] = 1,
                ["callingParty"] = calling, ["calledParty"] = called,
                ["setupTime"] = DateTime.UtcNow.AddMinutes(-(int)uid).ToString("yyyy-MM-dd HH:mm:ss"),
                ["connectTimeMs"] = 2000, ["disconnectTimeMs"] = 3000 + 1000 * (int)uid, ["origination"] = 1,
                ["sampleCount"] = 8000, ["obift"] = 2, ["callType"] = "v",
            };
            if (more != null)
            {
                foreach (var pair in more)
                {
                    row[pair.Key] = pair.Value;
                }
            }
            Server.AddCall(row, recording ?? Wav(1), database);
        }

        /// <summary>
        /// A 16-bit mono PCM WAV file of a 440 Hz tone at 8000 Hz.
        /// </summary>
        public static byte[] Wav(double seconds)
        {
            return ToneWav(2, (440, seconds));
        }

        /// <summary>
        /// An 8-bit mono PCM WAV file at 8000 Hz of tones one after the other: the format the
        /// recording-server stand-in's device records in.
        /// </summary>
        public static byte[] DeviceWav(params (double Hz, double Seconds)[] tones)
        {
            return ToneWav(1, tones);
        }

        /// <summary>
        /// A mono PCM WAV file at 8000 Hz of tones one after the other, 8-bit (1 byte a sample) or 16-bit (2).
        /// </summary>
        static byte[] ToneWav(short bytesPerSample, params (double Hz, double Seconds)[] tones)
        {
            int samples = (int)(8000 * tones.Sum(t => t.Seconds));
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write("RIFF".ToCharArray());
                writer.Write(36 + bytesPerSample * samples);
                writer.Write("WAVEfmt ".ToCharArray());
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write(8000);
                writer.Write(8000 * bytesPerSample);
                writer.Write(bytesPerSample);
                writer.Write((short)(8 * bytesPerSample));
                writer.Write("data".ToCharArray());
                writer.Write(bytesPerSample * samples);
                foreach (var tone in tones)
                {
                    for (int i = 0; i < (int)(8000 * tone.Seconds); i++)
                    {
                        double wave = Math.Sin(2 * Math.PI * tone.Hz * i / 8000);
                        if (bytesPerSample == 1)
                            writer.Write((byte)(128 + 60 * wave));
                        else
                            writer.Write((short)(8000 * wave));
                    }
                }
                writer.Flush();
                return stream.ToArray();
            }
        }

        /// <summary>
        /// The recording encrypted with the passphrase as the recording server stores it: the
        /// audio data RC4-encrypted (020's Vaw, whose decryption is its own inverse).
        /// </summary>
        public static byte[] Encrypt(byte[] wav, string passphrase)
        {
            var file = Path.GetTempFileName();
            try
            {
                using (var reader = new BinaryReader(new MemoryStream(wav)))
                {
                    new com.selraren.ServiceAPI.Vaw(passphrase).VawDecryptLifeStream(reader, file, wav.Length, out _);
                }
                return File.ReadAllBytes(file);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// The fingerprint of a recording: the MD5 of its audio data, as hexadecimal text.
        /// </summary>
        public static string Fingerprint(byte[] wav)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(wav, 44, wav.Length - 44)).Replace("-", "").ToLower();
            }
        }

        /// <summary>
        /// Names the programs the Call Browser starts, in its settings (executables.json).
        /// </summary>
        public void SetExecutables(string json)
        {
            Directory.CreateDirectory(SettingsFolder);
            File.WriteAllText(Path.Combine(SettingsFolder, "executables.json"), json);
        }

        /// <summary>
        /// Puts stubs/play first on the search path, for a machine without a sound device.
        /// </summary>
        public static void UsePlayWithoutSoundDevice()
        {
            var play = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "play"));
            var path = Environment.GetEnvironmentVariable("PATH");
            if (!path.StartsWith(play))
            {
                Environment.SetEnvironmentVariable("PATH", play + Path.PathSeparator + path);
            }
        }

        /// <summary>
        /// Opens the main window with the command line and waits until it is logged in.
        /// </summary>
        public CallBrowserForm Start(params string[] args)
        {
            Open(args);
            WaitForLogin();
            return Form;
        }

        /// <summary>
        /// Opens the main window with the command line; the log-in follows as the window loads.
        /// </summary>
        public void Open(params string[] args)
        {
            // The log-in runs while the window loads and may show dialogs, so Show is not waited for.
            Form = Ui.Invoke(() => new CallBrowserForm(args));
            Ui.Post(() => Form.Show());
        }

        public void WaitForLogin()
        {
            Ui.WaitFor(() => Form.CurrentSession != null && Form.CurrentSession.Timer.Enabled, "the log-in");
        }

        /// <summary>
        /// Logs in as the admin in the log-in dialog that is open now.
        /// </summary>
        public void LogInThroughTheDialog(bool host, bool autoLogin, string password = RecordingServerFixture.AdminPassword)
        {
            Ui.Click<LoginForm>("buttonOk", f =>
            {
                if (host)
                {
                    Get<ComboBox>(f, "comboBoxHost").Text = Server.Host;
                    Get<NumericUpDown>(f, "numericUpDownPort").Value = Server.Port + 1;
                    Get<TextBox>(f, "textBoxUser").Text = RecordingServerFixture.AdminUser;
                }
                Get<TextBox>(f, "textBoxPassword").Text = password;
                f.AutoLoginChecked = autoLogin;
            });
        }

        /// <summary>
        /// Selects the calls with these uids, the first as the current row, as clicks on them
        /// would.
        /// </summary>
        public void Select(params ulong[] uids)
        {
            foreach (var uid in uids)
            {
                Ui.WaitFor(() => RowOf(uid) >= 0, "call " + uid + " in the list");
            }
            Ui.Invoke(() =>
            {
                Grid.ClearSelection();
                Grid.CurrentCell = Grid.Rows[RowOf(uids[0])].Cells[1];
                foreach (var uid in uids)
                {
                    Grid.Rows[RowOf(uid)].Selected = true;
                }
            });
        }

        /// <summary>
        /// The list row that shows the call with this uid, or -1.
        /// </summary>
        public int RowOf(ulong uid)
        {
            var view = Get<SqlDataset>(Get<ListGrid>(Recordings, "listGrid"), "dataset").DataView;
            for (int i = 0; i < Grid.RowCount && i < view.Count; i++)
            {
                if (Equals(view[i]["uid"], uid))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Clicks a button or menu item of the recordings tab; dialogs it opens stay open.
        /// </summary>
        public void Click(string item)
        {
            Ui.Post(() => Get<ToolStripItem>(Recordings, item).PerformClick());
        }

        public RecordingsControl Recordings => Get<RecordingsControl>(Form, "recordingsControl");

        public DataGridView Grid => Get<DataGridView>(Recordings, "dataGridView");

        /// <summary>
        /// A private field of one of the program's objects, such as a control of a form.
        /// </summary>
        public static T Get<T>(object owner, string field)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null)
                {
                    return (T)info.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, field);
        }

        /// <summary>
        /// Calls a private method of one of the program's objects, such as an event handler.
        /// </summary>
        public static object Call(object owner, string method, params object[] args)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null)
                {
                    return info.Invoke(owner, args);
                }
            }
            throw new MissingMethodException(owner.GetType().Name, method);
        }

        public void Dispose()
        {
            Ui.Dispose();
            Server.Dispose();
            Forget();
            try
            {
                Directory.Delete(Home, true);
            }
            catch
            {
            }
        }
    }
}
