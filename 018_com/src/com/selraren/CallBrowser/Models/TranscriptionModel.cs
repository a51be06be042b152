using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace com.selraren.CallBrowser
{
  /// <summary>
  /// The speech-to-text transcript of a call: what each party said, and when.
  /// </summary>
  [DataContract(Name = "transcription")]
  public class TranscriptionModel
  {
    [DataMember(Name = "segments")]
    public List<SegmentModel> Segments { get; set; } = new List<SegmentModel>();

    [DataContract]
    public class SegmentModel
    {
      [DataMember(Name = "start")]
      public TimeSpan Start { get; set; }

      [DataMember(Name = "end")]
      public TimeSpan End { get; set; }

      [DataMember(Name = "speaker")]
      public string Speaker { get; set; }

      [DataMember(Name = "text")]
      public string Text { get; set; }
    }

    /// <summary>
    /// The transcript as RTF, one paragraph a segment: its start time and speaker in a column of a
    /// third of the width (in twips), then the text. The segment at the playback position is bold.
    /// </summary>
    public string ToRtfTranscript(TimeSpan playbackPosition, int widthInTwips)
    {
      int indent = Math.Max(0, widthInTwips / 3);
      var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Segoe UI;}}\fs18 ");
      foreach (var segment in Segments)
      {
        bool current = playbackPosition >= segment.Start && playbackPosition < segment.End;
        rtf.AppendFormat(@"\pard\li{0}\fi-{0}\tx{0}", indent);
        rtf.Append(current ? @"\b " : @"\b0 ");
        rtf.Append(Escape(string.Format("{0:hh\\:mm\\:ss} {1}", segment.Start, segment.Speaker)));
        rtf.Append(@"\tab ");
        rtf.Append(Escape(segment.Text));
        rtf.Append(@"\par ");
      }
      rtf.Append("}");
      return rtf.ToString();
    }

    private static string Escape(string text)
    {
      var escaped = new StringBuilder();
      foreach (char c in text ?? "")
      {
        if (c == '\\' || c == '{' || c == '}')
        {
          escaped.Append('\\').Append(c);
        }
        else if (c > 127)
        {
          escaped.AppendFormat(@"\u{0}?", (short)c);
        }
        else
        {
          escaped.Append(c);
        }
      }
      return escaped.ToString();
    }
  }
}
