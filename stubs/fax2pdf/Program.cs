// Stand-in for fax2pdf, the product's converter of recorded fax calls, which is not part of this
// code base.
//
//   fax2pdf [-l KEY] [-f] [-d] FILE
//
// FILE is the recording of a call as a WAV file (8- or 16-bit PCM, A-law or u-law). The stand-in has no
// fax modem: it recognises a fax call by its tones (the calling tone CNG at 1100 Hz, the answer
// tone CED at 2100 Hz, and the V.21 signalling at 1650/1850 Hz) and writes FILE's name with the
// extension .pdf: one page naming the recording and listing when which fax signal was heard. The
// page image itself is not decoded. KEY (the licence hash) and the options -f and -d are taken and
// not used.
//
// Exit codes: 0 the PDF is written, 1 wrong command line, 2 FILE not readable or not a WAV file,
// 3 no fax signal found, 4 the PDF can't be written.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace com.selraren.Stubs.Fax2Pdf
{
  public static class Program
  {
    static readonly (double Hz, string Name)[] Tones = { (1100, "CNG calling tone"), (2100, "CED answer tone"), (1650, "V.21 signalling"), (1850, "V.21 signalling") };

    public static int Main(string[] args)
    {
      string file = null;
      for (int i = 0; i < args.Length; i++)
      {
        if (args[i] == "-l") i++;
        else if (args[i] == "-f" || args[i] == "-d") { }
        else if (args[i].StartsWith("-")) { Console.Error.WriteLine("fax2pdf: unknown option " + args[i]); return 1; }
        else file = args[i];
      }
      if (file == null)
      {
        Console.Error.WriteLine("usage: fax2pdf [-l KEY] [-f] [-d] FILE");
        return 1;
      }

      float[] samples;
      int rate;
      try
      {
        if (!ReadWav(File.ReadAllBytes(file), out samples, out rate))
        {
          Console.Error.WriteLine("fax2pdf: " + file + " is not a WAV file this tool reads");
          return 2;
        }
      }
      catch (Exception x)
      {
        Console.Error.WriteLine("fax2pdf: " + x.Message);
        return 2;
      }

      var heard = FindTones(samples, rate);
      if (heard.Count == 0)
      {
        Console.Error.WriteLine("fax2pdf: no fax signal in " + file);
        return 3;
      }

      var lines = new List<string> { "Fax recording " + Path.GetFileName(file), string.Format(CultureInfo.InvariantCulture, "Length {0:0.0} s", samples.Length / (double)rate), "" };
      lines.AddRange(heard);
      try
      {
        WritePdf(Path.ChangeExtension(file, "pdf"), lines);
      }
      catch (Exception x)
      {
        Console.Error.WriteLine("fax2pdf: " + x.Message);
        return 4;
      }
      return 0;
    }

    /// <summary>
    /// Each quarter second is measured with the Goertzel filter; a tone that holds more than half
    /// of the block's energy counts as heard, and each new stretch of it is listed once.
    /// </summary>
    static List<string> FindTones(float[] samples, int rate)
    {
      var heard = new List<string>();
      int block = rate / 4;
      string last = null;
      for (int start = 0; start + block <= samples.Length; start += block)
      {
        double energy = 0;
        for (int i = start; i < start + block; i++) energy += samples[i] * samples[i];
        string found = null;
        if (energy > block * 1e-4)
        {
          foreach (var tone in Tones)
          {
            double coefficient = 2 * Math.Cos(2 * Math.PI * tone.Hz / rate), s1 = 0, s2 = 0;
            for (int i = start; i < start + block; i++)
            {
              double s0 = samples[i] + coefficient * s1 - s2;
              s2 = s1;
              s1 = s0;
            }
            double power = (s1 * s1 + s2 * s2 - coefficient * s1 * s2) * 2 / block;
            if (power > energy / 2) found = tone.Name;
          }
        }
        if (found != null && found != last)
        {
          heard.Add(string.Format(CultureInfo.InvariantCulture, "{0:0.00} s  {1}", start / (double)rate, found));
        }
        last = found;
      }
      return heard;
    }

    static bool ReadWav(byte[] data, out float[] samples, out int rate)
    {
      samples = null;
      rate = 0;
      if (data.Length < 12 || Encoding.ASCII.GetString(data, 0, 4) != "RIFF" || Encoding.ASCII.GetString(data, 8, 4) != "WAVE") return false;
      int format = 0, channels = 1, bits = 0;
      for (int pos = 12; pos + 8 <= data.Length;)
      {
        string id = Encoding.ASCII.GetString(data, pos, 4);
        int size = BitConverter.ToInt32(data, pos + 4), body = pos + 8;
        if (size < 0 || body + size > data.Length) size = data.Length - body;
        if (id == "fmt " && size >= 16)
        {
          format = BitConverter.ToUInt16(data, body);
          channels = Math.Max(1, (int)BitConverter.ToUInt16(data, body + 2));
          rate = BitConverter.ToInt32(data, body + 4);
          bits = BitConverter.ToUInt16(data, body + 14);
        }
        else if (id == "data" && rate > 0)
        {
          int width = bits / 8;
          if (!((format == 1 && (bits == 16 || bits == 8)) || ((format == 6 || format == 7) && bits == 8))) return false;
          int frames = size / (width * channels);
          samples = new float[frames];
          for (int i = 0; i < frames; i++)
          {
            int at = body + i * width * channels;
            short value = bits == 16 ? BitConverter.ToInt16(data, at) : format == 1 ? (short)((data[at] - 128) << 8) : format == 6 ? ALaw(data[at]) : ULaw(data[at]);
            samples[i] = value / 32768f;
          }
          return true;
        }
        pos = body + size + (size & 1);
      }
      return false;
    }

    static short ULaw(byte b)
    {
      int u = ~b & 0xff;
      int t = (((u & 0x0f) << 3) + 0x84) << ((u & 0x70) >> 4);
      return (short)((u & 0x80) != 0 ? 0x84 - t : t - 0x84);
    }

    static short ALaw(byte b)
    {
      int a = b ^ 0x55;
      int t = (a & 0x0f) << 4;
      int segment = (a & 0x70) >> 4;
      t = segment == 0 ? t + 8 : segment == 1 ? t + 0x108 : (t + 0x108) << (segment - 1);
      return (short)((a & 0x80) != 0 ? t : -t);
    }

    /// <summary>
    /// A one-page PDF (A4) with the lines in Helvetica.
    /// </summary>
    static void WritePdf(string file, List<string> lines)
    {
      var text = new StringBuilder("BT /F1 12 Tf 56 780 Td 16 TL\n");
      foreach (var line in lines)
      {
        text.Append('(').Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
      }
      text.Append("ET");
      var objects = new[]
      {
        "<< /Type /Catalog /Pages 2 0 R >>",
        "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
        "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
        "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
        "<< /Length " + Encoding.ASCII.GetByteCount(text.ToString()) + " >>\nstream\n" + text + "\nendstream",
      };
      var pdf = new StringBuilder("%PDF-1.4\n");
      var offsets = new List<int>();
      for (int i = 0; i < objects.Length; i++)
      {
        offsets.Add(Encoding.ASCII.GetByteCount(pdf.ToString()));
        pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
      }
      int xref = Encoding.ASCII.GetByteCount(pdf.ToString());
      pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
      foreach (var offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
      pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
      File.WriteAllBytes(file, Encoding.ASCII.GetBytes(pdf.ToString()));
    }
  }
}
