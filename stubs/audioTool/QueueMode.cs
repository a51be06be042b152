// Stand-in for audioTool, the product's media helper, which is not part of this code base: its mode
// for the live calls of hosts without log-in, `audioTool -h HOST -p PORT -q QUEUE [-a|-u|-r] [-f FILE]`,
// as LiveMonitor's AudioToolPlay and AudioToolSave start it. It connects to the recording server's
// RecS queues at HOST:PORT, reads the service information up to "[End]" and selects QUEUE (a
// B-channel queue, "ID.p/Bn") by sending its name as a line. The queue then carries the channel's
// audio as it is coded: A-law bytes (-a, also without a format switch), u-law bytes (-u), or RTP
// packets (-r), each after its length as two bytes, high byte first (PCMA and PCMU are decoded, others
// skipped). The audio, as 16-bit samples at 8000 Hz, is played through sox's `play` (on its standard
// input; where `play` finds no sound device it ends, and the audio goes nowhere), or with -f written
// to the 16-bit PCM WAV file FILE, whose header is brought up to date with each piece of audio, so the
// file is whole also when the tool is killed (as its callers stop it). It ends when the server ends
// the queue (the call has ended).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace com.selraren.Stubs.AudioTool
{
  static class QueueMode
  {
    public static int Run(string host, int port, string queue, char format, string file)
    {
      Stream stream;
      try
      {
        stream = new TcpClient(host, port).GetStream();
        while (ReadLine(stream) != "[End]")
        {
        }
        var line = Encoding.UTF8.GetBytes(queue + "\n");
        stream.Write(line, 0, line.Length);
      }
      catch (Exception x) when (x is SocketException || x is IOException)
      {
        Console.Error.WriteLine("audioTool: " + x.Message);
        return -4;
      }

      Process player = null;
      Stream playerInput = null;
      BinaryWriter recording = null;
      try
      {
        if (file != null)
        {
          recording = new BinaryWriter(File.Create(file));
          Program.WriteWavHeader(recording, 0, 8000, 1);
        }
        else
        {
          player = JsonMode.StartPlayer();
          playerInput = player.StandardInput.BaseStream;
        }
      }
      catch (Exception x)
      {
        Console.Error.WriteLine("audioTool: " + x.Message);
        return -3;
      }

      var buffer = new byte[8192];
      var pending = new List<byte>();
      int dataSize = 0;
      try
      {
        for (int count; (count = stream.Read(buffer, 0, buffer.Length)) > 0;)
        {
          var samples = Decode(format, buffer, count, pending);
          if (recording != null)
          {
            recording.Seek(0, SeekOrigin.End);
            recording.Write(samples);
            recording.Flush();
            dataSize += samples.Length;
            recording.Seek(0, SeekOrigin.Begin);
            Program.WriteWavHeader(recording, dataSize, 8000, 1);
            recording.Flush();
          }
          else if (playerInput != null)
          {
            try
            {
              playerInput.Write(samples, 0, samples.Length);
              playerInput.Flush();
            }
            catch (IOException)
            {
              // the player has ended (no sound device): the audio goes nowhere
              playerInput = null;
            }
          }
        }
      }
      catch (IOException)
      {
        // the connection broke: the queue has ended
      }
      recording?.Close();
      if (player != null)
      {
        try
        {
          player.StandardInput.Close();
        }
        catch (IOException)
        {
        }
        player.WaitForExit();
      }
      return 0;
    }

    static string ReadLine(Stream stream)
    {
      var line = new List<byte>();
      for (int b; (b = stream.ReadByte()) != '\n'; line.Add((byte)b))
      {
        if (b < 0)
        {
          throw new IOException("the server ended the connection");
        }
      }
      return Encoding.UTF8.GetString(line.ToArray());
    }

    /// <summary>
    /// The 16-bit samples of count bytes of the queue. RTP packets not yet whole wait in pending.
    /// </summary>
    static byte[] Decode(char format, byte[] data, int count, List<byte> pending)
    {
      var samples = new List<short>();
      if (format == 'r')
      {
        pending.AddRange(data.Take(count));
        var bytes = pending.ToArray();
        int pos = 0;
        for (int length; pos + 2 <= bytes.Length && pos + 2 + (length = (bytes[pos] << 8) | bytes[pos + 1]) <= bytes.Length; pos += 2 + length)
        {
          if (length >= 12)
          {
            Program.DecodeRtpPacket(bytes, pos + 2, length, samples);
          }
        }
        pending.RemoveRange(0, pos);
      }
      else
      {
        for (int i = 0; i < count; i++) samples.Add(format == 'u' ? Program.ULaw(data[i]) : Program.ALaw(data[i]));
      }
      var pcm = new byte[samples.Count * 2];
      Buffer.BlockCopy(samples.ToArray(), 0, pcm, 0, pcm.Length);
      return pcm;
    }
  }
}
