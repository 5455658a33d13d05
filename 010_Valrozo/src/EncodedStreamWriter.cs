/*
 * Buffers characters in a 4096-char array and encodes them with the current Encoding, sending the
 * bytes either to a Stream or to a ByteSink. Bytes that cannot go out at once sit in a ByteQueue.
 * This happens when output is deferred or when the sink offers less room than the worst-case byte
 * count. The IPictureDataReader members let a consumer peek at and discard those queued bytes. The
 * Write methods copy straight into the array while it has room above a reserve, and otherwise hand
 * off to EncodeBuffer, which can escape characters through a CharSource and, for stateful code
 * pages, encodes only whole lines. Reset flushes everything and marks the writer finished, while
 * IPictureCursor.Close discards pending output and, when allowed, cuts the stream back to where
 * writing began.
 */
using System;
using System.IO;
using System.Text;

internal class EncodedStreamWriter : TextWriterBase, IPictureDataReader, IPictureCursor
{
    /// <summary>
    /// Headroom left at the end of charBuffer in buffered mode; also the point past which a
    /// stateful line start forces a flush.
    /// </summary>
    private const int LargeReserve = 0x100;
    /// <summary>
    /// Minimum free slots EncodeBuffer keeps before flushing, so an escape sequence has room to be
    /// written.
    /// </summary>
    private const int EscapeReserve = 0x20;
    private ByteQueue byteQueue = new ByteQueue();
    private CharClassifier2 charClassifier = new CharClassifier2();
    private Encoder encoder;
    private Encoding encoding;
    private bool isUnicode;
    private bool autoFlush;
    private bool finished;
    private char[] charBuffer;
    private int charPos;
    /// <summary>
    /// Index just after the last CR or LF written in stateful mode; 0 means no line break is
    /// recorded.
    /// </summary>
    private int lineStart;
    private bool isStateful;
    /// <summary>
    /// 1 when unbuffered, otherwise 256; direct copies are allowed only while charPos + count &lt;=
    /// 4096 - reserve.
    /// </summary>
    private int reserve;
    private FlushHandler flushHandler;
    private ByteSink sink;
    private Stream stream;
    private bool deferOutput;
    private bool canTruncate;
    private long startPosition;
    protected ConverterOwner errorListener;

    public EncodedStreamWriter(Stream stream, bool useStream, bool deferOutput, Encoding encoding, bool autoFlush, bool unbuffered, ConverterOwner errorListener, FlushHandler flushHandler)
    {
        this.errorListener = errorListener;
        this.flushHandler = flushHandler;
        if (useStream)
        {
            this.stream = stream;
            // Truncation is allowed only when writing appends at the end of a seekable stream, so
            // that Close can restore the stream with SetLength(startPosition).
            if ((deferOutput && stream.CanSeek) && (stream.Position == stream.Length))
            {
                this.canTruncate = true;
                this.startPosition = stream.Position;
            }
        }
        else
        {
            // When useStream is false the stream object must be a ByteSink; the as-cast yields
            // null otherwise.
            this.sink = stream as ByteSink;
            this.sink.p(this);
        }
        this.deferOutput = deferOutput;
        this.charBuffer = new char[0x1000];
        // Example: buffered mode leaves 4096 - 256 = 3840 chars for direct copies; unbuffered mode
        // leaves 4095.
        this.reserve = unbuffered ? 1 : LargeReserve;
        this.autoFlush = autoFlush;
        // encoding is still null at this point, so SetEncoding skips its flush of pending
        // characters.
        this.SetEncoding(encoding);
        if (this.errorListener != null)
        {
            this.errorListener.n(ErrorKind.b, this.encoding);
        }
    }

    internal void SetEncoding(Encoding encoding)
    {
        // Pending characters are encoded with the old encoder and flush=true, so its state is
        // closed out before the encoder is replaced.
        if (this.encoding != null)
        {
            this.EncodeChars(this.charBuffer, 0, this.charPos, true);
            this.charPos = 0;
            this.lineStart = 0;
        }
        this.encoding = encoding;
        this.encoder = encoding.GetEncoder();
        int codePage = encoding.CodePage;
        switch (codePage)
        {
            // This group is treated as Unicode: never stateful, and the classifier is set to 1200
            // whatever the actual code page.
            case 1200:
            case 1201:
            case 12000:
            case 12001:
            case 54936:
            case 65000:
            case 65001:
            case 65005:
            case 65006:
                this.isStateful = false;
                this.isUnicode = true;
                this.charClassifier.a(1200);
                return;
        }
        this.isUnicode = false;
        this.charClassifier.a(codePage);
        // These code pages set isStateful, which makes EncodeBuffer copy char by char and encode
        // only up to a line break.
        switch (codePage)
        {
            case 50220:
            case 50221:
            case 50222:
            case 50225:
            case 50227:
            case 50229:
            case 52936:
                this.isStateful = true;
                break;
        }
    }

    protected override void DisposeResources()
    {
        if (this.byteQueue is IDisposable)
        {
            ((IDisposable) this.byteQueue).Dispose();
        }
        this.byteQueue = null;
        this.stream = null;
        this.sink = null;
        this.charBuffer = null;
        this.encoding = null;
        this.encoder = null;
        this.charClassifier = null;
        base.DisposeResources();
    }

    /// <summary>
    /// Reserves the worst-case byte count for count chars. The bytes go straight into the sink's
    /// offered buffer only when output is not deferred, a sink exists, the queue is empty, and that
    /// buffer holds at least maxBytes. Example: if maxBytes is 300 and the sink offers 200, the
    /// bytes are encoded into the queue instead.
    /// </summary>
    private void EncodeChars(char[] chars, int index, int count, bool flush)
    {
        int maxBytes = this.MaxByteCount(count);
        byte[] sinkBuffer = null;
        int sinkOffset = 0;
        int sinkCount = 0;
        bool queued = true;
        byte[] bytes;
        int offset;
        if (!this.deferOutput && (this.sink != null) && (this.byteQueue.Length() == 0))
        {
            this.sink.q(out sinkBuffer, out sinkOffset, out sinkCount);
            if (sinkCount < maxBytes)
            {
                this.byteQueue.Reserve(maxBytes, out bytes, out offset);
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
            this.byteQueue.Reserve(maxBytes, out bytes, out offset);
        }
        int written = this.encoder.GetBytes(chars, index, count, bytes, offset, flush);
        if (!queued)
        {
            this.sink.c(written);
            return;
        }
        // Committed bytes join the queue; with a non-deferred sink, as many as fit in the offered
        // buffer are copied out and the rest stay queued.
        this.byteQueue.Commit(written);
        if (this.sink != null)
        {
            if (!this.deferOutput)
            {
                written = this.byteQueue.Read(sinkBuffer, sinkOffset, sinkCount);
                this.sink.c(written);
            }
            return;
        }
        // With a plain stream and deferral but no truncation, bytes wait in the queue. If
        // truncation is possible they are written at once, since Close can cut them off again.
        if (this.deferOutput && !this.canTruncate)
        {
            return;
        }
        // Each contiguous queue segment is written, then discarded, and flushHandler is called
        // once per segment.
        while (this.byteQueue.Length() != 0)
        {
            byte[] data;
            int dataOffset;
            int dataCount;
            this.byteQueue.Peek(out data, out dataOffset, out dataCount);
            this.stream.Write(data, dataOffset, dataCount);
            this.byteQueue.Discard(dataCount);
            this.flushHandler.f();
        }
    }

    /// <summary>
    /// Runs only once until Close clears finished. It drops deferral, drains the queue, and encodes
    /// the remaining chars with flush=true. With a sink, sink.n is called here only if the queue
    /// emptied; otherwise Skip calls it once the last bytes are consumed.
    /// </summary>
    public override void Reset()
    {
        if (this.finished)
        {
            return;
        }
        this.deferOutput = false;
        this.DrainQueue();
        this.EncodeChars(this.charBuffer, 0, this.charPos, true);
        this.charPos = 0;
        this.lineStart = 0;
        if (this.sink != null)
        {
            if (this.byteQueue.Length() == 0)
            {
                this.sink.n();
            }
        }
        else
        {
            this.stream.Flush();
        }
        this.finished = true;
    }

    /// <summary>
    /// Returns false when deferred or empty. With a sink it moves only what one offered buffer
    /// holds, so bytes may remain; with a stream it empties the queue.
    /// </summary>
    private bool DrainQueue()
    {
        if (this.deferOutput || (this.byteQueue.Length() == 0))
        {
            return false;
        }
        if (this.sink != null)
        {
            byte[] buffer;
            int offset;
            int count;
            this.sink.q(out buffer, out offset, out count);
            int read = this.byteQueue.Read(buffer, offset, count);
            this.sink.c(read);
            return true;
        }
        while (this.byteQueue.Length() != 0)
        {
            byte[] data;
            int dataOffset;
            int dataCount;
            this.byteQueue.Peek(out data, out dataOffset, out dataCount);
            this.stream.Write(data, dataOffset, dataCount);
            this.byteQueue.Discard(dataCount);
            this.flushHandler.f();
        }
        return true;
    }

    private int MaxByteCount(int charCount)
    {
        return this.encoding.GetMaxByteCount(charCount);
    }

    /// <summary>
    /// Exposes the head of the queue without removing it; the consumer reports what it used through
    /// Skip. Nothing is exposed while output is deferred.
    /// </summary>
    bool IPictureDataReader.TryReadPicture(out byte[] buffer, out int offset, out int count)
    {
        if ((this.byteQueue.Length() != 0) && !this.deferOutput)
        {
            this.byteQueue.Peek(out buffer, out offset, out count);
            return true;
        }
        buffer = null;
        offset = 0;
        count = 0;
        return false;
    }

    void IPictureDataReader.Skip(int count)
    {
        this.byteQueue.Discard(count);
        // Completes the end-of-output call that Reset postponed while bytes were still queued.
        if ((this.byteQueue.Length() == 0) && this.finished)
        {
            this.sink.n();
        }
    }

    bool IPictureCursor.HasMore()
    {
        return this.deferOutput;
    }

    void IPictureCursor.Reset()
    {
        this.deferOutput = false;
        this.DrainQueue();
    }

    /// <summary>
    /// Discards queued bytes and unencoded chars and resets the encoder, so the writer can be used
    /// again because finished is cleared. For a plain stream with truncation allowed, it also
    /// rewinds and truncates the stream to startPosition.
    /// </summary>
    void IPictureCursor.Close()
    {
        this.finished = false;
        this.charPos = 0;
        this.lineStart = 0;
        this.byteQueue.Clear();
        this.encoder.Reset();
        if ((this.sink == null) && this.canTruncate)
        {
            this.stream.Position = this.startPosition;
            this.stream.SetLength(this.startPosition);
        }
        this.deferOutput = false;
    }

    /// <summary>
    /// Stateful encodings always go through WriteSubstring. Example: in buffered mode with charPos
    /// 3800, a 50-char string gives 3850 &gt; 3840, so it goes through WriteSubstring too.
    /// </summary>
    public override void WriteString(string text)
    {
        if (text.Length == 0)
        {
            return;
        }
        if (this.isStateful || (this.charPos + text.Length > this.charBuffer.Length - this.reserve))
        {
            this.WriteSubstring(text, 0, text.Length);
            return;
        }
        // Strings over 4 chars use CopyTo; shorter ones are copied char by char.
        if (text.Length > 4)
        {
            text.CopyTo(0, this.charBuffer, this.charPos, text.Length);
            this.charPos += text.Length;
            return;
        }
        for (int i = 0; i < text.Length; i++)
        {
            this.charBuffer[this.charPos++] = text[i];
        }
    }

    public override void WriteBuffer(char[] chars, int index, int count, CharSource source)
    {
        // The fast path needs no CharSource, a stateless encoding, and room above the reserve.
        if ((source == null) && !this.isStateful && (this.charPos + count <= this.charBuffer.Length - this.reserve))
        {
            if (count == 1)
            {
                this.charBuffer[this.charPos++] = chars[index];
                return;
            }
            // Counts under 16 are copied by splitting count into its bits; example: 13 = 8 + 4 +
            // 1. Counts of 16 or more fall through to EncodeBuffer even when they fit.
            if (count < 16)
            {
                if ((count & 8) != 0)
                {
                    this.charBuffer[this.charPos] = chars[index];
                    this.charBuffer[this.charPos + 1] = chars[index + 1];
                    this.charBuffer[this.charPos + 2] = chars[index + 2];
                    this.charBuffer[this.charPos + 3] = chars[index + 3];
                    this.charBuffer[this.charPos + 4] = chars[index + 4];
                    this.charBuffer[this.charPos + 5] = chars[index + 5];
                    this.charBuffer[this.charPos + 6] = chars[index + 6];
                    this.charBuffer[this.charPos + 7] = chars[index + 7];
                    this.charPos += 8;
                    index += 8;
                }
                if ((count & 4) != 0)
                {
                    this.charBuffer[this.charPos] = chars[index];
                    this.charBuffer[this.charPos + 1] = chars[index + 1];
                    this.charBuffer[this.charPos + 2] = chars[index + 2];
                    this.charBuffer[this.charPos + 3] = chars[index + 3];
                    this.charPos += 4;
                    index += 4;
                }
                if ((count & 2) != 0)
                {
                    this.charBuffer[this.charPos] = chars[index];
                    this.charBuffer[this.charPos + 1] = chars[index + 1];
                    this.charPos += 2;
                    index += 2;
                }
                if ((count & 1) != 0)
                {
                    this.charBuffer[this.charPos++] = chars[index];
                }
                return;
            }
        }
        this.EncodeBuffer(chars, index, count, source);
    }

    /// <summary>
    /// Takes one of three paths. A CharSource forces the per-char escape loop. A stateless encoding
    /// without a source either appends or encodes directly. A stateful encoding without a source
    /// uses the per-char loop to track line breaks.
    /// </summary>
    public void EncodeBuffer(char[] chars, int index, int count, CharSource source)
    {
        byte mask = 0;
        byte[] table = null;
        uint tableLength = 0;
        bool checkHigh = false;
        if (source != null)
        {
            // A char below the table length whose table entry shares a bit with mask is escaped.
            table = source.l(out mask);
            if (table != null)
            {
                tableLength = (uint) table.Length;
            }
            checkHigh = source.l();
        }
        else if (!this.isStateful)
        {
            // A chunk no larger than the reserve is appended, which relies on charPos being at
            // most the length minus the reserve on entry. The buffer is encoded once it crosses
            // that limit.
            if (count <= this.reserve)
            {
                Buffer.BlockCopy(chars, index * 2, this.charBuffer, this.charPos * 2, count * 2);
                this.charPos += count;
                if (this.charPos > this.charBuffer.Length - this.reserve)
                {
                    this.EncodeChars(this.charBuffer, 0, this.charPos, false);
                    this.charPos = 0;
                    this.lineStart = 0;
                }
                return;
            }
            // Buffered chars are encoded first to keep output order; then the caller's array is
            // encoded in place without copying.
            if (this.charPos != 0)
            {
                this.EncodeChars(this.charBuffer, 0, this.charPos, false);
                this.charPos = 0;
                this.lineStart = 0;
            }
            this.EncodeChars(chars, index, count, false);
            return;
        }
        while (count != 0)
        {
            while ((count != 0) && (this.charPos != this.charBuffer.Length))
            {
                char ch = chars[index];
                bool escape = false;
                if (source != null)
                {
                    if ((ch < tableLength) && ((table[ch] & mask) != 0))
                    {
                        escape = true;
                    }
                    else if (!this.isUnicode && ((ch >= 127) || (ch < ' ')) && this.charClassifier.b(ch))
                    {
                        escape = true;
                    }
                    else if (checkHigh && (ch >= 127) && source.l(ch))
                    {
                        escape = true;
                    }
                }
                if (escape)
                {
                    // The escape is written into charBuffer through ref charPos. A false result
                    // stops the inner loop so the buffer can be flushed, and the same char is
                    // retried.
                    if (!source.l(ch, this.charBuffer, ref this.charPos, this.charBuffer.Length))
                    {
                        break;
                    }
                    count--;
                    index++;
                    continue;
                }
                this.charBuffer[this.charPos++] = ch;
                count--;
                index++;
                // Recording the position after each CR or LF lets only complete lines be encoded.
                // Copying stops once lineStart passes 4096 - 256 = 3840.
                if (this.isStateful)
                {
                    if ((ch == '\n') || (ch == '\r'))
                    {
                        this.lineStart = this.charPos;
                    }
                    else if (this.lineStart > this.charBuffer.Length - LargeReserve)
                    {
                        break;
                    }
                }
            }
            // Stateful flush: chars up to lineStart are encoded and the tail is moved to the
            // front. Example: with lineStart 3900 and charPos 3950, 3900 chars are encoded, 50 are
            // moved, and charPos becomes 50.
            if (this.isStateful && ((this.lineStart > this.charBuffer.Length - LargeReserve) || ((this.charPos > this.charBuffer.Length - EscapeReserve) && (this.lineStart != 0))))
            {
                this.EncodeChars(this.charBuffer, 0, this.lineStart, false);
                this.charPos -= this.lineStart;
                if (this.charPos != 0)
                {
                    Buffer.BlockCopy(this.charBuffer, this.lineStart * 2, this.charBuffer, 0, this.charPos * 2);
                }
            }
            else if (this.charPos > this.charBuffer.Length - Math.Max(this.reserve, EscapeReserve))
            {
                this.EncodeChars(this.charBuffer, 0, this.charPos, false);
                this.charPos = 0;
            }
            // The recorded line start is dropped after each pass, because the buffer contents may
            // have shifted.
            this.lineStart = 0;
        }
    }

    /// <summary>
    /// True while deferred or when writing to a stream; with a sink, true only once the queue is
    /// empty.
    /// </summary>
    public override bool HasMore()
    {
        if (this.deferOutput || (this.sink == null))
        {
            return true;
        }
        return this.byteQueue.Length() == 0;
    }

    public bool AutoFlushEnabled()
    {
        return this.autoFlush;
    }

    public Encoding CurrentEncoding()
    {
        return this.encoding;
    }

    public void ChangeEncoding(Encoding encoding)
    {
        // Returns early when the new encoding equals the current one. Otherwise SetEncoding
        // flushes pending chars with the old encoder, and the listener is notified as in the
        // constructor.
        if (this.encoding == encoding)
        {
            return;
        }
        this.SetEncoding(encoding);
        if (this.errorListener != null)
        {
            this.errorListener.n(ErrorKind.b, this.encoding);
        }
    }
}
