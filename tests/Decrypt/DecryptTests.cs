/*
 * Tests the Decrypt program end to end. Each test builds an encrypted recording with Recording,
 * writes it into a fresh temp folder, and runs the DecryptDriver helper under mono through
 * RunDecrypt. RunDecrypt returns the driver's exit code and whatever it printed. Exit code 0 means
 * decryption succeeded, and 3 means a message box appeared, whose caption and text come back in
 * the output. Each test then checks for the .wav file beside the source, or for its absence, and
 * deletes its folder in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using com.selraren.ServiceAPI;
using Xunit;

namespace selraren.Tests.Decrypt
{
    public class DecryptTests
    {
        /// <summary>
        /// A RIFF/WAVE recording of 10000 bytes, encrypted as the recorder does (RC4 per 4096-byte
        /// block, keyed with the passphrase and the block number).
        /// </summary>
        static byte[] Recording(out byte[] cipher, string passphrase)
        {
            // Filler bytes follow i * 7 % 253; for example, byte 100 is 700 % 253 = 194. "RIFF" at
            // offset 0 and "WAVE" at offset 8 then overwrite parts of this to form a WAVE-like
            // header.
            var plain = Enumerable.Range(0, 10000).Select(i => (byte)(i * 7 % 253)).ToArray();
            "RIFF".Select(c => (byte)c).ToArray().CopyTo(plain, 0);
            "WAVE".Select(c => (byte)c).ToArray().CopyTo(plain, 8);
            // Each char is cast to a byte, so only its low 8 bits count toward the key.
            var key = passphrase.Select(c => (byte)c).ToArray();
            cipher = new byte[plain.Length];
            // The 10000 bytes span three blocks: 0–4095, 4096–8191 and 8192–9999, the last holding
            // 1808 bytes. A new Rc4 keyed with the block number restarts the keystream at each
            // block.
            for (int block = 0; block * 4096 < plain.Length; block++)
            {
                var rc4 = new Rc4();
                rc4.Rc4InitKey(key, block);
                for (int i = block * 4096; i < Math.Min(plain.Length, (block + 1) * 4096); i++)
                    cipher[i] = rc4.Rc4Crypt(plain[i]);
            }
            // The plaintext is returned for comparison, and the ciphertext leaves through the out
            // parameter.
            return plain;
        }

        static int RunDecrypt(string source, string passphrase, out string output, string step = "")
        {
            // Quoting keeps paths with spaces, such as "call 17.rc4", and an empty passphrase as
            // single arguments. The step is appended unquoted and is empty by default.
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DecryptDriver.exe") + "\" \"" + source + "\" \"" + passphrase + "\" " + step)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            };
            // With no DISPLAY set, the child is pointed at display :99 so its window can open.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                info.EnvironmentVariables["DISPLAY"] = ":99";
            using (var p = Process.Start(info))
            {
                // Output is read asynchronously before waiting, so the child cannot block on a
                // full output pipe while WaitForExit waits for it.
                var read = p.StandardOutput.ReadToEndAsync();
                if (!p.WaitForExit(60000))
                {
                    // After 60 s the driver is killed and the test fails with a TimeoutException.
                    p.Kill();
                    throw new TimeoutException("Decrypt did not finish");
                }
                output = read.Result;
                return p.ExitCode;
            }
        }

        [Fact]
        public void RecordingEncryptedWithAKnownPassphraseComesBackAsTheOriginalWave()
        {
            // A GUID in "N" format gives each test a folder of its own.
            string dir = Path.Combine(Path.GetTempPath(), "selraren-decrypt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var plain = Recording(out var cipher, "s3cret phrase");
                string source = Path.Combine(dir, "call 17.rc4");
                File.WriteAllBytes(source, cipher);
                Assert.Equal(0, RunDecrypt(source, "s3cret phrase", out _));
                // The result is expected beside the source, with the extension replaced by .wav.
                Assert.Equal(plain, File.ReadAllBytes(Path.Combine(dir, "call 17.wav")));
                // The encrypted source must still exist after decryption.
                Assert.True(File.Exists(source));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CancelledBrowseDialogsKeepTheFoldersOfSourceAndDestination()
        {
            string dir = Path.Combine(Path.GetTempPath(), "selraren-decrypt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var plain = Recording(out var cipher, "s3cret phrase");
                string source = Path.Combine(dir, "call 20.rc4");
                File.WriteAllBytes(source, cipher);
                // Cancelling both Browse dialogs must leave the source and destination unchanged,
                // so the .wav still lands beside the source.
                Assert.Equal(0, RunDecrypt(source, "s3cret phrase", out _, "--browse-and-cancel"));
                Assert.Equal(plain, File.ReadAllBytes(Path.Combine(dir, "call 20.wav")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ProgramCrashIsWrittenToTheCrashDumpFileAndOffered()
        {
            // The dump path is read from CrashDump's non-public static FileName, so the test
            // checks the same file the program writes. Any stale dump is deleted first, so the
            // assertions below read this run's dump.
            string dumpFile = (string)typeof(com.selraren.CrashDump).GetProperty("FileName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            if (File.Exists(dumpFile))
                File.Delete(dumpFile);
            try
            {
                // The source file does not need to exist, because "--crash" makes the driver throw
                // before decrypting. The fatal error box then ends the driver with exit code 3.
                Assert.Equal(3, RunDecrypt(Path.Combine(Path.GetTempPath(), "none.vaw"), "--crash", out string message));
                Assert.Contains("Fatal Error\nSorry, the application Decrypt", message);
                string dump = File.ReadAllText(dumpFile);
                Assert.Contains("application: Decrypt Decrypt Call Recordings", dump);
                Assert.Contains("System.InvalidOperationException: the driver crashed the program", dump);
            }
            finally
            {
                if (File.Exists(dumpFile))
                    File.Delete(dumpFile);
                var folder = Path.GetDirectoryName(dumpFile);
                // The folder is removed only when it is named crashdumps and is empty, so other
                // dumps are kept.
                if (Path.GetFileName(folder) == "crashdumps" && !Directory.EnumerateFileSystemEntries(folder).Any())
                    Directory.Delete(folder);
            }
        }

        [Fact]
        public void AnEmptyPassphraseIsReportedAndNoWaveIsWritten()
        {
            string dir = Path.Combine(Path.GetTempPath(), "selraren-decrypt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // a VAW recording: a WAVE file whose "data" chunk is encrypted (RC4 per 4096-byte block)
                var plain = Recording(out var cipher, "s3cret phrase");
                // The file is laid out as the first 12 plaintext bytes (RIFF, size, WAVE), then
                // "data", then the length 9980 in the machine's byte order, then 9980 cipher
                // bytes: 12 + 4 + 4 + 9980 = 10000 bytes.
                var vaw = plain.Take(12).Concat("data".Select(c => (byte)c)).Concat(BitConverter.GetBytes(plain.Length - 20)).Concat(cipher.Take(plain.Length - 20)).ToArray();
                // The RIFF size at offset 4 is set to 10000 - 8 = 9992.
                BitConverter.GetBytes(vaw.Length - 8).CopyTo(vaw, 4);
                string source = Path.Combine(dir, "call 19.vaw");
                File.WriteAllBytes(source, vaw);
                Assert.Equal(3, RunDecrypt(source, "", out string message));
                Assert.StartsWith("Decryption Error", message);
                Assert.Contains("You did not specify a passphrase.", message);
                Assert.False(File.Exists(Path.Combine(dir, "call 19.wav")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void WrongPassphraseIsReportedAndNoWaveIsWritten()
        {
            string dir = Path.Combine(Path.GetTempPath(), "selraren-decrypt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                Recording(out var cipher, "s3cret phrase");
                string source = Path.Combine(dir, "call 18.rc4");
                File.WriteAllBytes(source, cipher);
                // "guess" differs from the key the file was encrypted with.
                Assert.Equal(3, RunDecrypt(source, "guess", out string message));
                Assert.StartsWith("Decryption Error", message);
                Assert.Contains("You specified an incorrect passphrase.", message);
                Assert.False(File.Exists(Path.Combine(dir, "call 18.wav")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
