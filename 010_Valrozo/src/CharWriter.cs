/*
 * Sends characters either to a TextWriter or to a CharEncoder, optionally passing each one through
 * a CharSource that can substitute characters, and holds in the TextBuffer huge whatever cannot go
 * out at once. While isAccessf is true every write is held in that buffer, and Close2 or Reset
 * clears the flag and drains it. In writer mode the buffer goes straight to the writer, with
 * flushHandler.f called after each chunk. In encoder mode characters are copied into the region
 * the encoder hands out from f and reported back through a, and the encoder can also pull buffered
 * text with TryReadChunk and WriteChar. After Reset marks the writer closed, encoder.b is called
 * once the buffer runs empty, and ResetState reopens it.
 */
using System;
using System.IO;

internal class CharWriter : TextWriterBase, IPictureCursor, IDisposable
{
    /// <summary>
    /// Number of characters requested from the buffer per step when characters pass through a
    /// CharSource, whose replacements may be several characters long.
    /// </summary>
    const int Level = 16;

    /// <summary>
    /// Set by Reset and cleared by ResetState; while it is set, emptying the buffer in encoder mode
    /// calls encoder.b.
    /// </summary>
    bool isClosed;
    FlushHandler flushHandler;
    CharEncoder encoder;
    TextWriter writer;
    /// <summary>
    /// While true, output is held in the buffer instead of being delivered, and TryReadChunk
    /// exposes none of it.
    /// </summary>
    bool isAccessf;
    TextBuffer huge = new TextBuffer();

    public CharWriter(object target, bool isTextWriter, bool isAccessf, FlushHandler flushHandler)
    {
        this.flushHandler = flushHandler;
        if(isTextWriter)
            writer = target as TextWriter;
        else
        {
            encoder = target as CharEncoder;
            encoder.g(this);
        }
        this.isAccessf = isAccessf;
    }

    public bool IsOpen() => isAccessf;

    bool IPictureCursor.HasMore() => IsOpen();

    public void Close2()
    {
        isAccessf = false;
        // Drains what was held; in encoder mode only one encoder region is filled per call, so
        // characters may stay pending.
        DoReadAllTokens();
    }

    void IPictureCursor.Reset() => Close2();

    protected override void DisposeResources()
    {
        if(huge is IDisposable)
            ((IDisposable)huge).Dispose();

        huge = null;
        writer = null;
        encoder = null;
        base.DisposeResources();
    }

    public override void Reset()
    {
        // Reset does its work once, until ResetState clears isClosed.
        if(isClosed)
            return;
        isAccessf = false;
        DoReadAllTokens();
        if(encoder != null)
        {
            // If text is still pending, encoder.b is not called here; since isClosed is set below,
            // WriteChar or a later drain calls it when the buffer empties.
            if(huge.PendingCount() == 0)
                encoder.b();
        }
        else
            writer.Flush();
        isClosed = true;
    }

    bool DoReadAllTokens()
    {
        if(isAccessf)
            return false;
        if(huge.PendingCount() == 0)
            return false;
        char[] chars;
        int start;
        int count;
        if(encoder != null)
        {
            // Fills at most one free region from the encoder, so in this mode the method can
            // return true with characters still pending.
            encoder.f(out chars, out start, out count);
            var read = huge.Read(chars, start, count);
            encoder.a(read);
            if(huge.PendingCount() == 0 && isClosed)
                encoder.b();
            return true;
        }
        // Writer mode writes every pending chunk and notifies flushHandler after each one.
        while(huge.PendingCount() != 0)
        {
            huge.GetReadBuffer(out chars, out start, out count);
            writer.Write(chars, start, count);
            huge.Consume(count);
            flushHandler.f();
        }
        return true;
    }

    public bool TryReadChunk(out char[] chars, out int start, out int count)
    {
        // Exposes the buffer's current read region without consuming it; the consumer reports what
        // it took through WriteChar.
        if(huge.PendingCount() != 0 && !isAccessf)
        {
            huge.GetReadBuffer(out chars, out start, out count);
            return true;
        }
        chars = null;
        start = 0;
        count = 0;
        return false;
    }

    static bool InternalIsLcrDataFlag(char token, byte[] flags, byte mask)
    {
        if(flags != null)
        {
            // Characters past the end of the table, or a null table, are never flagged.
            if(token < flags.Length)
                return (flags[token] & mask) != 0;
            return false;
        }
        return false;
    }

    /// <summary>
    /// The argument is used as a count of characters removed from the front of the buffer; if that
    /// empties it after Reset, the encoder is finished with b.
    /// </summary>
    public void WriteChar(int token)
    {
        huge.Consume(token);
        if(huge.PendingCount() == 0 && isClosed)
            encoder.b();
    }

    public void ResetState()
    {
        isClosed = false;
        huge.Reset();
    }

    void IPictureCursor.Close() => ResetState();

    public override void WriteBuffer(char[] chars, int start, int count, CharSource charReplacer)
    {
        byte mask = 0;
        // table and mask flag characters to replace by lookup, and isReplacing turns on a
        // per-character check through charReplacer for the rest.
        byte[] table = charReplacer != null ? charReplacer.l(out mask) : null;
        bool isReplacing = charReplacer != null && charReplacer.l();

        // If anything is already pending or output is held, new text must queue behind it so
        // characters stay in order.
        if(huge.PendingCount() != 0 || isAccessf)
        {
            AppendToBuffer(chars, ref start, ref count, charReplacer, table, mask, isReplacing);
            return;
        }

        if(encoder != null)
        {
            char[] targetChars;
            int targetIndex;
            int lengthInChars;
            // Gets the encoder's free region; lengthInChars can be zero, and then all input goes
            // to the buffer.
            encoder.f(out targetChars, out targetIndex, out lengthInChars);
            if(lengthInChars != 0)
            {
                if(charReplacer == null)
                {
                    // Example: a region of 10 and count 25 copies 10 directly and leaves 15 for
                    // the buffer, with no room left for the loop below.
                    var length = Math.Min(lengthInChars, count);
                    // BlockCopy works in bytes, hence the factor of two for each char.
                    Buffer.BlockCopy(chars, start * 2, targetChars, targetIndex * 2, length * 2);
                    count -= length;
                    start += length;
                    encoder.a(length);
                    targetIndex += length;
                    lengthInChars -= length;
                }
                else
                {
                    var first = targetIndex;
                    CopyReplaced(chars, ref start, ref count, charReplacer, table, mask, isReplacing,
                        targetChars, ref targetIndex, ref lengthInChars);
                    // Reports the number of characters written, which differs from the input
                    // consumed when replacements are longer than one character.
                    encoder.a(targetIndex - first);
                }
            }

            // Whatever did not fit, including a character whose replacement did not fit, is
            // queued.
            AppendToBuffer(chars, ref start, ref count, charReplacer, table, mask, isReplacing);

            // If room remains, for instance because a replacement stopped the copy early, it is
            // filled from the text just queued, which keeps the order intact.
            while(lengthInChars != 0 && huge.PendingCount() != 0)
            {
                char[] bufferChars;
                int bufferStart;
                int bufferLength;
                huge.GetReadBuffer(out bufferChars, out bufferStart, out bufferLength);
                var length = Math.Min(bufferLength, lengthInChars);
                Buffer.BlockCopy(bufferChars, bufferStart * 2, targetChars, targetIndex * 2, length * 2);
                huge.Consume(length);
                encoder.a(length);
                targetIndex += length;
                lengthInChars -= length;
            }
            return;
        }

        if(charReplacer == null)
        {
            if(count != 0)
            {
                writer.Write(chars, start, count);
                flushHandler.f();
            }
            return;
        }

        char[] scratch;
        int scratchStart;
        int scratchLength;
        // The buffer's write region serves as scratch space; it is never committed, so nothing
        // becomes pending, and it is reused after each write.
        huge.GetWriteBuffer(1024, out scratch, out scratchStart, out scratchLength);
        var index = scratchStart;
        var space = scratchLength;
        while(count != 0)
        {
            CopyReplaced(chars, ref start, ref count, charReplacer, table, mask, isReplacing,
                scratch, ref index, ref space);
            if(index - scratchStart != 0)
            {
                writer.Write(scratch, scratchStart, index - scratchStart);
                index = scratchStart;
                space = scratchLength;
                flushHandler.f();
            }
        }
    }

    void AppendToBuffer(char[] chars, ref int start, ref int count, CharSource charReplacer,
        byte[] table, byte mask, bool isReplacing)
    {
        while(count != 0)
        {
            char[] targetChars;
            int targetIndex;
            int lengthInChars;
            if(charReplacer == null)
            {
                // Without replacement, asks for up to 256 characters at a time and copies as many
                // as the buffer grants.
                huge.GetWriteBuffer(Math.Min(count, 256), out targetChars, out targetIndex, out lengthInChars);
                var length = Math.Min(lengthInChars, count);
                Buffer.BlockCopy(chars, start * 2, targetChars, targetIndex * 2, length * 2);
                huge.CommitWritten(length);
                start += length;
                count -= length;
            }
            else
            {
                // With replacement, asks for Level characters and commits only the count
                // CopyReplaced actually wrote.
                huge.GetWriteBuffer(Level, out targetChars, out targetIndex, out lengthInChars);
                var first = targetIndex;
                CopyReplaced(chars, ref start, ref count, charReplacer, table, mask, isReplacing,
                    targetChars, ref targetIndex, ref lengthInChars);
                huge.CommitWritten(targetIndex - first);
            }
        }
    }

    static void CopyReplaced(char[] chars, ref int start, ref int count, CharSource charReplacer,
        byte[] table, byte mask, bool isReplacing, char[] targetChars, ref int targetIndex, ref int lengthInChars)
    {
        // Stops when the input runs out or the target is full, leaving start, count, targetIndex
        // and lengthInChars at the point to resume from.
        while(count != 0 && lengthInChars != 0)
        {
            var token = chars[start];
            if(InternalIsLcrDataFlag(token, table, mask) || (isReplacing && charReplacer.l(token)))
            {
                var first = targetIndex;
                // The limit passed is the end of the free region; if the replacement does not fit,
                // the character stays unconsumed so a later call can retry it with more room.
                if(!charReplacer.l(token, targetChars, ref targetIndex, targetIndex + lengthInChars))
                    return;
                lengthInChars -= targetIndex - first;
            }
            else
            {
                targetChars[targetIndex++] = token;
                --lengthInChars;
            }
            --count;
            ++start;
        }
    }

    public override bool HasMore
    {
        get
        {
            // Held output or writer mode always reports true; encoder mode reports true only when
            // nothing is pending.
            if(isAccessf)
                return true;
            if(encoder == null)
                return true;
            return huge.PendingCount() == 0;
        }
    }
}
