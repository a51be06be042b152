/*
 * Reads and rewrites gettext PO text line by line. Parse collects each blank-line-separated
 * entry's msgctxt, msgid and msgstr into a MsgCatalog. Write copies a PO template to a writer,
 * putting the catalog's translation in each msgstr. Both use one state machine: a keyword line
 * starts a field, a bare quoted line extends the field last started, and # lines are skipped.
 */
using System;
using System.IO;
using System.Text;

namespace com.selraren
{
    public static class PoFile
    {
        private enum State
        {
            Idle,
            InMsgCtxt,
            InMsgId,
            InMsgStr,
        }

        /// <summary>
        /// Joins the contents of every quoted segment from offset onward and unescapes them; e.g.
        /// the line msgid "a\"b" "c" at offset 6 gives a"bc. Text outside quotes is ignored, and an
        /// unterminated segment ends decoding.
        /// </summary>
        private static string DecodeString(string line, int offset)
        {
            StringBuilder result = new StringBuilder();
            while (true)
            {
                int beginIdx = line.IndexOf('"', offset);
                if (beginIdx < 0)
                {
                    break;
                }
                int endIdx = beginIdx;
                do
                {
                    // A quote preceded by a backslash is escaped, so the search continues past it.
                    endIdx = line.IndexOf('"', endIdx + 1);
                } while ((endIdx >= 0) && line[endIdx - 1] == '\\');
                if ((endIdx < 0) || line[endIdx - 1] == '\\')
                {
                    break;
                }

                result.Append(line.Substring(beginIdx + 1, endIdx - beginIdx - 1)
                    .Replace("\\\"", "\"")
                    .Replace("\\n", "\n")
                    .Replace("\\t", "\t")
                    .Replace("\\\\", "\\")
                );
                offset = endIdx + 1;
            }
            return result.ToString();
        }

        /// <summary>
        /// Produces a quoted PO string that ends in a line break. Multi-line text starts with an
        /// empty "" line and puts each line in its own quotes, ending all but the last with \n;
        /// e.g. "a\nb" becomes the lines "", "a\n" and "b". Null gives "" alone.
        /// </summary>
        private static string EncodeString(string s)
        {
            StringBuilder result = new StringBuilder();

            result.Append("\"");
            if (s != null)
            {
                StringReader sr = new StringReader(s);
                string line;
                bool firstLoop = true;
                while ((line = sr.ReadLine()) != null)
                {
                    if (!firstLoop)
                    {
                        result.AppendLine("\\n\"");
                        result.Append("\"");
                    }
                    else
                    {
                        // The leading empty "" line is written only when more text follows the
                        // first line; single-line text stays on one line.
                        if (sr.Peek() != -1)
                        {
                            result.AppendLine("\"");
                            result.Append("\"");
                        }
                        firstLoop = false;
                    }
                    // Backslashes are doubled first so the escapes added for quotes and tabs are
                    // not doubled again.
                    result.Append(line
                        .Replace("\\", "\\\\")
                        .Replace("\"", "\\\"")
                        .Replace("\t", "\\t")
                    );
                }
                // ReadLine drops a final newline, so it is restored here; "a\n" is encoded as
                // "a\n" on one line.
                if (s.Length > 0 && s[s.Length - 1] == '\n')
                {
                    result.Append("\\n");
                }
            }
            result.AppendLine("\"");

            return result.ToString();
        }

        /// <summary>
        /// Reads to the end of input. Each entry is added to msgCatalog at a blank line or at the
        /// end of input if it had a msgid, even an empty one; a missing context or translation is
        /// passed as null.
        /// </summary>
        public static void Parse(TextReader reader, MsgCatalog msgCatalog)
        {
            State state = State.Idle;
            string line;
            string ctxt = null;
            string id = null;
            string str = null;

            while (true)
            {
                line = reader.ReadLine();
                if (string.IsNullOrEmpty(line))
                {
                    if (id != null)
                    {
                        msgCatalog.Add(ctxt, id, str);
                    }
                    ctxt = null;
                    id = null;
                    str = null;
                    // Fields are reset before this check, so the last entry is flushed even
                    // without a trailing blank line.
                    if (line == null)
                    {
                        break;
                    }
                    continue;
                }

                line = line.Trim();
                if (line.StartsWith("#"))
                {
                    continue;
                }

                if (line.StartsWith("msgctxt "))
                {
                    ctxt = DecodeString(line, 8);
                    state = State.InMsgCtxt;
                    continue;
                }

                if (line.StartsWith("msgid "))
                {
                    id = DecodeString(line, 6);
                    state = State.InMsgId;
                    continue;
                }

                if (line.StartsWith("msgstr "))
                {
                    str = DecodeString(line, 7);
                    state = State.InMsgStr;
                    continue;
                }

                switch (state)
                {
                    case State.InMsgCtxt:
                        ctxt += DecodeString(line, 0);
                        break;
                    case State.InMsgId:
                        id += DecodeString(line, 0);
                        break;
                    case State.InMsgStr:
                        str += DecodeString(line, 0);
                        break;
                }
            }
        }

        /// <summary>
        /// Buffers each entry's raw lines and records where its msgstr block starts and ends in the
        /// buffer. At the entry's end it writes the text before the block, a new msgstr from
        /// msgCatalog.Get, and the text after the block. Entries lacking msgid or msgstr are copied
        /// unchanged, and line endings become Environment.NewLine.
        /// </summary>
        public static void Write(TextReader reader, TextWriter writer, MsgCatalog msgCatalog)
        {
            State state = State.Idle;
            string ctxt = null;
            string id = null;
            string str = null;

            string strippedContentAfterMsgstr = string.Empty;
            int lenContentBeforeMsgstr = -1;
            int lenContentBeforeEndMsgstr = -1;

            string line;
            while (true)
            {
                line = reader.ReadLine();
                if (string.IsNullOrEmpty(line))
                {
                    // For the lines msgid "a", msgstr "" and # x with a two-character newline,
                    // lenContentBeforeMsgstr is 11 and lenContentBeforeEndMsgstr is 22, so the
                    // comment line after offset 22 is kept after the new msgstr.
                    if ((lenContentBeforeMsgstr >= 0) && (id != null))
                    {
                        writer.Write(strippedContentAfterMsgstr.Substring(0, lenContentBeforeMsgstr));
                        writer.Write("msgstr ");
                        writer.Write(EncodeString(msgCatalog.Get(ctxt, id)));
                        writer.Write(strippedContentAfterMsgstr.Substring(lenContentBeforeEndMsgstr));
                    }
                    else
                    {
                        writer.Write(strippedContentAfterMsgstr);
                    }

                    ctxt = null;
                    id = null;
                    str = null;
                    strippedContentAfterMsgstr = string.Empty;
                    lenContentBeforeMsgstr = -1;
                    lenContentBeforeEndMsgstr = -1;

                    if (line == null)
                    {
                        break;
                    }

                    // Blank separators are copied back; none is added after the final entry.
                    writer.WriteLine();
                    continue;
                }

                int len = strippedContentAfterMsgstr.Length;
                strippedContentAfterMsgstr += line;
                strippedContentAfterMsgstr += Environment.NewLine;
                int len2 = strippedContentAfterMsgstr.Length;

                line = line.Trim();
                if (line.StartsWith("#"))
                {
                    continue;
                }

                if (line.StartsWith("msgctxt "))
                {
                    ctxt = DecodeString(line, 8);
                    state = State.InMsgCtxt;
                    continue;
                }

                if (line.StartsWith("msgid "))
                {
                    id = DecodeString(line, 6);
                    state = State.InMsgId;
                    continue;
                }

                if (line.StartsWith("msgstr "))
                {
                    lenContentBeforeMsgstr = len;
                    lenContentBeforeEndMsgstr = len2;
                    str = DecodeString(line, 7);
                    state = State.InMsgStr;
                    continue;
                }

                switch (state)
                {
                    case State.InMsgCtxt:
                        ctxt += DecodeString(line, 0);
                        break;
                    case State.InMsgId:
                        id += DecodeString(line, 0);
                        break;
                    case State.InMsgStr:
                        // Each continuation line moves the end of the msgstr block, so the whole
                        // old translation is replaced.
                        lenContentBeforeEndMsgstr = len2;
                        str += DecodeString(line, 0);
                        break;
                }
            }
        }
    }
}
