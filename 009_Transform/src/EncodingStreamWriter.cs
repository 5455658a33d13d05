/*
 * Turns characters into escaped bytes and forwards them either to a plain Stream or to a
 * ChunkSource that pulls output. Write calls gather characters in charBuffer under a WriteState; a
 * change of state or a full buffer makes FlushChars run EncodeChars. EncodeChars writes single
 * bytes, backslash escapes, decimal Unicode escapes or hex escapes of code-page bytes into buffer.
 * That buffer is either space borrowed from the ChunkSource or a ByteQueue segment, and
 * CommitBuffer hands the committed bytes on. Bytes stay in the queue while open is set, or while
 * the consumer has no room, and Finish encodes and passes on whatever is still held.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;

class EncodingStreamWriter : IAutoFlushable, IBufferSink, IDisposable {
    /// <summary>
    /// The state picks how EncodeChars escapes quotes, backslashes, braces and line breaks; Idle
    /// means no characters are waiting in charBuffer.
    /// </summary>
    enum WriteState {
        Idle      = 0,
        Attribute = 1,
        Element   = 2,
        Text      = 3,
    }

    byte[]   encodeBuffer;            // Bytes produced by the encoder
    Encoder  encoder;                 // Encoder to convert chars to bytes
    bool     encoderFlushed;          // Last conversion flushed the encoder completely
    bool     finished;                // Writer is finished
    ByteQueue queue = new ByteQueue();                      // Segmented byte buffer
    CharClassMatcher charClass = new CharClassMatcher();    // Characters written as Unicode escapes
    bool     pendingDelimiter;        // A space must be written before the next text

    /// <summary>
    /// buffer is written from committed up to position and never past bufferEnd; the bytes between
    /// committed and position are written but not yet handed on, and CommitBuffer moves committed
    /// up to position.
    /// </summary>
    byte[]   buffer;                  // Buffer to write bytes
    int      position;                // Offset of current position in "buffer"
    int      bufferEnd;               // End of the usable space in "buffer"
    int      committed;               // Start of the bytes not yet committed
    bool     useQueue;                // "buffer" was obtained from the queue
    IInputNotifier notifier;          // Callback that informs parent of written output
    ChunkSource    chunkSource;       // Underlying chunk consumer
    Stream         stream;            // Underlying stream
    /// <summary>
    /// While open, EnsureSpace writes into the queue, and FlushQueue, TryGetBuffer and the
    /// ChunkSource branch of CommitBuffer pass nothing on; Release and Finish clear it.
    /// </summary>
    bool           open;              // Output is held back while open
    /// <summary>
    /// Set only when the writer starts open on a seekable stream positioned at its end; then
    /// CommitBuffer may write to the stream even while open, because HasMore can cut those bytes
    /// off again by resetting position and length.
    /// </summary>
    bool           canRewind;         // Can the stream be reset to its initial position?
    long           startPosition;     // Initial position
    /// <summary>
    /// Read by WriteLineText and WriteNamedNumber to break the line once it passes 128.
    /// </summary>
    int            lineLength;        // Number of chars since the last line break
    /// <summary>
    /// All characters here were written under the current state and must be encoded before the
    /// state changes, since EncodeChars escapes according to this.state at the time it runs.
    /// </summary>
    char[] charBuffer = new char[512];    // Character buffer
    int      charCount;               // Count of chars in the buffer
    WriteState     state;             // The kind of content that was last written

    /// <summary>
    /// Constructor.
    /// </summary>
    public EncodingStreamWriter(Stream stream, bool bufferedStream, bool open, IInputNotifier callb) {
        this.notifier = callb;

        // With bufferedStream the writer pushes bytes into the stream itself; otherwise the stream
        // is used as a ChunkSource, and registering as its sink lets the source pull queued bytes
        // through TryGetBuffer and acknowledge them with Consume.
        if (bufferedStream) {
            this.stream = stream;

            // Remember the end of a seekable stream so that the output can be reset to it
            if (open && stream.CanSeek && stream.Position == stream.Length) {
                this.canRewind = true;
                this.startPosition = stream.Position;
            }
        }
        else {
            this.chunkSource = stream as ChunkSource;
            this.chunkSource.SetSink(this);
        }

        this.open = open;
    }

    /// <summary>
    /// Implementation of IDisposable.Dispose.
    /// </summary>
    void IDisposable.Dispose() {
        // The queue is disposed only if it implements IDisposable; every buffer reference is then
        // dropped.
        if (this.queue != null) {
            if (this.queue is IDisposable)
                (this.queue as IDisposable).Dispose();
        }
        this.queue = null;

        this.stream = null;
        this.chunkSource = null;
        this.charBuffer = null;
        this.encodeBuffer = null;
        this.encoder = null;

        GC.SuppressFinalize(this);
    }

    bool IAutoFlushable.IsOpen() {
        return this.open;
    }

    void IAutoFlushable.Release() {
        // open must be cleared first, since FlushQueue passes nothing on while output is held
        // back.
        this.open = false;
        FlushQueue();
    }

    /// <summary>
    /// Whether no output is pending.
    /// </summary>
    public bool IsEmpty() {
        // Stream output and held-back output both report empty; only a released ChunkSource writer
        // answers from the queue.
        if (this.open || this.chunkSource == null)
            return true;
        return this.queue.Count() == 0;
    }

    /// <summary>
    /// Set the encoding of the output.
    /// </summary>
    public void SetEncoding(Encoding enc) {
        this.charClass.ContainsCode(enc.CodePage);
        // encoder starts null, so this must run before EncodeChars meets a run of characters that
        // go through the code page.
        this.encoder = enc.GetEncoder();
    }

    /// <summary>
    /// Get / Set the number of chars written since the last line break.
    /// </summary>
    public int LineLength() {
        return this.lineLength;
    }

    public void SetLineLength(int value) {
        this.lineLength = value;
    }

    /// <summary>
    /// Begin output of a new document.
    /// </summary>
    void IAutoFlushable.HasMore() {
        // Reset state of the writer
        this.finished = false;
        // Queued bytes from the previous document are discarded, not written.
        this.queue.Clear();

        // Clear variables
        this.charCount = 0;
        this.state = WriteState.Idle;
        this.pendingDelimiter = false;

        // Move underlying stream back to initial position
        if (this.chunkSource == null && this.canRewind) {
            // Only possible with canRewind: the stream is cut back to where the writer started,
            // dropping everything written since.
            this.stream.Position = this.startPosition;
            this.stream.SetLength(this.startPosition);
        }

        this.open = false;
    }

    /// <summary>
    /// Flush all buffered output.
    /// </summary>
    public void Finish() {
        // A second call does nothing until HasMore clears finished.
        if (!this.finished) {
            this.open = false;
            // Passing true flushes the encoder so any character it still holds is emitted before
            // the bytes are committed.
            this.FlushChars(true);
            this.CommitBuffer();
            this.FlushQueue();

            // A ChunkSource is flushed here only if the queue is empty; otherwise Consume flushes
            // it once the consumer drains the last queued bytes, which is why finished is set
            // below.
            if (this.chunkSource == null)
                this.stream.Flush();
            else if (this.queue.Count() == 0)
                this.chunkSource.Flush();

            this.finished = true;
        }
    }

    void IBufferSink.Consume(int count) {
        // The consumer reports that it has taken count bytes from the read buffer handed out by
        // TryGetBuffer.
        this.queue.Skip(count);

        if (this.queue.Count() != 0)
            return;

        // With the queue drained, writing may go straight to chunk buffers again; setting position
        // and committed to bufferEnd makes the next write see no free space and call EnsureSpace
        // for a fresh buffer.
        this.useQueue = false;
        this.position = this.committed = this.bufferEnd;

        if (this.finished)
            this.chunkSource.Flush();
    }

    bool IBufferSink.TryGetBuffer(out byte[] buffer, out int offset, out int count) {
        // Pending bytes are committed first so the consumer sees everything written so far.
        if (this.position != this.committed)
            this.CommitBuffer();

        // Returning false with no buffer tells the consumer there is nothing to take, either
        // because the queue is empty or because output is held back.
        if (this.queue.Count() == 0 || this.open) {
            buffer = null;
            offset = 0;
            count = 0;
            return false;
        }

        this.queue.GetReadBuffer(out buffer, out offset, out count);
        return true;
    }

    /// <summary>
    /// Commit the bytes written to the buffer since the last commit.
    /// </summary>
    private void CommitBuffer() {
        byte[] bytes;
        int offset, count;

        if (this.position == this.committed)
            return;

        // Bytes written straight into the ChunkSource's buffer only need to be reported to it.
        if (!this.useQueue) {
            this.chunkSource.Commit(this.position - this.committed);
        }
        else {
            int queued = this.queue.Count();
            this.queue.Commit(this.position - this.committed);

            // If the queue already held bytes before this commit, nothing is pushed here, so the
            // older bytes keep their place ahead of the new ones.
            if (queued == 0) {
                if (this.chunkSource != null) {
                    if (!this.open) {
                        // Copies as much as fits into one chunk buffer; any rest stays queued for
                        // TryGetBuffer.
                        this.chunkSource.GetBuffer(out bytes, out offset, out count);
                        if (count != 0) {
                            count = this.queue.Read(bytes, offset, count);
                            this.chunkSource.Commit(count);
                        }
                    }
                }
                else if (!this.open || this.canRewind) {
                    // Each segment is written, dropped from the queue and reported through the
                    // notifier.
                    while (this.queue.Count() != 0) {
                        this.queue.GetReadBuffer(out bytes, out offset, out count);
                        this.stream.Write(bytes, offset, count);
                        this.queue.Skip(count);
                        this.notifier.Notify();
                    }
                }
            }
        }

        this.committed = this.position;
    }

    /// <summary>
    /// Encode characters into the byte buffer, escaping them as needed.
    /// </summary>
    private int EncodeChars(char[] chars, int index, int count, bool flush) {
        // Escapes chars[index .. index+count) into buffer under the current state, getting new
        // space whenever the next step might not fit, and gives back count.
        int start = index;
        int end = index + count;

        while (start != end) {
            // buffer starts null with position equal to bufferEnd, so a first write obtains its
            // space here.
            if (this.position == this.bufferEnd) {
                this.CommitBuffer();
                this.EnsureSpace(16);
            }

            int current = start;
            char ch = chars[current];

            // A zero entry in EscapeTable means the character is written as its own single byte; a
            // nonzero entry goes through the switch below.
            if (ch < ByteUtil.EscapeTable.Length) {
                if (ByteUtil.EscapeTable[ch] == 0) {
                    // Copy a run of characters that need no escaping
                    this.buffer[this.position++] = (byte)ch;
                    current++;
                    // The run stops at the end of input, at a full buffer, or at the first
                    // character that needs escaping or lies beyond the table.
                    while (current != end && this.position != this.bufferEnd
                        && (ch = chars[current]) < ByteUtil.EscapeTable.Length && ByteUtil.EscapeTable[ch] == 0) {
                        this.buffer[this.position++] = (byte)ch;
                        current++;
                    }
                }
                else {
                    // Six bytes cover the longest fixed escape, the paragraph mark with its CR and
                    // LF.
                    if (this.bufferEnd - this.position < 6) {
                        this.CommitBuffer();
                        this.EnsureSpace(16);
                    }

                    switch (ch) {
                        case '"':
                            // Element content gets one more layer of backslash escaping: a quote
                            // becomes two backslashes and the quote there, and stays a bare quote
                            // elsewhere.
                            if (this.state == WriteState.Element) {
                                this.buffer[this.position++] = (byte)'\\';
                                this.buffer[this.position++] = (byte)'\\';
                            }
                            this.buffer[this.position++] = (byte)'"';
                            break;
                        case '\\':
                            // Example: one backslash becomes two backslash bytes in Attribute or
                            // Text state and four in Element state.
                            if (this.state == WriteState.Element) {
                                this.buffer[this.position++] = (byte)'\\';
                                this.buffer[this.position++] = (byte)'\\';
                            }
                            this.buffer[this.position++] = (byte)'\\';
                            this.buffer[this.position++] = (byte)'\\';
                            break;
                        case '{':
                        case '}':
                            // A brace is written after one backslash, or after two in Element
                            // state.
                            if (this.state == WriteState.Element)
                                this.buffer[this.position++] = (byte)'\\';
                            this.buffer[this.position++] = (byte)'\\';
                            this.buffer[this.position++] = (byte)ch;
                            break;
                        // A no-break space is written as a plain space.
                        case '\u00a0':
                            this.buffer[this.position++] = (byte)' ';
                            break;
                        default:
                            if (this.state == WriteState.Text && (ch == '\r' || ch == '\n')) {
                                // Line breaks in text become paragraph marks
                                this.buffer[this.position++] = (byte)'\\';
                                this.buffer[this.position++] = (byte)'p';
                                this.buffer[this.position++] = (byte)'a';
                                this.buffer[this.position++] = (byte)'r';
                                this.buffer[this.position++] = (byte)'\r';
                                this.buffer[this.position++] = (byte)'\n';
                                // A CR followed by LF within this input is consumed as one line
                                // break, producing a single paragraph mark.
                                if (ch == '\r' && current < end - 1 && chars[current + 1] == '\n')
                                    current++;
                            }
                            else {
                                // Any other table character is written as backslash, apostrophe
                                // and two hex digits of its code, four bytes in all.
                                this.buffer[this.position++] = (byte)'\\';
                                this.buffer[this.position++] = (byte)'\'';
                                ByteUtil.WriteHex(ch, this.buffer, this.position);
                                this.position += 2;
                            }
                            break;
                    }
                    current++;
                }
            }
            else if (this.charClass.ContainsChar(ch)) {
                // Write the character as a decimal Unicode escape
                if (this.bufferEnd - this.position < 8) {
                    this.CommitBuffer();
                    this.EnsureSpace(16);
                }

                int value = ch;
                int digits;
                if (value < 10)
                    digits = 1;
                else if (value < 100)
                    digits = 2;
                else if (value < 1000)
                    digits = 3;
                else if (value < 10000)
                    digits = 4;
                else
                    digits = 5;

                this.buffer[this.position++] = (byte)'\\';
                this.buffer[this.position++] = (byte)'u';
                // Digits are filled from the right end of their slot, so value % 10 lands last.
                int digitPos = this.position + digits;
                while (value != 0) {
                    this.buffer[--digitPos] = (byte)((value % 10) + 48);
                    value /= 10;
                }
                this.position += digits;
                this.buffer[this.position++] = (byte)'?';
                current++;
            }
            else {
                // Encode a run of characters through the code page
                if (this.bufferEnd - this.position < 16) {
                    this.CommitBuffer();
                    this.EnsureSpace(16);
                }

                // The run takes in each following character that is beyond the table and not
                // matched by charClass, so the encoder converts them in one call.
                do {
                    current++;
                } while (current != end && (ch = chars[current]) >= ByteUtil.EscapeTable.Length && !this.charClass.ContainsChar(ch));

                if (this.encodeBuffer == null)
                    this.encodeBuffer = new byte[512];

                // The encoder may keep a partial character for the next call only when the run
                // reaches the end of input and the caller did not ask to flush; a run cut short by
                // an escaped character is flushed.
                bool flushEncoder = current == end ? flush : true;
                int charsUsed, bytesUsed;
                bool completed;

                // Convert may stop when encodeBuffer fills, so it is called again from the first
                // unused char until the run is consumed and, when flushing, the encoder reports
                // completion.
                while (true) {
                    this.encoder.Convert(chars, start, current - start, this.encodeBuffer, 0, this.encodeBuffer.Length, flushEncoder, out charsUsed, out bytesUsed, out completed);
                    // FlushChars reads this to skip a needless final flush when nothing is
                    // buffered.
                    this.encoderFlushed = flushEncoder && completed;

                    for (int i = 0; i < bytesUsed; i++) {
                        // Each code-page byte becomes backslash, apostrophe and two hex digits, so
                        // four bytes of room are needed per byte.
                        if (this.bufferEnd - this.position < 4) {
                            this.CommitBuffer();
                            this.EnsureSpace(16);
                        }
                        this.buffer[this.position++] = (byte)'\\';
                        this.buffer[this.position++] = (byte)'\'';
                        ByteUtil.WriteHex((char)this.encodeBuffer[i], this.buffer, this.position);
                        this.position += 2;
                    }

                    start += charsUsed;
                    if (start == current && (!flushEncoder || completed))
                        break;
                }
            }

            start = current;
        }

        return count;
    }

    /// <summary>
    /// Pass queued bytes on to the underlying output.
    /// </summary>
    private bool FlushQueue() {
        byte[] bytes;
        int offset, count, available;

        // Returns false when output is held back or nothing is queued.
        if (this.open || this.queue.Count() == 0)
            return false;

        if (this.chunkSource != null) {
            // A ChunkSource takes only what fits in one of its buffers; the rest is left for
            // TryGetBuffer and Consume.
            this.chunkSource.GetBuffer(out bytes, out offset, out available);
            count = this.queue.Read(bytes, offset, available);
            this.chunkSource.Commit(count);
        }
        else {
            // A stream takes every queued segment in order, with the notifier told after each one.
            while (this.queue.Count() != 0) {
                this.queue.GetReadBuffer(out bytes, out offset, out count);
                this.stream.Write(bytes, offset, count);
                this.queue.Skip(count);
                this.notifier.Notify();
            }
        }

        return true;
    }

    /// <summary>
    /// Encode the buffered characters.
    /// </summary>
    private void FlushChars(bool flush) {
        // With nothing buffered there is still work when a flush is asked for and the encoder was
        // not left flushed, since it may hold part of a character.
        if (this.charCount == 0 && (!flush || this.encoderFlushed))
            return;

        int written = EncodeChars(this.charBuffer, 0, this.charCount, flush);
        if (written != this.charCount) {
            this.charBuffer[0] = this.charBuffer[written];
            this.charCount = 1;
            return;
        }

        this.charCount = 0;
    }

    /// <summary>
    /// Obtain a buffer with at least the given number of free bytes.
    /// </summary>
    private void EnsureSpace(int min) {
        int available;

        // The queue is used while output is held back, for stream output, and whenever it already
        // holds bytes, so new bytes never overtake older queued ones.
        if (this.open || this.chunkSource == null || this.queue.Count() != 0) {
            this.queue.GetWriteBuffer(min, out this.buffer, out this.committed);
            this.bufferEnd = this.buffer.Length;
            this.useQueue = true;
        }
        else {
            // Otherwise bytes go straight into the ChunkSource's free space, falling back to a
            // queue segment when that space is smaller than min; committed receives the buffer
            // offset, so nothing in the new buffer counts as written yet.
            this.chunkSource.GetBuffer(out this.buffer, out this.committed, out available);
            this.bufferEnd = this.committed + available;
            if (available >= min) {
                this.useQueue = false;
            }
            else {
                this.queue.GetWriteBuffer(min, out this.buffer, out this.committed);
                this.bufferEnd = this.buffer.Length;
                this.useQueue = true;
            }
        }

        this.position = this.committed;
    }

    /// <summary>
    /// Write raw bytes.
    /// </summary>
    public void WriteBytes(byte[] bytes, int index, int count) {
        if (count == 0)
            return;

        // Characters pending under a text state are encoded, with the encoder flushed, before the
        // raw bytes so output stays in call order.
        if (this.state != WriteState.Idle) {
            this.FlushChars(true);
            this.state = WriteState.Idle;
        }

        // A trailing CR or LF restarts the line count; example: 10 bytes ending in LF set
        // lineLength to 0, 10 bytes ending in 'x' add 10.
        byte last = bytes[index + count - 1];
        if (last == '\n' || last == '\r')
            this.lineLength = 0;
        else
            this.lineLength += count;

        // The current buffer is filled first, then the rest goes into a new buffer of at least the
        // remaining count, so one write may span two buffers.
        if (this.bufferEnd - this.position < count) {
            int free = this.bufferEnd - this.position;
            if (free != 0) {
                Buffer.BlockCopy(bytes, index, this.buffer, this.position, free);
                this.position += free;
                index += free;
                count -= free;
            }
            this.CommitBuffer();
            this.EnsureSpace(count);
        }

        Buffer.BlockCopy(bytes, index, this.buffer, this.position, count);
        this.position += count;
        // Raw bytes end any pending delimiter, so no space is inserted before the next text.
        this.pendingDelimiter = false;
    }

    /// <summary>
    /// Write a string (unescaped), breaking the line when it gets too long.
    /// </summary>
    public void WriteLineText(string value, bool delimit) {
        if (this.state != WriteState.Idle) {
            this.FlushChars(true);
            this.state = WriteState.Idle;
        }

        // Each char is cast to a byte, keeping only its low eight bits; no escaping is done.
        int i = 0;
        if (this.bufferEnd - this.position < value.Length) {
            while (this.position != this.bufferEnd)
                this.buffer[this.position++] = (byte)value[i++];
            this.CommitBuffer();
            this.EnsureSpace(value.Length - i);
        }

        while (i < value.Length)
            this.buffer[this.position++] = (byte)value[i++];

        this.lineLength += value.Length;

        // Example: with lineLength at 126, writing five chars makes it 131, so CRLF is appended
        // and the count restarts; a value ending in LF, delimit false or fewer than two free bytes
        // skip the break.
        if (this.lineLength > 128 && value[value.Length - 1] != '\n' && this.bufferEnd - this.position >= 2 && delimit) {
            this.buffer[this.position++] = (byte)'\r';
            this.buffer[this.position++] = (byte)'\n';
            this.lineLength = 0;
            delimit = false;
        }

        // When no break was written, a delimiting call leaves a space to be written before the
        // next text.
        this.pendingDelimiter = delimit;
    }

    /// <summary>
    /// Write a string as element content.
    /// </summary>
    public void WriteText(string s) {
        WriteTextRange(s, 0, s.Length);
    }

    /// <summary>
    /// Write part of a string as element content.
    /// </summary>
    public void WriteTextRange(string s, int index, int count) {
        // A new state, or a buffer that cannot take count more chars, forces the old characters
        // out under their own state; only an Attribute run is encoded without flushing the
        // encoder.
        if (this.state != WriteState.Element || this.charCount > this.charBuffer.Length - count) {
            if (this.state != WriteState.Idle)
                this.FlushChars(this.state != WriteState.Attribute);
            else if (this.pendingDelimiter)
                this.WriteLineText(" ", false);
            this.state = WriteState.Element;
        }

        // lineLength grows by chars written, not by the bytes that escaping produces.
        this.lineLength += count;

        while (true) {
            // The string is copied in blocks that fill charBuffer's 512 slots; each full buffer is
            // encoded without flushing the encoder, so a character split across blocks is not cut.
            int blockCount = Math.Min(count, this.charBuffer.Length - this.charCount);
            s.CopyTo(index, this.charBuffer, this.charCount, blockCount);
            index += blockCount;
            count -= blockCount;
            this.charCount += blockCount;

            if (count == 0)
                return;

            this.FlushChars(false);
        }
    }

    /// <summary>
    /// Write characters as text.
    /// </summary>
    public void WriteChars(char[] chars, int index, int count) {
        // Leaving any other state flushes the encoder; staying in Text with a full buffer encodes
        // without flushing it.
        if (this.state != WriteState.Text || this.charCount > this.charBuffer.Length - count) {
            if (this.state != WriteState.Idle)
                this.FlushChars(this.state != WriteState.Text);
            else if (this.pendingDelimiter)
                this.WriteLineText(" ", false);
            this.state = WriteState.Text;
        }

        this.lineLength += count;

        // Up to 64 chars are copied into charBuffer, where the check above has made room;
        // BlockCopy counts bytes, hence the factor of two per char.
        if (count <= 64) {
            Buffer.BlockCopy(chars, index * 2, this.charBuffer, this.charCount * 2, count * 2);
            this.charCount += count;
            return;
        }

        // Longer input first pushes out the buffered chars, then is encoded directly from the
        // caller's array without copying.
        if (this.charCount != 0) {
            this.FlushChars(false);
            if (this.charCount != 0) {
                this.charBuffer[this.charCount++] = chars[index++];
                count--;
                this.FlushChars(false);
            }
        }

        int written = EncodeChars(chars, index, count, false);
        if (written != count) {
            this.charBuffer[0] = this.charBuffer[index + written];
            this.charCount = 1;
            return;
        }

        this.charCount = 0;
    }

    /// <summary>
    /// Write a name followed by a number.
    /// </summary>
    public void WriteNamedNumber(string s, int value) {
        if (this.state != WriteState.Idle) {
            this.FlushChars(true);
            this.state = WriteState.Idle;
        }

        // Count the decimal digits of the value
        int digits = 0;
        // Example: -42 gives two digits; division truncates toward zero, so the sign does not
        // change the count, and 0 still counts as one digit.
        int rest = value;
        do {
            digits++;
        } while ((rest = rest / 10) != 0);

        // Room is reserved for the name, the digits, a sign and a CRLF.
        if (this.bufferEnd - this.position < s.Length + digits + 1 + 2) {
            this.CommitBuffer();
            this.EnsureSpace(s.Length + digits + 1 + 2);
        }

        for (int i = 0; i < s.Length; i++)
            this.buffer[this.position++] = (byte)s[i];

        if (value < 0) {
            this.buffer[this.position++] = (byte)'-';
            value = -value;
        }

        // Write the digits from back to front
        this.position += digits;
        // Example: name "x" with -42 writes x and -, then 2 and 4 filled from the right, giving
        // x-42.
        int end = this.position;
        do {
            this.buffer[--end] = (byte)((value % 10) + 48);
        } while ((value = value / 10) != 0);

        // The extra 1 counts the sign slot even for non-negative values.
        this.lineLength += s.Length + digits + 1;

        // Past 128 chars the line is broken here and no delimiter is needed; otherwise a space
        // will separate the number from the next text.
        if (this.lineLength > 128) {
            this.buffer[this.position++] = (byte)'\r';
            this.buffer[this.position++] = (byte)'\n';
            this.lineLength = 0;
            this.pendingDelimiter = false;
            return;
        }

        this.pendingDelimiter = true;
    }

    /// <summary>
    /// Write a string as attribute content.
    /// </summary>
    public void WriteEscaped(string s) {
        WriteEscapedRange(s, 0, s.Length);
    }

    /// <summary>
    /// Write characters as attribute content.
    /// </summary>
    public void WriteEscapedChars(char[] chars, int index, int count) {
        // Same flow as WriteChars under Attribute state: leaving another state flushes the
        // encoder, a full Attribute buffer is encoded without flushing it.
        if (this.state != WriteState.Attribute || this.charCount > this.charBuffer.Length - count) {
            if (this.state != WriteState.Idle)
                this.FlushChars(this.state != WriteState.Attribute);
            else if (this.pendingDelimiter)
                this.WriteLineText(" ", false);
            this.state = WriteState.Attribute;
        }

        this.lineLength += count;

        // Small runs are buffered; larger ones are encoded straight from chars once pending chars
        // are pushed out.
        if (count <= 64) {
            Buffer.BlockCopy(chars, index * 2, this.charBuffer, this.charCount * 2, count * 2);
            this.charCount += count;
            return;
        }

        if (this.charCount != 0) {
            this.FlushChars(false);
            if (this.charCount != 0) {
                this.charBuffer[this.charCount++] = chars[index++];
                count--;
                this.FlushChars(false);
            }
        }

        int written = EncodeChars(chars, index, count, false);
        if (written != count) {
            this.charBuffer[0] = this.charBuffer[index + written];
            this.charCount = 1;
            return;
        }

        this.charCount = 0;
    }

    /// <summary>
    /// Write part of a string as attribute content.
    /// </summary>
    public void WriteEscapedRange(string s, int index, int count) {
        // Switching from Text or Element flushes their chars with the encoder; a full Attribute
        // buffer is encoded without it.
        if (this.state != WriteState.Attribute || this.charCount > this.charBuffer.Length - count) {
            if (this.state != WriteState.Idle)
                this.FlushChars(this.state != WriteState.Attribute);
            else if (this.pendingDelimiter)
                this.WriteLineText(" ", false);
            this.state = WriteState.Attribute;
        }

        this.lineLength += count;

        // The loop tests count first, so an empty range copies nothing; each full charBuffer block
        // is encoded without flushing the encoder.
        while (count != 0) {
            int blockCount = Math.Min(count, this.charBuffer.Length - this.charCount);
            s.CopyTo(index, this.charBuffer, this.charCount, blockCount);
            index += blockCount;
            count -= blockCount;
            this.charCount += blockCount;

            if (count != 0)
                this.FlushChars(false);
        }
    }
}
