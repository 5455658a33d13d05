/*
 * Formats text for a BufferedWriter, holding back spaces and line ends so that long lines can be
 * wrapped at the last space that fits. With KeepIndent set, each output row can also start with
 * one '>' per indent level and a space. Text arrives through WriteString, WriteCodePoint and
 * WriteChars, while EnsureLineFits, AlignToTabStop and WriteNonBreakingSpaces only add to
 * PendingSpaces, which become real when text follows. With wrapping on, text after the latest
 * break point waits in CharBuffer until WrapIfNeeded knows whether the row must break there; text
 * with no open break point goes straight to the inner writer. Line ends asked for by BeginLine are
 * written just before the next text, and the IEncodingFallback members supply replacement chars
 * whenever UseContext passes this object to the inner writer.
 */
using System;
using System.IO;
using System.Text;

internal partial class WrappingTextWriter : IAutoFlushable, IEncodingFallback, IDisposable
{
    /// <summary>
    /// Tag text set by SetPendingText and written as "&lt;text&gt;" by WriteTag; null means no tag
    /// is pending.
    /// </summary>
    private string PendingText;
    /// <summary>
    /// Set once this writer has written a line break; while it is set, TryWriteNewline writes none.
    /// </summary>
    protected bool NewlineWritten;
    /// <summary>
    /// Column of the current row's break point: the row is cut after WrapLimit + 1 chars, which
    /// keeps one space at the row end. Zero means no break point, so text is written at once
    /// instead of buffered.
    /// </summary>
    protected int WrapLimit;
    /// <summary>
    /// Set by BeginLine; the "\r\n" itself is written only when the next text arrives.
    /// </summary>
    protected bool PendingNewline;
    private bool UseContext;
    /// <summary>
    /// How many of the current row's CharCount chars have reached the inner writer; the other
    /// CharCount - FlushedLength chars sit at the start of CharBuffer.
    /// </summary>
    protected int FlushedLength;
    private bool EscapeEntities;
    /// <summary>
    /// Given a reference name and the output position; returning true makes WriteReference queue
    /// only a space.
    /// </summary>
    private TextPredicate ReferenceHook;
    /// <summary>
    /// Chars of the current row, written or buffered, not counting pending spaces or the '&gt;'
    /// prefix.
    /// </summary>
    protected int CharCount;
    /// <summary>
    /// Chars already cut off the current logical line by wraps, so that AlignToTabStop measures
    /// columns from the line's start.
    /// </summary>
    protected int LineOffset;
    /// <summary>
    /// Chars of finished rows and lines, two for each CRLF written by wrapping or by a pending
    /// newline.
    /// </summary>
    private int TotalLength;
    protected bool WrapEnabled;
    /// <summary>
    /// Row limit for the first row of a line; rows after a wrap use LineWidth instead.
    /// </summary>
    protected int MaxLineLength;
    /// <summary>
    /// A second, later break point kept while WrapLimit is in use, as a column on the current row;
    /// zero means none.
    /// </summary>
    protected int WrapPosition;
    protected BufferedWriter InnerWriter;
    protected bool SpacesAsNbsp;
    protected bool IndentEnabled;
    protected bool CompactSpacing;
    /// <summary>
    /// Number of '&gt;' chars before each row when KeepIndent is set; both width limits shrink by
    /// IndentWidth + 1 to leave room for the prefix.
    /// </summary>
    protected int IndentWidth;
    protected bool KeepIndent;
    protected bool FlushPending;
    /// <summary>
    /// Spaces asked for but not yet written; FlushLine drops any that are still pending at a line
    /// end.
    /// </summary>
    protected int PendingSpaces;
    protected int LineWidth;
    protected char[] CharBuffer;
    /// <summary>
    /// True after the first wrap in a line, which switches the limit from MaxLineLength to
    /// LineWidth.
    /// </summary>
    protected bool WrappedLine;
    /// <summary>
    /// Stays true only while the current row holds at most two hyphens and nothing else; FlushLine
    /// sets it again.
    /// </summary>
    protected bool IsValid = true;

    /// <summary>
    /// useContext decides whether this object is handed to the inner writer as its fallback on each
    /// write.
    /// </summary>
    public WrappingTextWriter(BufferedWriter writer, bool wrap, bool keepIndent, int lineWidth, int maxLineLength, TextPredicate referenceHook, bool useContext, bool escapeEntities, bool plainSpacing, Stream stream)
    {
        this.KeepIndent = keepIndent;
        this.WrapEnabled = wrap;
        this.LineWidth = lineWidth;
        this.MaxLineLength = maxLineLength;

        // The plain-spacing options take effect only without wrapping; with wrapping they stay
        // false.
        if (!this.WrapEnabled)
        {
            this.CompactSpacing = plainSpacing;
            this.IndentEnabled = plainSpacing;
            this.SpacesAsNbsp = plainSpacing;
        }

        this.InnerWriter = writer;
        this.UseContext = useContext;
        this.EscapeEntities = escapeEntities;
        this.ReferenceHook = referenceHook;
        // Sized from MaxLineLength, so 76 gives 385 chars; WrapIfNeeded writes the buffer out
        // whole when it fills while padding spaces.
        this.CharBuffer = new char[(this.MaxLineLength + 1) * 5];
    }

    public void ResetPendingText()
    {
        this.PendingText = null;
    }

    public void WriteTag()
    {
        if (this.PendingText == null)
        {
            return;
        }

        // Read before the writes, which use up the pending spaces, so a tag that followed a space
        // also gets one pending space, and so a break point, after it.
        bool hadSpaces = this.PendingSpaces != 0;
        this.WriteString("<", CodePageInfo.Text);
        this.WriteString(this.PendingText, CodePageInfo.Text);
        this.WriteString(">", CodePageInfo.Text);

        if (hadSpaces)
        {
            this.EnsureLineFits(1);
        }

        this.PendingText = null;
    }

    public void TryWriteNewline()
    {
        if (!this.NewlineWritten)
        {
            this.InnerWriter.WriteString("\r\n");
        }

        // A line end still pending from BeginLine is dropped here, not written.
        this.PendingNewline = false;
    }

    public void BeginLine()
    {
        // A line end still pending is written first, so a second call makes an empty line.
        if (this.PendingNewline)
        {
            this.WritePendingNewline();
        }

        // Ends the row only if it has content, so a blank line comes from the pending newline
        // alone.
        if (this.CharCount != 0 || this.PendingSpaces != 0)
        {
            this.FlushLine();
        }

        this.PendingNewline = true;
    }

    public void Reset()
    {
        if (this.CharCount != 0)
        {
            if (this.WrapEnabled)
            {
                if (this.FlushedLength == 0 && this.KeepIndent)
                {
                    this.WriteLinePrefix(this.CharBuffer[0]);
                }

                // Writing the buffered chars and moving FlushedLength up first leaves FlushLine
                // nothing more to write.
                if (this.CharCount > this.FlushedLength)
                {
                    this.InnerWriter.Write(this.CharBuffer, 0, this.CharCount - this.FlushedLength, this.UseContext ? this : null);
                    this.FlushedLength = this.CharCount;
                }
            }

            this.FlushLine();
        }

        this.InnerWriter.HasMore();
    }

    /// <summary>
    /// Ends the current line: what is still buffered is written and the line state starts over;
    /// the line break itself is written as a pending newline before the next text.
    /// </summary>
    private void FlushLine()
    {
        if (this.WrapEnabled && this.CharCount > this.FlushedLength)
        {
            if (this.FlushedLength == 0 && this.KeepIndent)
            {
                this.WriteLinePrefix(this.CharBuffer[0]);
            }

            this.InnerWriter.Write(this.CharBuffer, 0, this.CharCount - this.FlushedLength, this.UseContext ? this : null);
        }

        // Only CharCount is added; pending spaces are discarded with the rest of the row state.
        this.TotalLength += this.CharCount;
        this.CharCount = 0;
        this.FlushedLength = 0;
        this.PendingSpaces = 0;
        this.WrapLimit = 0;
        this.WrapPosition = 0;
        this.LineOffset = 0;
        this.WrappedLine = false;
        this.IsValid = true;
    }

    private int AvailableMaxLength()
    {
        // The prefix takes IndentWidth '>' chars plus a space, so MaxLineLength 78 at level 2
        // leaves 75.
        return this.MaxLineLength - (this.KeepIndent ? this.IndentWidth + 1 : 0);
    }

    private void WriteSymbolChar(char c, CodePageInfo mode)
    {
        // Whitespace goes through as plain text in any mode.
        if (c == ' ' || c == '\t' || c == '\r' || c == '\n')
        {
            this.WriteCodePoint(c, CodePageInfo.Text);
            return;
        }

        string str = null;

        // Only Symbol mode has a table; any char it does not list, and every char of any other
        // non-text mode, is written as a bullet.
        if (mode == CodePageInfo.Symbol)
        {
            switch (c)
            {
                case 'J':
                    str = "☺";
                    break;
                case 'K':
                    str = ":|";
                    break;
                case 'L':
                    str = "☹";
                    break;
                case '\u00D8':
                    str = ">";
                    break;
                case '\u00DF':
                    str = "<--";
                    break;
                case '\u00E0':
                    str = "-->";
                    break;
                case '\u00E7':
                    str = "<==";
                    break;
                case '\u00E8':
                    str = "==>";
                    break;
                case '\u00F0':
                    str = "=>";
                    break;
                case '\u00F3':
                    str = "<=>";
                    break;
            }
        }

        if (str == null)
        {
            str = "•";
        }

        // The replacement goes through the text path, so it wraps and counts like other text.
        this.WriteString(str, CodePageInfo.Text);
    }

    /// <summary>
    /// Writes a replacement for c at chars[index] and moves index past it; returns false without
    /// writing when fewer chars than needed remain before limit.
    /// </summary>
    bool IEncodingFallback.TryReadChars(char c, char[] chars, ref int index, int limit)
    {
        // Without entity escaping the char is transliterated, and when there is no transliteration
        // it is copied as it is.
        if (!this.EscapeEntities)
        {
            string text = CharTransliterator.Transliterate(c);

            if (text == null)
            {
                chars[index++] = c;
                return true;
            }

            if (limit - index < text.Length)
            {
                return false;
            }

            text.CopyTo(0, chars, index, text.Length);
            index += text.Length;
            return true;
        }

        EntityName entity = default(EntityName);

        // Named entities come from a table for 160 to 255 and from four markup chars; every other
        // char, and table slots that hold the default, fall through to a hex reference.
        if (c > '>')
        {
            if (c >= 160 && c <= 255)
            {
                entity = HtmlValues.EntityMap[c - 160];
            }
        }
        else if (c == '>')
        {
            entity = EntityName.Gt;
        }
        else if (c == '<')
        {
            entity = EntityName.Lt;
        }
        else if (c == '&')
        {
            entity = EntityName.Amp;
        }
        else if (c == '"')
        {
            entity = EntityName.Quot;
        }

        if (entity != default(EntityName))
        {
            string name = EntityTable.Entries[(int)entity].Name;

            // Room is needed for '&', the name and ';'.
            if (limit - index < name.Length + 2)
            {
                return false;
            }

            chars[index++] = '&';
            name.CopyTo(0, chars, index, name.Length);
            index += name.Length;
            chars[index++] = ';';
            return true;
        }

        uint code = c;
        int digits;

        if (code < 16u)
        {
            digits = 1;
        }
        else if (code < 256u)
        {
            digits = 2;
        }
        else if (code < 4096u)
        {
            digits = 3;
        }
        else
        {
            digits = 4;
        }

        // The +4 covers "&#x" and ';'. For example, U+20AC needs 4 digits and writes "&#x20AC;" in
        // 8 chars.
        if (limit - index < digits + 4)
        {
            return false;
        }

        chars[index++] = '&';
        chars[index++] = '#';
        chars[index++] = 'x';

        // Digits are filled from the right: for 0x3A9, digits is 3, and the nibbles 9, A and 3
        // land at index + 2, index + 1 and index, where 10 + 55 gives 'A'.
        int position = index + digits;

        while (code != 0)
        {
            uint nibble = code & 15u;
            chars[--position] = (char)(nibble + (nibble < 10u ? 48 : 55));
            code >>= 4;
        }

        index += digits;
        chars[index++] = ';';
        return true;
    }

    byte[] IEncodingFallback.ReadBytes(out byte length)
    {
        // With escaping on it returns HtmlValues.EscapePreamble with a length of 1; otherwise null
        // with 0.
        if (this.EscapeEntities)
        {
            length = 1;
            return HtmlValues.EscapePreamble;
        }

        length = 0;
        return null;
    }

    bool IEncodingFallback.HasMore()
    {
        return this.EscapeEntities;
    }

    bool IEncodingFallback.TryMatch(char c)
    {
        if (!this.EscapeEntities)
        {
            return false;
        }

        // True when either byte of c is 60, the code of '<'.
        if ((c & 255) == 60)
        {
            return true;
        }

        return ((c >> 8) & 255) == 60;
    }

    bool IAutoFlushable.IsOpen()
    {
        // Reports false when the inner writer does not implement IAutoFlushable.
        IAutoFlushable cursor = this.InnerWriter as IAutoFlushable;

        if (cursor != null)
        {
            return cursor.IsOpen();
        }

        return false;
    }

    void IAutoFlushable.Release()
    {
        IAutoFlushable cursor = this.InnerWriter as IAutoFlushable;

        if (cursor != null)
        {
            cursor.Release();
        }
    }

    /// <summary>
    /// The cast throws unless the inner writer implements IAutoFlushable. The line and position
    /// state is then dropped, buffered chars included, without writing them; PendingNewline and
    /// NewlineWritten keep their values.
    /// </summary>
    void IAutoFlushable.HasMore()
    {
        ((IAutoFlushable)this.InnerWriter).HasMore();
        this.PendingText = null;
        this.TotalLength = 0;
        this.CharCount = 0;
        this.LineOffset = 0;
        this.FlushedLength = 0;
        this.PendingSpaces = 0;
        this.WrapLimit = 0;
        this.IndentWidth = 0;
        this.FlushPending = false;
        this.WrapPosition = 0;
        this.WrappedLine = false;
        this.IsValid = true;
    }

    public void SetPendingText(string s)
    {
        this.PendingText = s;
    }

    public void Initialize()
    {
    }

    public void SetIndentLevel(int i)
    {
        this.IndentWidth = i;
    }

    public void WriteReference(string name, string value, int startLevel, int endLevel)
    {
        // The hook sees the output position before anything is written; when it accepts the
        // reference, only a space is queued.
        if (this.ReferenceHook != null && this.ReferenceHook(name, this.GetOutputPosition()))
        {
            this.EnsureLineFits(1);
            return;
        }

        // Levels 1 to 7 at either end hide the reference; zero or 8 and above let it through.
        if (startLevel != 0 && startLevel < 8)
        {
            return;
        }

        if (endLevel != 0 && endLevel < 8)
        {
            return;
        }

        // Same spacing rule as WriteTag: a space before the reference is mirrored after it.
        bool hadSpaces = this.PendingSpaces != 0;
        this.WriteString("[", CodePageInfo.Text);

        if (name == null)
        {
            this.WriteString("X", CodePageInfo.Text);
        }
        else
        {
            this.WriteString(name, CodePageInfo.Text);
        }

        this.WriteString("]", CodePageInfo.Text);

        if (hadSpaces)
        {
            this.EnsureLineFits(1);
        }
    }

    public void WriteNonBreakingSpaces(int i)
    {
        // These spaces are added without EnsureLineFits, so they set no break point and wrapping
        // cannot cut the row there.
        if (!this.SpacesAsNbsp)
        {
            this.PendingSpaces += i;
            return;
        }

        while (i != 0)
        {
            this.WriteString("\u00A0", CodePageInfo.Text);
            i--;
        }
    }

    public void WriteCodePoint(int i, CodePageInfo mode)
    {
        // Non-text modes cut the code point to one char and map it through WriteSymbolChar.
        if (mode != CodePageInfo.Text)
        {
            this.WriteSymbolChar((char)i, mode);
            return;
        }

        this.WritePendingNewline();

        // Without wrapping, the spaces and the code point go straight out and only the count is
        // kept.
        if (!this.WrapEnabled)
        {
            this.WritePendingSpaces();
            this.InnerWriter.WriteCodePoint(i, this.UseContext ? this : null);
            this.CharCount += ParseSource.GetCharCount(i);
            return;
        }

        int length = ParseSource.GetCharCount(i);
        this.WrapIfNeeded(length);

        // With a break point open, the chars are buffered behind the unflushed ones; otherwise the
        // buffer is written first and then the code point, so FlushedLength catches up with
        // CharCount.
        if (this.WrapLimit != 0)
        {
            this.CharBuffer[this.CharCount - this.FlushedLength] = ParseSource.GetFirstChar(i);

            if (length != 1)
            {
                this.CharBuffer[this.CharCount - this.FlushedLength + 1] = ParseSource.GetSecondChar(i);
            }
        }
        else
        {
            if (this.FlushedLength == 0 && this.KeepIndent)
            {
                // The prefix depends on the row's first char, which is the buffered one if the row
                // already has content.
                this.WriteLinePrefix(this.CharCount != 0 ? this.CharBuffer[0] : ParseSource.GetFirstChar(i));
            }

            if (this.CharCount != this.FlushedLength)
            {
                this.InnerWriter.Write(this.CharBuffer, 0, this.CharCount - this.FlushedLength, this.UseContext ? this : null);
                this.FlushedLength = this.CharCount;
            }

            this.InnerWriter.WriteCodePoint(i, this.UseContext ? this : null);
            this.FlushedLength += length;
        }

        this.CharCount += length;

        // A first '-' on a row leaves IsValid set, and so does a second; a third char or any other
        // char clears it.
        if (this.CharCount > 2 || length != 1 || i != '-')
        {
            this.IsValid = false;
        }
    }

    public void WriteString(string s, CodePageInfo mode)
    {
        if (mode != CodePageInfo.Text)
        {
            for (int i = 0; i < s.Length; i++)
            {
                this.WriteSymbolChar(s[i], mode);
            }

            return;
        }

        this.WritePendingNewline();

        if (!this.WrapEnabled)
        {
            this.WritePendingSpaces();
            this.InnerWriter.WriteString(s, this.UseContext ? this : null);
            this.CharCount += s.Length;
            return;
        }

        int length = s.Length;

        // An empty string returns here and leaves pending spaces unwritten, while the unwrapped
        // path above writes them even for an empty string.
        if (length == 0)
        {
            return;
        }

        this.WrapIfNeeded(length);

        if (this.WrapLimit != 0)
        {
            s.CopyTo(0, this.CharBuffer, this.CharCount - this.FlushedLength, length);
        }
        else
        {
            if (this.FlushedLength == 0 && this.KeepIndent)
            {
                this.WriteLinePrefix(this.CharCount != 0 ? this.CharBuffer[0] : s[0]);
            }

            if (this.CharCount != this.FlushedLength)
            {
                this.InnerWriter.Write(this.CharBuffer, 0, this.CharCount - this.FlushedLength, this.UseContext ? this : null);
                this.FlushedLength = this.CharCount;
            }

            this.InnerWriter.WriteSubstring(s, 0, length, this.UseContext ? this : null);
            this.FlushedLength += length;
        }

        this.CharCount += length;

        // Same test as in WriteCodePoint, applied to the first one or two chars of the string.
        if (this.CharCount > 2 || s[0] != '-' || (length == 2 && s[1] != '-'))
        {
            this.IsValid = false;
        }
    }

    public void WriteChars(char[] chars, int start, int count, CodePageInfo mode)
    {
        // The direct path is taken only for unwrapped plain text with no pending line end; a
        // pending newline or any non-text mode goes through WriteCharsCore.
        if (this.WrapEnabled || this.PendingNewline || mode != CodePageInfo.Text)
        {
            this.WriteCharsCore(chars, start, count, mode);
            return;
        }

        this.WritePendingSpaces();
        this.InnerWriter.Write(chars, start, count, this.UseContext ? this : null);
        this.CharCount += count;
    }

    private void WriteCharsCore(char[] chars, int start, int count, CodePageInfo mode)
    {
        if (mode != CodePageInfo.Text)
        {
            for (int i = 0; i < count; i++)
            {
                this.WriteSymbolChar(chars[start++], mode);
            }

            return;
        }

        this.WritePendingNewline();

        if (!this.WrapEnabled)
        {
            this.WritePendingSpaces();
            this.InnerWriter.Write(chars, start, count, this.UseContext ? this : null);
            this.CharCount += count;
            return;
        }

        // A zero count returns before the buffer is touched, so chars[start] below is read only
        // when count is at least 1.
        if (count == 0)
        {
            return;
        }

        this.WrapIfNeeded(count);

        if (this.WrapLimit != 0)
        {
            Array.Copy(chars, start, this.CharBuffer, this.CharCount - this.FlushedLength, count);
        }
        else
        {
            if (this.FlushedLength == 0 && this.KeepIndent)
            {
                this.WriteLinePrefix(this.CharCount != 0 ? this.CharBuffer[0] : chars[start]);
            }

            if (this.CharCount != this.FlushedLength)
            {
                this.InnerWriter.Write(this.CharBuffer, 0, this.CharCount - this.FlushedLength, this.UseContext ? this : null);
                this.FlushedLength = this.CharCount;
            }

            this.InnerWriter.Write(chars, start, count, this.UseContext ? this : null);
            this.FlushedLength += count;
        }

        this.CharCount += count;

        if (this.CharCount > 2 || chars[start] != '-' || (count == 2 && chars[start + 1] != '-'))
        {
            this.IsValid = false;
        }
    }

    public void EnsureLineFits(int i)
    {
        if (this.WrapEnabled)
        {
            // If the row already runs past LineWidth with a break point open, this spot only
            // becomes the later WrapPosition, at the end of the new spaces.
            if (this.WrapLimit != 0 && this.CharCount + this.PendingSpaces > this.AvailableLineWidth())
            {
                this.WrapPosition = this.CharCount + this.PendingSpaces + i - 1;
            }
            else
            {
                // Otherwise the break point moves here; the text before it is known to fit, so the
                // buffered chars are written below.
                this.WrapLimit = this.CharCount + this.PendingSpaces;

                // A run of several spaces can stretch the break into the run up to the width:
                // column 7 with i = 4 and width 10 gives WrapLimit 7 + min(3, 3) = 10.
                if (this.CharCount + this.PendingSpaces < this.AvailableLineWidth() && i > 1)
                {
                    this.WrapLimit += Math.Min(this.AvailableLineWidth() - (this.CharCount + this.PendingSpaces), i - 1);
                }

                // If the run reaches past WrapLimit, its end is kept as WrapPosition for the next
                // row.
                if (this.WrapLimit < this.CharCount + this.PendingSpaces + i - 1)
                {
                    this.WrapPosition = this.CharCount + this.PendingSpaces + i - 1;
                }

                if (this.CharCount > this.FlushedLength)
                {
                    if (this.FlushedLength == 0 && this.KeepIndent)
                    {
                        this.WriteLinePrefix(this.CharBuffer[0]);
                    }

                    this.InnerWriter.Write(this.CharBuffer, 0, this.CharCount - this.FlushedLength, this.UseContext ? this : null);
                    this.FlushedLength = this.CharCount;
                }
            }
        }

        // Without wrapping only the count grows, and WritePendingSpaces writes the spaces before
        // the next text.
        this.PendingSpaces += i;
    }

    public void AlignToTabStop(int i)
    {
        // With IndentEnabled the tabs are written as they are.
        if (this.IndentEnabled)
        {
            while (i != 0)
            {
                this.WriteString("\t", CodePageInfo.Text);
                i--;
            }

            return;
        }

        // The column counts from the logical line start, including chars already wrapped off and
        // pending spaces.
        int column = this.LineOffset + this.CharCount + this.PendingSpaces;
        // This is the next multiple of 8 plus 8 for each extra stop: column 13 with i = 1 gives
        // 16, so 3 spaces, and i = 2 gives 24.
        int target = column / 8 * 8 + 8 * i;
        this.EnsureLineFits(target - column);
    }

    private int GetOutputPosition()
    {
        // Counts emitted chars, two for each CRLF, plus the current row and its pending spaces;
        // prefix chars are not counted.
        return this.TotalLength + this.CharCount + this.PendingSpaces;
    }

    public void SetIndentWidth(int i)
    {
        this.IndentWidth = i;
    }

    void IDisposable.Dispose()
    {
        if (this.InnerWriter != null)
        {
            ((IDisposable)this.InnerWriter).Dispose();
        }

        // Any write after this would find InnerWriter and CharBuffer null.
        this.InnerWriter = null;
        this.CharBuffer = null;
        GC.SuppressFinalize(this);
    }

    private int AvailableLineWidth()
    {
        // Limit for rows after a wrap and for the break point checks in EnsureLineFits, less the
        // prefix.
        return this.LineWidth - (this.KeepIndent ? this.IndentWidth + 1 : 0);
    }

    private void WrapIfNeeded(int breakLength)
    {
        // Cuts the row at WrapLimit for as long as the current chars, the pending spaces and
        // breakLength would overrun the limit. For example, with width 10, after "hello" and
        // EnsureLineFits(1), WrapLimit is 5; then 5 + 1 + 6 > 10 for "world!", so one space ends
        // the row, CRLF follows, and "world!" starts the next row with no break point.
        while (this.WrapLimit != 0 && this.CharCount + this.PendingSpaces + breakLength > (this.WrappedLine ? this.AvailableLineWidth() : this.AvailableMaxLength()))
        {
            if (this.FlushedLength == 0 && this.KeepIndent)
            {
                this.WriteLinePrefix(this.CharBuffer[0]);
            }

            // When the break point lies in the pending spaces, spaces move into the buffer up to
            // and including column WrapLimit, and a full buffer is written out first.
            if (this.WrapLimit >= this.CharCount)
            {
                do
                {
                    if (this.CharCount - this.FlushedLength == this.CharBuffer.Length)
                    {
                        this.InnerWriter.Write(this.CharBuffer, 0, this.CharBuffer.Length, this.UseContext ? this : null);
                        this.FlushedLength += this.CharBuffer.Length;
                    }

                    this.CharBuffer[this.CharCount - this.FlushedLength] = ' ';
                    this.CharCount++;
                    this.PendingSpaces--;
                }
                while (this.CharCount != this.WrapLimit + 1);
            }

            // The row keeps exactly WrapLimit + 1 chars, ending with the space at the break.
            this.InnerWriter.Write(this.CharBuffer, 0, this.WrapLimit + 1 - this.FlushedLength, this.UseContext ? this : null);
            this.NewlineWritten = true;
            this.InnerWriter.WriteString("\r\n");
            this.WrappedLine = true;
            this.LineOffset += this.WrapLimit + 1;
            // The +2 counts the CRLF.
            this.TotalLength += this.WrapLimit + 1 + 2;
            this.CharCount -= this.WrapLimit + 1;
            int flushed = this.FlushedLength;
            this.FlushedLength = 0;
            // rest is where the leftover chars begin in CharBuffer.
            int rest = this.WrapLimit + 1 - flushed;

            if (this.CharCount != 0)
            {
                int carried = this.WrapPosition - (this.WrapLimit + 1);

                // If the later break point falls strictly inside the leftover, the leftover stays
                // buffered and moves to the front; otherwise it is written at once, after its
                // prefix.
                if (this.WrapPosition != 0 && carried < this.CharCount && carried != 0)
                {
                    Array.Copy(this.CharBuffer, rest, this.CharBuffer, 0, this.CharCount);
                }
                else
                {
                    if (this.KeepIndent)
                    {
                        this.WriteLinePrefix(this.CharBuffer[rest]);
                    }

                    this.InnerWriter.Write(this.CharBuffer, rest, this.CharCount, this.UseContext ? this : null);
                    this.FlushedLength = this.CharCount;
                }
            }

            if (this.WrapPosition == 0)
            {
                this.WrapLimit = 0;
            }
            else
            {
                // WrapPosition is rebased onto the new row, and the checks below choose whether
                // it, the row width or the leftover end becomes the next WrapLimit. For example,
                // width 10, old WrapLimit 5 and WrapPosition 14 give 14 - 6 = 8, which fits, so 8
                // is the break and WrapPosition is cleared.
                this.WrapLimit = this.WrapPosition - (this.WrapLimit + 1);

                if (this.WrapLimit <= this.AvailableLineWidth())
                {
                    this.WrapPosition = 0;
                }
                else if (this.CharCount < this.AvailableLineWidth())
                {
                    this.WrapPosition = this.WrapLimit;
                    this.WrapLimit = this.AvailableLineWidth();
                }
                else if (this.WrapLimit <= this.CharCount)
                {
                    this.WrapPosition = 0;
                }
                else
                {
                    this.WrapPosition = this.WrapLimit;
                    this.WrapLimit = this.CharCount;
                }
            }
        }

        // Spaces still pending after wrapping are written into the buffer if a break point is
        // open, else straight out.
        if (this.PendingSpaces == 0)
        {
            return;
        }

        if (this.WrapLimit != 0)
        {
            do
            {
                this.CharBuffer[this.CharCount - this.FlushedLength] = ' ';
                this.CharCount++;
                this.PendingSpaces--;
            }
            while (this.PendingSpaces != 0);

            return;
        }

        // A row that starts with spaces gets the '>' run and its separating space, as
        // WriteLinePrefix(' ') would write.
        if (this.FlushedLength == 0 && this.KeepIndent)
        {
            for (int i = 0; i < this.IndentWidth; i++)
            {
                this.InnerWriter.WriteChar('>');
            }

            this.InnerWriter.WriteChar(' ');
        }

        do
        {
            this.InnerWriter.WriteChar(' ');
            this.CharCount++;
            this.FlushedLength++;
            this.PendingSpaces--;
        }
        while (this.PendingSpaces != 0);
    }

    private void WriteLinePrefix(char first)
    {
        for (int i = 0; i < this.IndentWidth; i++)
        {
            this.InnerWriter.WriteChar('>');
        }

        // The space separates the '>' run from the text; at level zero it is still written when
        // the row starts with '>' or a space.
        if (this.IndentWidth != 0 || first == '>' || first == ' ')
        {
            this.InnerWriter.WriteChar(' ');
        }
    }

    private void WritePendingNewline()
    {
        // Each text path calls this first, so the deferred line end comes before the text.
        if (this.PendingNewline)
        {
            this.InnerWriter.WriteString("\r\n");
            this.TotalLength += 2;
            this.NewlineWritten = true;
            this.PendingNewline = false;
        }
    }

    private void WritePendingSpaces()
    {
        if (this.PendingSpaces == 0)
        {
            return;
        }

        // Called on the unwrapped paths, where spaces go straight to the inner writer and only the
        // count is kept.
        this.CharCount += this.PendingSpaces;

        do
        {
            this.InnerWriter.WriteChar(' ');
            this.PendingSpaces--;
        }
        while (this.PendingSpaces != 0);
    }

    public bool IsEmpty()
    {
        // Pending spaces count as content.
        return this.CharCount == 0 && this.PendingSpaces == 0;
    }

    public bool GetWriterFlag()
    {
        // Gives EmitsPreamble for an EncodedStreamWriter and false for any other inner writer.
        if (this.InnerWriter is EncodedStreamWriter)
        {
            return ((EncodedStreamWriter)this.InnerWriter).EmitsPreamble;
        }

        return false;
    }

    public void SetEncoding(Encoding encoding)
    {
        // Only an EncodedStreamWriter can change its encoding; any other inner writer throws
        // InvalidOperationException.
        if (!(this.InnerWriter is EncodedStreamWriter))
        {
            throw new InvalidOperationException();
        }

        ((EncodedStreamWriter)this.InnerWriter).ChangeEncoding(encoding);
    }
}
