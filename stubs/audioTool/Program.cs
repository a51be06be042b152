// Stand-in for audioTool, the product's media helper, which is not part of this code base.
// It does what its callers ask on their command lines, with the codecs a plain machine has:
//
//   audioTool -i IN -F OUT [-l KEY]   converts the recording IN into the 16-bit PCM WAV file OUT.
//
// IN is a WAV file (PCM, A-law or u-law) or a file of RTP packets as the recording server stores
// Innovaphone calls here: each packet preceded by its length as two bytes, high byte first.
// Payload types 0 (PCMU) and 8 (PCMA) are decoded at 8000 Hz; G.729 (18) needs a codec this
// stand-in does not have. KEY is the G.729 licence hash, which is only passed on, never checked.
//
//   audioTool -j                       the media helper of a live call: JSON commands one a line on
//                                      standard input, each answered with one line (see JsonMode.cs).
//
//   audioTool -h HOST -p PORT -q QUEUE [-a|-u|-r] [-f FILE] [-l KEY]
//                                      plays the live audio of the recording server's queue QUEUE
//                                      (A-law, u-law or RTP), or with -f writes it to the 16-bit PCM
//                                      WAV file FILE, until the queue ends or the tool is killed
//                                      (see QueueMode.cs).
//
// Exit codes: 0 done, -1 wrong command line, -2 IN not readable or not a known format,
// -3 OUT or FILE not writable or play not started, -4 the server not reached,
// -8 the audio is coded in a way this tool can't decode.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace com.selraren.Stubs.AudioTool
{
  public static class Program
  {
    public static int Main(string[] args)
    {
      if (args.Length == 1 && args[0] == "-j")
      {
        return JsonMode.Run();
      }
      string input = null, output = null, host = null, queue = null, file = null;
      int port = 0;
      char format = 'a';
      for (int i = 0; i < args.Length; i++)
      {
        switch (args[i])
        {
          case "-i": input = ++i < args.Length ? args[i] : null; break;
          case "-F": output = ++i < args.Length ? args[i] : null; break;
          case "-h": host = ++i < args.Length ? args[i] : null; break;
          case "-p": port = ++i < args.Length && int.TryParse(args[i], out var number) ? number : 0; break;
          case "-q": queue = ++i < args.Length ? args[i] : null; break;
          case "-f": file = ++i < args.Length ? args[i] : null; break;
          case "-a": case "-u": case "-r": format = args[i][1]; break;
          case "-l": ++i; break;
          default:
            Console.Error.WriteLine("audioTool: unknown option " + args[i]);
            return -1;
        }
      }
      if (host != null && port != 0 && queue != null)
      {
        return QueueMode.Run(host, port, queue, format, file);
      }
      if (input == null || output == null)
      {
        Console.Error.WriteLine("usage: audioTool -i IN -F OUT [-l KEY] | -h HOST -p PORT -q QUEUE [-a|-u|-r] [-f FILE] [-l KEY]");
        return -1;
      }

      byte[] data;
      try
      {
        data = File.ReadAllBytes(input);
      }
      catch (Exception x)
      {
        Console.Error.WriteLine("audioTool: " + x.Message);
        return -2;
      }

      short[] samples;
      int rate, channels;
      int result = data.Length >= 12 && Encoding.ASCII.GetString(data, 0, 4) == "RIFF" && Encoding.ASCII.GetString(data, 8, 4) == "WAVE"
        ? DecodeWav(data, out samples, out rate, out channels)
        : DecodeRtp(data, out samples, out rate, out channels);
      if (result != 0)
      {
        return result;
      }

      try
      {
        WriteWav(output, samples, rate, channels);
      }
      catch (Exception x)
      {
        Console.Error.WriteLine("audioTool: " + x.Message);
        return -3;
      }
      return 0;
    }

    static int DecodeWav(byte[] data, out short[] samples, out int rate, out int channels)
    {
      samples = null;
      rate = channels = 0;
      int format = 0, bits = 0;
      for (int pos = 12; pos + 8 <= data.Length;)
      {
        string id = Encoding.ASCII.GetString(data, pos, 4);
        int size = BitConverter.ToInt32(data, pos + 4);
        int body = pos + 8;
        if (size < 0 || body + size > data.Length)
        {
          size = data.Length - body;
        }
        if (id == "fmt " && size >= 16)
        {
          format = BitConverter.ToUInt16(data, body);
          channels = BitConverter.ToUInt16(data, body + 2);
          rate = BitConverter.ToInt32(data, body + 4);
          bits = BitConverter.ToUInt16(data, body + 14);
        }
        else if (id == "data")
        {
          if (format == 1 && bits == 16)
          {
            samples = new short[size / 2];
            Buffer.BlockCopy(data, body, samples, 0, samples.Length * 2);
          }
          else if (format == 1 && bits == 8)
          {
            samples = new short[size];
            for (int i = 0; i < size; i++) samples[i] = (short)((data[body + i] - 128) << 8);
          }
          else if ((format == 6 || format == 7) && bits == 8)
          {
            samples = new short[size];
            for (int i = 0; i < size; i++) samples[i] = format == 6 ? ALaw(data[body + i]) : ULaw(data[body + i]);
          }
          else
          {
            Console.Error.WriteLine("audioTool: WAV format " + format + " with " + bits + " bits can't be decoded");
            return -8;
          }
          return 0;
        }
        pos = body + size + (size & 1);
      }
      Console.Error.WriteLine("audioTool: the WAV file has no audio data");
      return -2;
    }

    static int DecodeRtp(byte[] data, out short[] samples, out int rate, out int channels)
    {
      samples = null;
      rate = 8000;
      channels = 1;
      var decoded = new List<short>();
      for (int pos = 0; pos < data.Length;)
      {
        if (pos + 2 > data.Length)
        {
          return NotKnown();
        }
        int length = (data[pos] << 8) | data[pos + 1];
        pos += 2;
        if (length < 12 || pos + length > data.Length || (data[pos] >> 6) != 2)
        {
          return NotKnown();
        }
        int payloadType = DecodeRtpPacket(data, pos, length, decoded);
        if (payloadType != 0 && payloadType != 8)
        {
          Console.Error.WriteLine("audioTool: RTP payload type " + payloadType + " can't be decoded");
          return -8;
        }
        pos += length;
      }
      samples = decoded.ToArray();
      return 0;
    }

    /// <summary>
    /// Appends the samples of the RTP packet at pos to decoded when it is coded as PCMU or PCMA,
    /// and answers its payload type.
    /// </summary>
    internal static int DecodeRtpPacket(byte[] data, int pos, int length, List<short> decoded)
    {
      int csrcs = data[pos] & 0x0f;
      int payloadType = data[pos + 1] & 0x7f;
      int payload = pos + 12 + 4 * csrcs;
      int end = pos + length;
      if ((data[pos] & 0x20) != 0)
      {
        end -= data[end - 1];
      }
      if (payloadType == 0 || payloadType == 8)
      {
        for (int i = payload; i < end; i++) decoded.Add(payloadType == 8 ? ALaw(data[i]) : ULaw(data[i]));
      }
      return payloadType;
    }

    static int NotKnown()
    {
      Console.Error.WriteLine("audioTool: the input is neither a WAV file nor a file of RTP packets");
      return -2;
    }

    internal static short ULaw(byte b)
    {
      int u = ~b & 0xff;
      int t = (((u & 0x0f) << 3) + 0x84) << ((u & 0x70) >> 4);
      return (short)((u & 0x80) != 0 ? 0x84 - t : t - 0x84);
    }

    internal static short ALaw(byte b)
    {
      int a = b ^ 0x55;
      int t = (a & 0x0f) << 4;
      int segment = (a & 0x70) >> 4;
      t = segment == 0 ? t + 8 : segment == 1 ? t + 0x108 : (t + 0x108) << (segment - 1);
      return (short)((a & 0x80) != 0 ? t : -t);
    }

    static void WriteWav(string file, short[] samples, int rate, int channels)
    {
      using (var writer = new BinaryWriter(File.Create(file)))
      {
        int dataSize = samples.Length * 2;
        WriteWavHeader(writer, dataSize, rate, channels);
        var bytes = new byte[dataSize];
        Buffer.BlockCopy(samples, 0, bytes, 0, dataSize);
        writer.Write(bytes);
      }
    }

    /// <summary>
    /// The 44 bytes of a 16-bit PCM WAV file before its audio data of dataSize bytes.
    /// </summary>
    internal static void WriteWavHeader(BinaryWriter writer, int dataSize, int rate, int channels)
    {
      writer.Write(Encoding.ASCII.GetBytes("RIFF"));
      writer.Write(36 + dataSize);
      writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
      writer.Write(16);
      writer.Write((short)1);
      writer.Write((short)channels);
      writer.Write(rate);
      writer.Write(rate * channels * 2);
      writer.Write((short)(channels * 2));
      writer.Write((short)16);
      writer.Write(Encoding.ASCII.GetBytes("data"));
      writer.Write(dataSize);
    }
  }
}
