/*
 * Holds one collector transfer setting (source host, port and database, a destination index and a
 * copy-recordings flag) and converts it to and from a colon-separated client-info string.
 * ToClientInfoString puts the database in double quotes so that colons inside it survive, and the
 * string constructor splits on colons while keeping quoted text whole. Missing trailing fields
 * fall back to defaults. Equals and GetHashCode compare all five fields exactly, while
 * IsSameSource compares only the source and ignores case.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace com.selraren
{
  public class CollectorTransferSetModel
  {
    private enum QuoteState
    {
      Normal,
      CanQuote,
      Quoted,
      AfterQuote
    }

    public CollectorTransferSetModel(string sourceHostname, int sourceHostPort, string sourceDatabase, int destinationDatabaseIdx, bool copyRecordings)
    {
      SourceHostname = sourceHostname;
      SourceHostPort = sourceHostPort;
      SourceDatabase = sourceDatabase;
      DestinationDatabaseIdx = destinationDatabaseIdx;
      CopyRecordings = copyRecordings;
    }

    /// <summary>
    /// Fields are taken by position, and port, index or flag text that is not a number makes
    /// int.Parse throw. Absent fields become an empty host or database, the default port,
    /// defaultDirIdx and false.
    /// </summary>
    public CollectorTransferSetModel(string clientInfo, int defaultDirIdx)
    {
      string[] parts = SplitClientInfoString(clientInfo);
      SourceHostname = parts.Length > 0 ? parts[0] : "";
      SourceHostPort = parts.Length > 1 ? int.Parse(parts[1]) : DatabaseLoginDialogWorker.DefaultTcpPort;
      SourceDatabase = parts.Length > 2 ? parts[2] : "";
      DestinationDatabaseIdx = parts.Length > 3 ? int.Parse(parts[3]) : defaultDirIdx;
      CopyRecordings = parts.Length > 4 ? int.Parse(parts[4]) != 0 : false;
    }

    public string SourceHostname {
      get;
    }

    public int SourceHostPort {
      get;
    }

    public string SourceDatabase {
      get;
    }

    public int DestinationDatabaseIdx {
      get;
    }

    public bool CopyRecordings {
      get;
    }

    /// <summary>
    /// For host srv, port 100, database a:b, index 2 and recordings on, this yields
    /// srv:100:"a:b":2:1.
    /// </summary>
    public string ToClientInfoString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append(SourceHostname);
      sb.Append(':');
      sb.Append(SourceHostPort);
      sb.Append(":\"");
      sb.Append(SourceDatabase);
      sb.Append("\":");
      sb.Append(DestinationDatabaseIdx);
      sb.Append(':');
      sb.Append(CopyRecordings ? 1 : 0);
      return sb.ToString();
    }

    /// <summary>
    /// Ignores case, the destination index and the copy flag, so two settings that read the same
    /// source into different places match here but not in Equals.
    /// </summary>
    public bool IsSameSource(CollectorTransferSetModel other)
    {
      return SourceHostname.ToLower() == other.SourceHostname.ToLower() &&
        SourceHostPort == other.SourceHostPort &&
        SourceDatabase.ToLower() == other.SourceDatabase.ToLower();
    }

    public override bool Equals(object obj)
    {
      bool result = false;
      CollectorTransferSetModel o2 = obj as CollectorTransferSetModel;
      if (o2 != null)
      {
        result = true;
        result = result && SourceHostname == o2.SourceHostname;
        result = result && SourceHostPort == o2.SourceHostPort;
        result = result && SourceDatabase == o2.SourceDatabase;
        result = result && DestinationDatabaseIdx == o2.DestinationDatabaseIdx;
        result = result && CopyRecordings == o2.CopyRecordings;
      }
      return result;
    }

    public override int GetHashCode()
    {
      int result = 13;
      result = result * 7 + (SourceHostname == null ? 0 : SourceHostname.GetHashCode());
      result = result * 7 + SourceHostPort.GetHashCode();
      result = result * 7 + (SourceDatabase == null ? 0 : SourceDatabase.GetHashCode());
      result = result * 7 + DestinationDatabaseIdx.GetHashCode();
      result = result * 7 + CopyRecordings.GetHashCode();
      return result;
    }

    /// <summary>
    /// Walks the string once as a state machine. CanQuote marks the start of a field, where an
    /// opening quote moves the field start past it. Normal ends a field at the next colon, Quoted
    /// ends it at the closing quote, and AfterQuote skips ahead to the colon after that quote. For
    /// srv:100:"a:b":2:1 the parts are srv, 100, a:b, 2 and 1.
    /// </summary>
    private string[] SplitClientInfoString(string clientInfo)
    {
      List<string> results = new List<string>();
      QuoteState state = QuoteState.CanQuote;
      int idx = 0;
      int startIdx = 0;
      for (; idx < clientInfo.Length; ++idx)
      {
        switch (state)
        {
          case QuoteState.Normal:
          {
            if (clientInfo[idx] == ':')
            {
              results.Add(clientInfo.Substring(startIdx, idx - startIdx));
              startIdx = idx + 1;
              state = QuoteState.CanQuote;
            }
            break;
          }
          case QuoteState.CanQuote:
          {
            if (clientInfo[idx] == '"')
            {
              ++startIdx;
              state = QuoteState.Quoted;
            }
            else
            {
              // The first character of a field is never tested for a colon, so the second field of
              // a::b reads as :b.
              state = QuoteState.Normal;
            }
            break;
          }
          case QuoteState.Quoted:
          {
            if (clientInfo[idx] == '"')
            {
              results.Add(clientInfo.Substring(startIdx, idx - startIdx));
              startIdx = idx + 1;
              state = QuoteState.AfterQuote;
            }
            break;
          }
          case QuoteState.AfterQuote:
          {
            if (clientInfo[idx] == ':')
            {
              startIdx = idx + 1;
              state = QuoteState.CanQuote;
            }
            break;
          }
          default:
          {
            break;
          }
        }
      }
      // Adds the last field. An empty last field adds nothing, so h: yields only h.
      if (startIdx < idx)
      {
        results.Add(clientInfo.Substring(startIdx, idx - startIdx));
      }
      
      return results.ToArray();
    }
  }
}
