using System;
using System.IO;
using System.Text;

/// <summary>
///   A buffered writer that encodes the characters written to it
///   using a specified encoding.
/// </summary>
internal class EncodedStreamWriter :
    BufferedWriter,
    IBufferSink,
    IAutoFlushable
{
    /// <summary>
    /// Chars kept free at the buffer's end in non-compact mode, and in stateful mode the distance
    /// from the end past which a line start forces the completed lines out.
    /// </summary>
    const int DefaultBufferSize = 256;
    /// <summary>
    /// Lower bound on the free space kept before the buffer is encoded, and the near-full mark that
    /// lets a stateful buffer emit its completed lines.
    /// </summary>
    const int MinimumBufferSize = 32;

    Encoder encoder;
    Encoding encoding;
    /// <summary>
    /// Set for code pages in the first list of ChangeEncoding; when true, EncodeChars skips the
    /// charClass test.
    /// </summary>
    bool coversUnicode;
    bool emitPreamble;
    bool flushed;
    /// <summary>
    /// Char staging area: count is how many slots are filled, and lineStart is the index just after
    /// the last newline seen in stateful mode.
    /// </summary>
    char[] buffer;
    int count;
    int lineStart;
    bool isStateful;
    /// <summary>
    /// With the 4096-char buffer and reserve 256, the fast paths accept text only while count plus
    /// its length stays at or below 3840; compact mode (reserve 1) allows up to 4095.
    /// </summary>
    int reserve;
    IInputNotifier notifier;
    ChunkSource chunkSource;
    Stream stream;
    /// <summary>
    /// While true, encoded bytes stay in queue instead of reaching the stream or chunk source, so
    /// the output can still be released or discarded.
    /// </summary>
    bool deferred;
    /// <summary>
    /// canTruncate and startPosition are set only when deferring on a seekable stream that sits at
    /// its end, so that IAutoFlushable.HasMore can cut the stream back.
    /// </summary>
    bool canTruncate;
    long startPosition;
    protected IEncodingChangeListener changeListener;

    /// <summary>
    /// Holds bytes that could not go straight to the sink: deferred output, overflow beyond the
    /// sink buffer, or output written while earlier bytes still wait.
    /// </summary>
    ByteQueue queue = new ByteQueue();
    CharClassMatcher charClass = new CharClassMatcher();

    public EncodedStreamWriter(Stream stream, bool rawStream, bool deferWrites, Encoding encoding, bool writeBOM,
        bool compact, IEncodingChangeListener changeListener, IInputNotifier notifier)
    {
        this.changeListener = changeListener;
        this.notifier = notifier;

        if (!rawStream)
        {
            // A non-raw stream is used as a ChunkSource that pulls bytes from this writer through
            // IBufferSink; a raw stream is written to directly.
            this.chunkSource = stream as ChunkSource;
            this.chunkSource.SetSink(this);
        }
        else
        {
            this.stream = stream;
            // Requiring the position to be at the end means truncating back to startPosition
            // cannot remove data that was already there.
            if (deferWrites && stream.CanSeek && stream.Position == stream.Length)
            {
                this.canTruncate = true;
                this.startPosition = stream.Position;
            }
        }
        this.deferred = deferWrites;

        this.buffer = new char[4096];

        this.reserve = compact ? 1 : DefaultBufferSize;
        this.emitPreamble = writeBOM;

        // encoding is still null here, so ChangeEncoding encodes nothing before installing the
        // encoder.
        ChangeEncoding(encoding);

        if (this.changeListener != null)
            this.changeListener.ApplyOption(ChangeKind.Encoding, this.encoding);
    }

    internal void ChangeEncoding(Encoding newEncoding)
    {
        if (encoding != null)
        {
            // Pending chars are encoded with the old encoder and flush true, so its state is
            // closed before the new encoder takes over.
            EncodeAndWrite(buffer, 0, count, true);
            count = 0;
            lineStart = 0;
        }

        encoding = newEncoding;
        encoder = newEncoding.GetEncoder();

        int codePage = newEncoding.CodePage;

        switch (codePage)
        {
            case 1200:
            case 1201:
            case 12000:
            case 12001:
            case 54936:
            case 65000:
            case 65001:
            case 65005:
            case 65006:
                // Encodings able to represent every character
                isStateful = false;
                coversUnicode = true;
                charClass.ContainsCode(1200);
                return;
        }

        // Code pages outside the first list cannot represent every char, so EncodeChars must check
        // chars against charClass when a fallback is given.
        coversUnicode = false;
        charClass.ContainsCode(codePage);

        switch (codePage)
        {
            // Only the code pages listed here set isStateful; other code pages fall through
            // without assigning it.
            case 50220:
            case 50221:
            case 50222:
            case 50225:
            case 50227:
            case 50229:
            case 52936:
                // Stateful (shift sequence) encodings
                isStateful = true;
                break;
        }
    }

    protected override void Release()
    {
        // The queue is disposed only if it implements IDisposable; the remaining references are
        // dropped afterwards.
        var source = queue as IDisposable;

        if (source != null)
        {
            source.Dispose();
        }

        queue = null;

        stream = null;
        chunkSource = null;
        buffer = null;
        encoding = null;
        encoder = null;
        charClass = null;

        base.Release();
    }

    void EncodeAndWrite(char[] chars, int index, int charCount, bool flush)
    {
        // The target buffer is sized by the encoding's worst case, so the encoder cannot overrun
        // it; if that worst case is 303 and the sink offers 200, the bytes go through the queue.
        int maxByteCount = GetMaxByteCount(charCount);
        byte[] sinkBuffer = null;
        int sinkOffset = 0;
        int sinkCapacity = 0;
        bool queued = true;
        byte[] bytes;
        int offset;
        int bytesWritten;

        // Encoding straight into the sink's buffer is allowed only when nothing is queued, because
        // queued bytes must reach the sink first to keep the order.
        if (!deferred && chunkSource != null && queue.Count() == 0)
        {
            chunkSource.GetBuffer(out sinkBuffer, out sinkOffset, out sinkCapacity);

            if (sinkCapacity < maxByteCount)
            {
                queue.GetWriteBuffer(maxByteCount, out bytes, out offset);
            }
            else
            {
                bytes = sinkBuffer;
                offset = sinkOffset;
                queued = false;
            }
        }
        else
        {
            queue.GetWriteBuffer(maxByteCount, out bytes, out offset);
        }

        bytesWritten = encoder.GetBytes(chars, index, charCount, bytes, offset, flush);

        if (!queued)
        {
            chunkSource.Commit(bytesWritten);
            return;
        }

        queue.Commit(bytesWritten);

        // With a chunk source, as much queued data as fits is copied into the sink buffer; the
        // rest waits for TryGetBuffer or DrainQueue.
        if (chunkSource != null)
        {
            if (!deferred)
            {
                bytesWritten = queue.Read(sinkBuffer, sinkOffset, sinkCapacity);
                chunkSource.Commit(bytesWritten);
            }
            return;
        }

        // A deferred raw stream keeps its bytes queued; if it can be truncated, they are written
        // at once, since a discard can cut them off again.
        if (deferred && !canTruncate)
        {
            return;
        }

        // Each contiguous queue segment is written and skipped in turn, with the notifier called
        // after every segment.
        while (queue.Count() != 0)
        {
            queue.GetReadBuffer(out bytes, out offset, out bytesWritten);
            stream.Write(bytes, offset, bytesWritten);
            queue.Skip(bytesWritten);
            notifier.Notify();
        }
    }

    /// <summary>
    /// Performs the final flush once, guarded by flushed: it ends deferral, drains older queued
    /// bytes first, then encodes the remaining chars with flush true so the encoder emits its
    /// closing state.
    /// </summary>
    public override void HasMore()
    {
        if (flushed)
        {
            return;
        }

        deferred = false;
        DrainQueue();
        EncodeAndWrite(buffer, 0, count, true);
        count = 0;
        lineStart = 0;

        if (chunkSource != null)
        {
            // If bytes are still queued, the chunk source is flushed later by Consume, once the
            // sink has read them.
            if (queue.Count() == 0)
            {
                chunkSource.Flush();
            }
        }
        else
        {
            stream.Flush();
        }

        flushed = true;
    }

    /// <summary>
    /// Returns false when deferred or empty; with a chunk source, at most one sink buffer's
    /// capacity is moved per call and the rest stays queued.
    /// </summary>
    bool DrainQueue()
    {
        byte[] bytes;
        int offset;
        int length;

        if (deferred || queue.Count() == 0)
        {
            return false;
        }

        if (chunkSource != null)
        {
            int capacity;

            chunkSource.GetBuffer(out bytes, out offset, out capacity);
            length = queue.Read(bytes, offset, capacity);
            chunkSource.Commit(length);

            return true;
        }

        while (queue.Count() != 0)
        {
            queue.GetReadBuffer(out bytes, out offset, out length);
            stream.Write(bytes, offset, length);
            queue.Skip(length);
            notifier.Notify();
        }
        return true;
    }

    int GetMaxByteCount(int charCount) { return encoding.GetMaxByteCount(charCount); }

    /// <summary>
    /// Exposes the next contiguous run of queued bytes to the pulling chunk source, unless output
    /// is deferred; the caller reports what it took through Consume.
    /// </summary>
    bool IBufferSink.TryGetBuffer(out byte[] bytes, out int offset, out int length)
    {
        if (queue.Count() != 0 && !deferred)
        {
            queue.GetReadBuffer(out bytes, out offset, out length);
            return true;
        }

        bytes = null;
        offset = 0;
        length = 0;
        return false;
    }

    void IBufferSink.Consume(int length)
    {
        // Once the queue empties after the final flush has run, the chunk source flush that
        // HasMore postponed is completed here.
        queue.Skip(length);

        if (queue.Count() == 0 && flushed)
        {
            chunkSource.Flush();
        }
    }

    bool IAutoFlushable.IsOpen() { return deferred; }

    /// <summary>
    /// Ends deferral and pushes everything queued so far to the stream or chunk source.
    /// </summary>
    void IAutoFlushable.Release()
    {
        deferred = false;
        DrainQueue();
    }

    /// <summary>
    /// Discards all output since deferral began: staged chars, queued bytes and encoder state, and
    /// on a truncatable stream everything written after startPosition; flushed is cleared so a
    /// later final flush runs again.
    /// </summary>
    void IAutoFlushable.HasMore()
    {
        flushed = false;
        count = 0;
        lineStart = 0;

        queue.Clear();
        encoder.Reset();

        if (chunkSource == null && canTruncate)
        {
            stream.Position = startPosition;
            stream.SetLength(startPosition);
        }
        deferred = false;
    }

    public override void WriteString(string value)
    {
        if (value.Length == 0)
        {
            return;
        }

        // Stateful encodings and text that would pass the reserve line go through WriteSubstring;
        // with count 3830 and reserve 256, a 20-char string gives 3850 > 3840 and takes that
        // route.
        if (isStateful || count + value.Length > buffer.Length - reserve)
        {
            WriteSubstring(value, 0, value.Length);
            return;
        }

        // Strings longer than 4 chars use one CopyTo; shorter ones are copied char by char.
        if (value.Length > 4)
        {
            value.CopyTo(0, buffer, count, value.Length);
            count += value.Length;
            return;
        }

        for (int i = 0; i < value.Length; i++)
        {
            buffer[count++] = value[i];
        }
    }

    public override void Write(char[] chars, int index, int length, IEncodingFallback modifier)
    {
        // A fallback modifier, a stateful encoding or a lack of room all need the checks in
        // EncodeChars rather than a plain copy.
        if (modifier != null || isStateful || count + length > buffer.Length - reserve)
        {
            EncodeChars(chars, index, length, modifier);
            return;
        }

        if (length == 1)
        {
            buffer[count++] = chars[index];
            return;
        }

        // Runs of 16 or more go to EncodeChars, which can encode them from the caller's array
        // without copying.
        if (length >= 16)
        {
            EncodeChars(chars, index, length, modifier);
            return;
        }

        // Lengths 2 to 15 are copied by their binary digits: 13 = 8 + 4 + 1 gives three copies,
        // and index advances after each one.
        if ((length & 8) != 0)
        {
            Array.Copy(chars, index, buffer, count, 8);
            count += 8;
            index += 8;
        }
        if ((length & 4) != 0)
        {
            Array.Copy(chars, index, buffer, count, 4);
            count += 4;
            index += 4;
        }
        if ((length & 2) != 0)
        {
            Array.Copy(chars, index, buffer, count, 2);
            count += 2;
            index += 2;
        }
        if ((length & 1) != 0)
        {
            buffer[count++] = chars[index];
        }
    }

    public void EncodeChars(char[] chars, int index, int length, IEncodingFallback modifier)
    {
        // Fast path: without a modifier or shift state, no per-char checks are needed.
        if (modifier == null && !isStateful)
        {
            if (length <= reserve)
            {
                // Buffer.BlockCopy counts bytes, so char offsets and lengths are doubled.
                Buffer.BlockCopy(chars, index * 2, buffer, count * 2, length * 2);
                count += length;

                // Small runs stay staged until the buffer passes the reserve line; a larger run
                // first flushes staged chars to keep the order, then is encoded in place.
                if (count > buffer.Length - reserve)
                {
                    EncodeAndWrite(buffer, 0, count, false);
                    count = 0;
                    lineStart = 0;
                }
                return;
            }

            if (count != 0)
            {
                EncodeAndWrite(buffer, 0, count, false);
                count = 0;
                lineStart = 0;
            }

            EncodeAndWrite(chars, index, length, false);
            return;
        }

        byte fromCharFlags = 0;
        byte[] fromCharTable = null;
        uint lastFromChar = 0;
        bool hasTable = false;

        if (modifier != null)
        {
            // The modifier supplies a table indexed by char code plus flag bits; lastFromChar
            // bounds the index, so chars beyond the table skip that test.
            fromCharTable = modifier.ReadBytes(out fromCharFlags);
            if (fromCharTable != null)
            {
                lastFromChar = (uint)fromCharTable.Length;
            }
            hasTable = modifier.HasMore();
        }

        while (length != 0)
        {
            while (length != 0 && count != buffer.Length)
            {
                char c = chars[index];

                // A char is special if its table entry shares a flag bit, or if the encoding
                // cannot cover every char and a control or non-ASCII char is in charClass, or if
                // the modifier matches it at 127 or above.
                bool special = modifier != null &&
                    ((uint)c < lastFromChar && (fromCharTable[c] & fromCharFlags) != 0
                    || !coversUnicode && (c >= 127 || c < ' ') && charClass.ContainsChar(c)
                    || hasTable && c >= 127 && modifier.TryMatch(c));

                if (special)
                {
                    // no room for the replacement: flush and retry this character
                    if (!modifier.TryReadChars(c, buffer, ref count, buffer.Length))
                    {
                        // length and index are left unchanged, so this char is retried after the
                        // buffer is encoded below.
                        break;
                    }
                }
                else
                {
                    buffer[count++] = c;

                    if (isStateful)
                    {
                        // Tracks where the current line begins; once lineStart passes
                        // buffer.Length - 256 (3840), the inner loop stops so the completed lines
                        // can be written out.
                        if (c == '\n' || c == '\r')
                        {
                            lineStart = count;
                        }
                        else if (lineStart > buffer.Length - DefaultBufferSize)
                        {
                            // The char is already stored, so the position advances before
                            // breaking.
                            length--;
                            index++;
                            break;
                        }
                    }
                }

                length--;
                index++;
            }

            if (isStateful &&
                (lineStart > buffer.Length - DefaultBufferSize
                || count > buffer.Length - MinimumBufferSize && lineStart != 0))
            {
                // Emit only complete lines so that shift states stay with their line
                EncodeAndWrite(buffer, 0, lineStart, false);
                // The unfinished line is moved to the front; with count 4070 and lineStart 3000,
                // 3000 chars are encoded and 1070 are moved.
                count -= lineStart;

                if (count != 0)
                {
                    Buffer.BlockCopy(buffer, lineStart * 2, buffer, 0, count * 2);
                }
            }
            else if (count > buffer.Length - Math.Max(reserve, MinimumBufferSize))
            {
                EncodeAndWrite(buffer, 0, count, false);
                count = 0;
            }

            lineStart = 0;
        }
    }

    public override bool IsOpen
    {
        get
        {
            // A raw or deferred writer reports true; with a chunk source, it reports true only
            // once nothing is left queued.
            if (deferred || chunkSource == null)
            {
                return true;
            }
            return queue.Count() == 0;
        }
    }

    public bool EmitsPreamble { get { return emitPreamble; } }

    public Encoding GetEncoding() { return encoding; }

    public void SetEncoding(Encoding value)
    {
        // Setting the same encoding object is a no-op, so pending text is not flushed and the
        // listener is not notified.
        if (encoding == value)
        {
            return;
        }

        // Pending chars are encoded with the old encoding before the switch, then the listener
        // gets the new encoding.
        ChangeEncoding(value);

        if (changeListener != null)
            changeListener.ApplyOption(ChangeKind.Encoding, encoding);
    }
}
