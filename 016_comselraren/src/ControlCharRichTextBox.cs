/*
 * Shows spaces and line breaks in a RichTextBox while its Text property reads and writes plain
 * text. While ShowControlChars is on, the control's underlying text stores each space as a middle
 * dot followed by a zero-width space, and each newline as a pilcrow followed by the newline. Text
 * get strips these marker pairs and Text set adds them. User edits reach OnTextChanged, which
 * repairs any pair broken at the caret, re-marks the whole text and puts the caret back, with
 * patchingText stopping the writes it makes from re-entering that work. OnSelectionChanged keeps
 * the caret out of the middle of a pair, and ProcessCmdKey places unmarked text on the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace com.selraren
{
    public class ControlCharRichTextBox : System.Windows.Forms.RichTextBox
    {
        /// <summary>
        /// Raised while this class writes base.Text or moves the caret itself, so OnTextChanged and
        /// OnSelectionChanged skip their repair for changes they caused.
        /// </summary>
        bool patchingText;
        /// <summary>
        /// Caret position recorded at the end of the previous OnSelectionChanged;
        /// FixCursorPositionInMultiCharSequence compares against it to recognise a single step to
        /// the left.
        /// </summary>
        int lastSelectionStart;
        bool showControlChars;

        public ControlCharRichTextBox() : base()
        {
        }

        public bool ShowControlChars
        {
            get
            {
                return this.showControlChars;
            }
            set
            {
                // Text is read under the old mode, so s is plain text either way; writing it back
                // after the flag flips re-renders the same content with markers added or removed.
                string s = this.Text;
                this.showControlChars = value;
                this.Text = s;
            }
        }

        public override string Text
        {
            get
            {
                string s = base.Text;
                if (this.ShowControlChars)
                {
                    s = this.RemoveControlChars(s);
                }

                return s;
            }
            set
            {
                if (this.ShowControlChars)
                {
                    // The flag stops OnTextChanged from treating this write as a user edit and
                    // repairing it again.
                    this.patchingText = true;
                    base.Text = AddControlChars(value);
                    this.patchingText = false;
                }
                else
                {
                    base.Text = value;
                }
            }
        }

        private string AddControlChars(string text)
        {
            // Null passes through as null. Example: "a b\n" becomes "a·", zero-width space,
            // "b¶\n", which is one character longer per space and per newline.
            return text?.Replace(" ", "·\u200B").Replace("\n", "¶\n");
        }

        private string RemoveControlChars(string text)
        {
            int pos = 0;
            // Position 0 is passed, so the repair step can only drop a suffix left alone at the
            // very start of the text.
            return this.RemoveControlChars(text, ref pos);
        }

        private string RemoveControlChars(string text, ref int pos)
        {
            // Repairs the newline pair, then the space pair, at the caret and moves pos along with
            // the text. Because the repair leaves complete pairs, re-adding markers later restores
            // the same length before pos, so pos still points to the same place in marked text.
            text = this.FixIncompleteMultiCharSequences(text, ref pos, "\n", "¶", "\n");
            text = this.FixIncompleteMultiCharSequences(text, ref pos, " ", "·", "\u200B");
            return text.Replace("·\u200B", " ").Replace("¶\n", "\n");
        }

        /// <summary>
        /// s0 is the plain character, s1 the marker prefix and s2 the suffix. Only the characters
        /// right around pos are examined, and at most one of three repairs is applied.
        /// </summary>
        private string FixIncompleteMultiCharSequences(string text, ref int pos, string s0, string s1, string s2)
        {
            if (text != null)
            {
                if (pos >= s0.Length && text.Substring(pos - s0.Length, s0.Length) == s0)
                {
                    // A plain character just before the caret that has no prefix in front of it
                    // was newly typed. It is replaced by the full pair, and the caret ends up
                    // after the suffix.
                    if (!(pos >= s1.Length + s2.Length && text.Substring(pos - s1.Length - s2.Length, s1.Length) == s1))
                    {
                        // 1. Pattern: <0> without <1>

                        text = text.Remove(pos - s0.Length, s0.Length);
                        pos -= s0.Length;
                        // Example for the space pair: "ab " with pos 3 becomes "ab" with pos 2,
                        // then "ab·" with pos 3, then the zero-width space goes in at 3 and pos
                        // becomes 4.
                        text = text.Insert(pos, s1);
                        pos += s1.Length;
                        text = text.Insert(pos - s0.Length + s1.Length, s2);
                        pos += s2.Length;

                        return text;
                    }
                }

                if (pos >= s1.Length && text.Substring(pos - s1.Length, s1.Length) == s1)
                {
                    // A prefix just before the caret has lost its suffix, for example "a¶" with
                    // pos 2. The prefix is removed, giving "a" with pos 1.
                    if (!(pos < text.Length && text.Substring(pos, s2.Length) == s2))
                    {
                        // 2. Pattern: <1> without <2>

                        text = text.Remove(pos - s1.Length, s1.Length);
                        pos -= s1.Length;

                        return text;
                    }
                }

                if (pos < text.Length && text.Substring(pos, s2.Length) == s2)
                {
                    // A suffix just after the caret has lost its prefix, for example "a\n" with
                    // pos 1 in the newline pass. The suffix is removed, and pos stays the same
                    // because the removed text lay after it.
                    if (!(pos >= s1.Length && text.Substring(pos - s1.Length, s1.Length) == s1))
                    {
                        // 3. Pattern: <2> without <1>

                        text = text.Remove(pos, s2.Length);
                    }
                }
            }

            return text;
        }

        /// <summary>
        /// Moves a caret that sits between s1 and s2 out of the pair. Example with "a·", zero-width
        /// space, "b": caret 2 with lastPos 3 goes to 1, and caret 2 arriving from anywhere else
        /// goes to 3.
        /// </summary>
        private int FixCursorPositionInMultiCharSequence(string text, int lastPos, int pos, string s1, string s2)
        {
            if (text != null && pos >= s1.Length && text.Substring(pos - s1.Length, s1.Length) == s1 && pos <= text.Length - s2.Length && text.Substring(pos, s2.Length) == s2)
            {
                // Landing inside the pair one step left of its end means the caret was moving
                // left, so it continues past the prefix; any other arrival puts it after the
                // suffix.
                if (pos >= s1.Length && pos == lastPos - s2.Length)
                {
                    pos -= s1.Length;
                }
                else if (pos <= text.Length - s2.Length)
                {
                    pos += s2.Length;
                }
            }

            return pos;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!this.patchingText && this.ShowControlChars)
            {
                //HACK: Patch Cursor/Pos before we set Text
                int pos = this.SelectionStart;
                // The caret position is repaired together with the text, so it stays valid once
                // the markers are re-added.
                string text = this.RemoveControlChars(base.Text, ref pos);

                // Make sure we don't loop OnTextChange
                this.patchingText = true;
                base.Text = this.AddControlChars(text);
                // The caret is set while the flag is still raised, so OnSelectionChanged leaves
                // this position unchanged.
                this.SelectionStart = pos;
                this.patchingText = false;
            }

            base.OnTextChanged(e);
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            if (this.ShowControlChars && !this.patchingText)
            {
                // Only the caret start is corrected, using the marked text, first for the newline
                // pair and then for the space pair.
                int pos = this.SelectionStart;
                string text = base.Text;
                pos = this.FixCursorPositionInMultiCharSequence(text, this.lastSelectionStart, pos, "¶", "\n");
                pos = this.FixCursorPositionInMultiCharSequence(text, this.lastSelectionStart, pos, "·", "\u200B");
                this.SelectionStart = pos;
            }

            // Recorded even while patching, so the next user move is compared with the position
            // this class set.
            this.lastSelectionStart = this.SelectionStart;
            base.OnSelectionChanged(e);
        }

        /// <summary>
        /// Both shortcuts are handled here and return true whether or not ShowControlChars is on,
        /// so the box's own copy and cut never run; without a selection they do nothing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // HACK: ctrl+c and ctrl+x
            if (keyData == (Keys.Control | Keys.C) || keyData == (Keys.Control | Keys.X))
            {
                if (this.SelectionLength > 0)
                {
                    // The selected marked text goes through the position-0 path, so a selection
                    // that starts between a prefix and its suffix loses that leading suffix. The
                    // result is stored as DataFormats.Text.
                    Clipboard.SetData(DataFormats.Text, this.RemoveControlChars(base.Text.Substring(this.SelectionStart, this.SelectionLength)));

                    if (keyData == (Keys.Control | Keys.X))
                    {
                        // Cut replaces the selection, and OnTextChanged then repairs any marker pair
                        // the selection boundaries split.
                        this.SelectedText = string.Empty;
                    }
                }

                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
