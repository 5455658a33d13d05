/*
 * Turns a source byte array, split into typed runs, into decoded characters for an RTF reader.
 * Runs are walked in order up to endRunIndex. Code-page text is either staged in a small byte
 * buffer or decoded straight from source, Unicode-character runs become code points, and skipped
 * runs are passed over. Decoded text lands in a char buffer ended by '\0', which the scanning
 * methods consume by moving charPos and shrinking charCount, refilling it only when it is empty.
 * Start or ResetToDefault sets the run range first, and decoders are cached per code page across
 * refills.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Valrozo.Documents.Transform;

/// <summary>
/// One instance holds all read position state; the nested structs only keep a reference to it, so
/// moving through one handle moves them all.
/// </summary>
internal class RtfDecoder
{
    /// <summary>
    /// Stages up to 256 bytes of code-page text gathered from consecutive byte runs; byteStart
    /// marks the first undecoded byte and byteCount how many remain.
    /// </summary>
    private byte[] byteBuffer;
    private int byteCount;
    private int byteStart;
    /// <summary>
    /// Decoded output of 1025 slots, the last held back for a '\0' written after charCount chars,
    /// which stops scanning loops that run ahead with ++pos.
    /// </summary>
    private char[] charBuffer;
    private int charCount;
    private int charPos;
    /// <summary>
    /// Index of the current run, -1 before the first NextRun; runOffset is how far into that run
    /// has been read.
    /// </summary>
    private int runIndex;
    private int runOffset;
    /// <summary>
    /// Offset in source where the current run begins; NextRun adds each finished run's length.
    /// </summary>
    private int dataStart;
    private byte[] source;
    /// <summary>
    /// Decoders pushed out of the four slots, kept by code page so the same instance and its state
    /// are found again.
    /// </summary>
    private Dictionary<int, Decoder> decoders;
    private EncodingKind encodingKind;
    /// <summary>
    /// Length and start of the token last found by ScanControlWord.
    /// </summary>
    private int consumed;
    private int charStart;
    private Charset charset;
    private int fieldLimit;
    /// <summary>
    /// Small most-recently-used cache of decoders; slotIndex points at the slot used last.
    /// </summary>
    private DecoderSlot[] decoderSlots;
    private int slotIndex;
    private int baseOffset;
    private RtfRun[] runs;
    /// <summary>
    /// Run index at which reading stops; reaching it ends every fill loop.
    /// </summary>
    private int endRunIndex;
    /// <summary>
    /// When set, runs of kind l advance without writing their spaces.
    /// </summary>
    private bool flushing;
    private int codePage;
    private CodePageInfo codePageInfo;
    /// <summary>
    /// Hex text gathered by CollectPictureHex, one builder per call, joined and turned into bytes
    /// by EmitPicture.
    /// </summary>
    private List<StringBuilder> pictureHex = new List<StringBuilder> ();

    /// <summary>
    /// Keeps references to the caller's arrays; no run range is set until Start or ResetToDefault.
    /// </summary>
    public RtfDecoder (byte[] bytes, RtfRun[] buffers) {
        source = bytes;
        runs = buffers;
    }
    #region Picture related methods.
    /// <summary>
    /// Converts the collected hexadecimal picture data into bytes and raises the picture event.
    /// </summary>
    public void EmitPicture (RtfPictureDataEventHandler handler, RtfPictureDataEvent args) {
        // With no handler the gathered hex is kept for a later call; with no hex nothing is
        // raised.
        if (handler != null && pictureHex.Count > 0) {
            MemoryStream ms = new MemoryStream ();
            StringBuilder sb = new StringBuilder ();
            for (int i = 0; i < pictureHex.Count; ++i)
                sb.Append (pictureHex [i]);
            int j = 0;
            // Pairs of hex digits become one byte and an odd final digit is dropped, so "4f0"
            // yields the single byte 0x4F; a non-hex char throws from HexValue before the handler
            // runs.
            while (j + 1 < sb.Length) {
                int hi = HexValue (sb [j]);
                int lo = HexValue (sb [j + 1]);
                byte val = (byte) (hi * 16 + lo);
                ms.WriteByte (val);
                j += 2;
            }
            ms.Seek (0, SeekOrigin.Begin);
            // Cleared before raising the event so the next picture starts from empty hex.
            pictureHex.Clear ();
            args.SetData (ms.ToArray ());
            handler (null, args);
        }
    }
    #endregion
    #region Input stream related methods.
    /// <summary>
    /// Copies what it can of the current run into byteBuffer and returns true once the whole run is
    /// taken, so the caller may move on; false means the buffer filled first.
    /// </summary>
    private bool FillByteBuffer () {
        if (byteBuffer == null)
            byteBuffer = new byte[256];
        if (byteBuffer.Length == byteCount)
            return false;
        RtfTokenKind kind = runs [runIndex].GetKind ();
        if (kind == RtfTokenKind.j) {
            // A 300-byte run into an empty 256-byte buffer copies 256, leaves runOffset at 256 and
            // returns false, so the rest is read on a later fill.
            int memSize = Math.Min (runs [runIndex].GetLength () - runOffset, byteBuffer.Length - byteCount);
            System.Buffer.BlockCopy (source, dataStart + runOffset, byteBuffer, byteStart + byteCount, memSize);
            byteCount += memSize;
            runOffset += memSize;
        } else if (kind == RtfTokenKind.e) {
            // The byte is carried as the run's value rather than in source, and the run counts as
            // finished at once.
            byteBuffer [byteStart + byteCount] = (byte) runs [runIndex].GetValue ();
            byteCount++;
            return true;
        } else if (kind == RtfTokenKind.l) {
            // Each byte of this run becomes a space (32); runOffset advances even while flushing,
            // so the run is passed over without output then.
            int memSize = Math.Min (runs [runIndex].GetLength () - runOffset, byteBuffer.Length - byteCount);
            if (!flushing) {
                for (int i = 0; i < memSize; ++i) {
                    byteBuffer [byteStart + byteCount] = 32;
                    byteCount++;
                }
            }
            runOffset += memSize;
        }
        return runOffset == runs [runIndex].GetLength ();
    }
    private bool IsSkipRun () {
        return runs [runIndex].IsSkipped ();
    }
    private bool IsByteRun () {
        return runs [runIndex].IsCodePageText ();
    }
    private bool IsCharRun () {
        return runs [runIndex].IsUnicodeChar ();
    }
    /// <summary>
    /// Refills charBuffer from index 0, overwriting it, so callers only call it once charCount is
    /// 0. Returns true when at least one char was produced.
    /// </summary>
    private bool FillCharBuffer () {
        if (charBuffer == null)
            charBuffer = new char[1025];
        // One slot is held back for the trailing '\0'.
        int outBufferLen = charBuffer.Length - 1;
        int outBufferIndex = 0;
        charPos = 0;
        int bytesUsed;
        int charsUsed;
        bool completed;
        // Keeps going while at least 32 output slots remain, so a decoder always has room to make
        // progress.
        while (outBufferLen >= 32) {
            // first drain what is waiting in the byte buffer.
            if (byteCount != 0 || byteStart != 0) {
                Decoder decoder = GetDecoder ();
                // By now runIndex points past the staged bytes, so flush is true when that run is
                // the end or of kind k and a trailing partial sequence must be emitted.
                bool flush = IsLastChunk (runIndex);
                decoder.Convert (byteBuffer, byteStart, byteCount,
                    charBuffer, outBufferIndex, outBufferLen, flush, out bytesUsed, out charsUsed, out completed);
                outBufferIndex += charsUsed;
                outBufferLen -= charsUsed;
                byteStart += bytesUsed;
                byteCount -= bytesUsed;
                if (!completed)
                    break;
                byteStart = 0;
                if (outBufferLen < 32)
                    break;
            }
            if (runIndex == endRunIndex)
                break;
            // -1 means no run has been entered yet.
            if (runIndex == -1 || IsSkipRun ()) {
                do
                    NextRun ();
                while (runIndex != endRunIndex && IsSkipRun ());
                if (runIndex == endRunIndex)
                    break;
            }
            if (IsByteRun ()) {
                // Gathers consecutive byte runs, stepping over skipped ones, until another kind
                // appears or byteBuffer fills; an unfinished run is not stepped past, and the loop
                // head then decodes the staged bytes.
                while (true) {
                    if (!IsSkipRun ()) {
                        if (!IsByteRun () || !FillByteBuffer ())
                            break;
                    }
                    NextRun ();
                    if (runIndex == endRunIndex)
                        break;
                }
                continue;
            }
            if (IsCharRun ()) {
                // Each such run holds one code point in its value; stops when fewer than two slots
                // remain, since a value above 65535 needs a surrogate pair.
                while (true) {
                    if (!IsSkipRun ()) {
                        if (!IsCharRun ())
                            break;
                        int value = runs [runIndex].GetValue ();
                        if (outBufferLen < 2)
                            break;
                        if (value <= 65535) {
                            charBuffer [outBufferIndex++] = (char) value;
                            outBufferLen--;
                        } else {
                            charBuffer [outBufferIndex++] = CharClass.HighSurrogate (value);
                            charBuffer [outBufferIndex++] = CharClass.LowSurrogate (value);
                            outBufferLen -= 2;
                        }
                    }
                    NextRun ();
                    if (runIndex == endRunIndex)
                        break;
                }
                continue;
            }
            // decode straight from the source data.
            Decoder directDecoder = GetDecoder ();
            bool lastChunk = IsLastChunk ((runIndex + 1) % runs.Length);
            directDecoder.Convert (source, dataStart + runOffset, runs [runIndex].GetLength () - runOffset,
                charBuffer, outBufferIndex, outBufferLen, lastChunk, out bytesUsed, out charsUsed, out completed);
            outBufferIndex += charsUsed;
            outBufferLen -= charsUsed;
            runOffset += bytesUsed;
            // Output ran out before the run ended; runOffset keeps the place so the next fill
            // resumes mid-run.
            if (!completed)
                break;
            NextRun ();
        }
        this.charCount = outBufferIndex;
        // Writes the '\0' that ends every scan loop.
        charBuffer [this.charCount] = '\0';
        return (outBufferIndex > 0);
    }
    #endregion

    #region private/protected methods

    /// <summary>
    /// Classifies the token at charPos into encodingKind, records its start and length in charStart
    /// and consumed, and moves past it. Returns false only when no more text can be decoded.
    /// </summary>
    private bool ScanControlWord () {
        if (charCount == 0 && !FillCharBuffer ())
            return false;
        int l = charPos;
        charStart = l;
        char c = charBuffer [l];
        // A run of printable chars, ended by a space, control char, NBSP or the closing '\0'.
        if (c > ' ' && c != 160) {
            encodingKind = EncodingKind.a;
            do
                c = charBuffer [++l];
            while (c > ' ' && c != 160);
        } else {
            switch (c) {
            case '\t':
            case '\n':
            case '\u000B':
            case '\u000C':
            case '\r':
                // Line-type whitespace is grouped, stopping at a plain space so spaces form a
                // separate token.
                encodingKind = EncodingKind.c;
                do
                    c = charBuffer [++l];
                while (CharClass.IsWhiteSpace (CharClass.GetClass (c)) && c != ' ');
                break;
            case ' ':
                encodingKind = EncodingKind.h;
                while (charBuffer [++l] == ' ') {
                }
                break;
            case '\u00A0':
                // NBSP forms its own kind only when codePageInfo equals 0; otherwise it starts a
                // word like any printable char.
                if (codePageInfo == 0) {
                    encodingKind = EncodingKind.e;
                    while (charBuffer [++l] == 160) {
                    }
                } else {
                    encodingKind = EncodingKind.a;
                    do
                        c = charBuffer [++l];
                    while (c > ' ' && c != 160);
                }
                break;
            default:
                // Other control chars are grouped while CharClass classes them as control.
                encodingKind = EncodingKind.a;
                while (CharClass.IsControl (CharClass.GetClass (charBuffer [++l]))) {
                }
                break;
            }
        }
        consumed = l - charStart;
        charPos = l;
        charCount -= consumed;
        return true;
    }
    /// <summary>
    /// Used as the decoder's flush flag: true at endRunIndex or when the run is of kind k.
    /// </summary>
    private bool IsLastChunk (int bufferType) { return (bufferType == endRunIndex) ? true : runs [bufferType].GetKind () == RtfTokenKind.k; }
    /// <summary>
    /// Accepts both cases, so 'b' and 'B' both give 11.
    /// </summary>
    private int HexValue (char c) {
        int result;
        if (c >= '0' && c <= '9')
            result = c - '0';
        else if (c >= 'A' && c <= 'F')
            result = c - 'A' + 10;
        else if (c >= 'a' && c <= 'f')
            result = c - 'a' + 10;
        else throw new System.InvalidCastException ();
        return result;
    }
    /// <summary>
    /// Returns the decoder for codePage, reusing one instance per code page so a multi-byte
    /// sequence split across refills keeps its state.
    /// </summary>
    private Decoder GetDecoder () {
        Decoder decoder;

        if (this.decoderSlots == null) {
            this.decoderSlots = new DecoderSlot[4];
            this.slotIndex = this.decoderSlots.Length - 1;
        }
        // 0 means no code page was set; 1252 is then stored in the field too, so empty slots,
        // which carry code page 0, never match.
        if (this.codePage == 0)
            this.codePage = 1252;
        // check the most recently used slot first, then the others.
        if (this.decoderSlots [this.slotIndex].CodePage == this.codePage)
            return this.decoderSlots [this.slotIndex].DecoderInstance;
        for (int i = 0; i < this.decoderSlots.Length; ++i) {
            if (this.decoderSlots [i].CodePage == this.codePage) {
                this.slotIndex = i;
                return this.decoderSlots [i].DecoderInstance;
            }
        }
        decoder = null;
        if (this.decoders != null && this.decoders.ContainsKey (this.codePage))
            decoder = this.decoders [this.codePage];
        if (decoder == null) {
            int encoding = this.codePage;
            // Code page 42 is looked up as 28591.
            if (encoding == 42)
                encoding = 28591;
            decoder = CodePageTable.EncodingOf (encoding).GetDecoder ();
        }
        // reuse the oldest slot and keep its decoder for later.
        this.slotIndex = (this.slotIndex + 1) % this.decoderSlots.Length;
        // A decoder pushed out of its slot moves to the dictionary unless one for its code page is
        // already there, so a later request finds it instead of building a new one.
        if (this.decoderSlots [this.slotIndex].DecoderInstance != null) {
            if (this.decoders == null)
                this.decoders = new Dictionary<int, Decoder> ();
            if (!this.decoders.ContainsKey (this.decoderSlots [this.slotIndex].CodePage))
                this.decoders [this.decoderSlots [this.slotIndex].CodePage] = this.decoderSlots [this.slotIndex].DecoderInstance;
        }
        this.decoderSlots [this.slotIndex].DecoderInstance = decoder;
        this.decoderSlots [this.slotIndex].CodePage = this.codePage;
        return decoder;
    }
    /// <summary>
    /// Before the first run (index -1) nothing is added, so dataStart stays at baseOffset.
    /// </summary>
    private void NextRun () {
        if (runIndex >= 0)
            dataStart += runs [runIndex].GetLength ();
        runOffset = 0;
        ++this.runIndex;
    }
    /// <summary>
    /// Reads all remaining text, keeping printable chars and dropping whitespace one char at a
    /// time, and adds the result as one entry for EmitPicture. It only stops once FillCharBuffer
    /// finds no more input.
    /// </summary>
    private void CollectPictureHex (bool unused) {
        StringBuilder hex = new StringBuilder ();
        while (true) {
            if (charCount == 0 && !FillCharBuffer ()) {
                pictureHex.Add (hex);
                return;
            }
            int pos = charPos;
            int start = pos;
            char c = charBuffer [pos];
            if (c <= ' ' || c == 160) {
                ++pos;
            } else {
                do
                    c = charBuffer [++pos];
                while (c > ' ' && c != 160);
                hex.Append (charBuffer, start, pos - start);
            }
            charPos = pos;
            charCount -= pos - start;
        }
    }
    /// <summary>
    /// Writes all remaining decoded text to write, one token per pass, splitting tokens the same
    /// way as ScanControlWord.
    /// </summary>
    private void EmitTextTo (WrappingTextWriter write, bool nonBreaking) {
        while (true) {
            if (charCount == 0 && !FillCharBuffer ())
                return;
            int pos = charPos;
            int start = pos;
            char c = charBuffer [pos];
            if (c > ' ' && c != 160) {
                do
                    c = charBuffer [++pos];
                while (c > ' ' && c != 160);
                write.WriteChars (charBuffer, start, pos - start, codePageInfo);
            } else {
                switch (c) {
                // An embedded NUL is dropped.
                case '\0':
                    ++pos;
                    break;
                case '\t':
                case '\n':
                case '\u000B':
                case '\u000C':
                case '\r':
                    // A run of line-type whitespace becomes one break of width 1.
                    do
                        c = charBuffer [++pos];
                    while (CharClass.IsWhiteSpace (CharClass.GetClass (c)) && c != ' ');
                    write.EnsureLineFits (1);
                    break;
                case ' ':
                    do
                        c = charBuffer [++pos];
                    while (c == ' ');
                    // Spaces pass their count, so three spaces give EnsureLineFits(3).
                    write.EnsureLineFits (pos - start);
                    break;
                case '\u00A0':
                    // With codePageInfo 0, NBSPs are written as non-breaking unless nonBreaking is
                    // set, in which case they are measured like plain spaces; otherwise the NBSP
                    // and the following printable chars go out as text.
                    if (codePageInfo == 0) {
                        do
                            c = charBuffer [++pos];
                        while (c == 160);
                        if (nonBreaking)
                            write.EnsureLineFits (pos - start);
                        else
                            write.WriteNonBreakingSpaces (pos - start);
                    } else {
                        do
                            c = charBuffer [++pos];
                        while (c > ' ');
                        write.WriteChars (charBuffer, start, pos - start, codePageInfo);
                    }
                    break;
                default:
                    do
                        c = charBuffer [++pos];
                    while (CharClass.IsControl (CharClass.GetClass (c)));
                    write.WriteChars (charBuffer, start, pos - start, codePageInfo);
                    break;
                }
            }
            charPos = pos;
            charCount -= pos - start;
        }
    }
    /// <summary>
    /// Drains every remaining char into store and returns the total; charPos and charCount are
    /// zeroed so the next fill starts a fresh buffer.
    /// </summary>
    private int CopyAllTo (ITextSink store) {
        int chars = 0;
        while (charCount != 0 || FillCharBuffer ()) {
            store.AppendChars (charBuffer, charPos, charCount);
            chars += charCount;
            charPos = 0;
            charCount = 0;
        }
        return chars;
    }
    #endregion
    /// <summary>
    /// Sets the run range and starting offset, then rewinds; buffer becomes endRunIndex and
    /// location the offset where the first run begins.
    /// </summary>
    public void Start (Charset ffType, int buffer, int location, int putBackBytes) { this.charset = ffType; baseOffset = location; fieldLimit = putBackBytes; endRunIndex = buffer; this.ResetState (); }

    public void SetFlushing (bool all) { this.flushing = all; }
    public bool IsFlushing () { return flushing; }

    /// <summary>
    /// Initializes the object to read from the beginning of the data stream.
    /// </summary>
    public void ResetToDefault () {
        // Also clears codePage, so GetDecoder falls back to 1252.
        charset = Charset.f;
        baseOffset = 0;
        fieldLimit = 0;
        endRunIndex = 0;
        codePage = 0;
        ResetState ();
    }
    /// <summary>
    /// Clears buffered chars and bytes and rewinds to before the first run; charset, code page and
    /// cached decoders are kept.
    /// </summary>
    internal void ResetState () {
        this.charPos = this.charCount = 0;
        this.byteStart = this.byteCount = 0;
        this.runIndex = -1;
        this.dataStart = this.baseOffset;
        this.runOffset = 0;
        this.charStart = this.consumed = 0;
    }
    /// <summary>
    /// Takes effect at the next GetDecoder call; chars already decoded stay as they are.
    /// </summary>
    public void SetCodePage (int lcid, CodePageInfo encoding) {
        this.codePage = lcid;
        this.codePageInfo = encoding;
    }
    /// <summary>
    /// The top four bits of the 16-bit kind select the charset; 28672 is 7 shifted left by 12, so
    /// every value of 7 or more maps to Charset.h, while 0x3005 gives 3.
    /// </summary>
    public static Charset CharsetOf (RtfTokenKind kind) {
        if ((ushort) kind >= 28672)
            return Charset.h;
        return (Charset) ((ushort) kind >> 12);
    }

    public byte[] GetSource () { return source; }
    internal char[] GetCharBuffer () { return charBuffer; }
    internal int GetRunIndex () { return runIndex; }
    internal int GetDataStart () { return dataStart; }
    internal EncodingKind GetEncodingKind () { return encodingKind; }
    internal int GetConsumed () { return consumed; }
    internal int GetCharStart () { return charStart; }
    public Charset GetCharset () { return charset; }
    public bool IsFirstRun () { return endRunIndex == 0; }
    /// <summary>
    /// True only when nothing is buffered and the last run has been reached.
    /// </summary>
    internal bool IsAtEnd () {
        if (charCount != 0 || byteCount != 0)
            return false;
        return runIndex == endRunIndex;
    }
    public int GetFieldLimit () { return fieldLimit; }
    public int GetBaseOffset () { return baseOffset; }
    internal RtfRun[] GetRuns () { return runs; }
    public int GetCodePage () { return codePage; }
    public CodePageInfo GetConverter () { return codePageInfo; }

    public CursorState CreateCursor () { return new CursorState (this); }
    public ChunkCursor CreateChunkCursor () { return new ChunkCursor (this); }
    public ControlParser CreateControlParser () { return new ControlParser (this); }
    public CharReader CreateCharReader () { return new CharReader (this); }

    /// <summary>
    /// Thin handle over the shared decoder; copies of it move the same position.
    /// </summary>
    internal struct CursorState {
        private RtfDecoder decoder;
        internal CursorState (RtfDecoder reader) { this.decoder = reader; }
        public int GetEndRunIndex () { return this.decoder.endRunIndex; }
        public global::ChunkCursor CreateSnapshot () { return new global::ChunkCursor (this.decoder); }

        /// <summary>
        /// Return true if there is more data to read. false else.
        /// </summary>
        public bool Advance () {
            if (this.decoder.runIndex == this.decoder.endRunIndex)
                return false;
            this.decoder.NextRun ();
            return this.decoder.runIndex != this.decoder.endRunIndex;
        }
        public void Reset () { this.decoder.ResetState (); }
        public CursorState Self () { return this; }
    }
    internal struct ChunkCursor {
        private RtfDecoder decoder;
        internal ChunkCursor (RtfDecoder reader) { this.decoder = reader; }
        public int GetEndRunIndex () { return this.decoder.endRunIndex; }
        public ChunkSnapshot CreateSnapshot () { return new ChunkSnapshot (this.decoder); }

        /// <summary>
        /// Return true if there is more data to read. false else.
        /// </summary>
        public bool Advance () {
            if (this.decoder.runIndex == this.decoder.endRunIndex)
                return false;
            this.decoder.NextRun ();
            return this.decoder.runIndex != this.decoder.endRunIndex;
        }
        public void Reset () { this.decoder.ResetState (); }
        public ChunkCursor Self () { return this; }
    }
    internal struct ControlParser {
        private RtfDecoder decoder;
        internal ControlParser (RtfDecoder reader) { this.decoder = reader; }
        public ControlSource CreateControlSource () { return new ControlSource (this.decoder); }
        public bool ReadControlWord () { return this.decoder.ScanControlWord (); }
        /// <summary>
        /// Same as ReadControlWord; flag is not passed on.
        /// </summary>
        public bool ReadControlWordFlag (bool flag) { return this.decoder.ScanControlWord (); }
        public void Reset () { this.decoder.ResetState (); }
        public ControlParser Self () { return this; }
        public void EmitText (WrappingTextWriter write, bool nonBreaking) { this.decoder.EmitTextTo (write, nonBreaking); }
        public void ReadPictureHex (bool flag) { this.decoder.CollectPictureHex (flag); }
    }
    internal struct CharReader {
        private RtfDecoder decoder;
        internal CharReader (RtfDecoder reader) { this.decoder = reader; }

        /// <summary>
        /// Reads a section from current stream text into the supplied array.
        /// </summary>
        /// <param name="buffer">destination buffer.</param>
        /// <param name="start">start offset.</param>
        /// <param name="size">number of chars to read.</param>
        /// <returns>how many chars were actually written into the buffer.</returns>
        public int ReadChars (char[] buffer, int start, int size) {
            int position = start;

            if (this.decoder.IsAtEnd ())
                return 0;
            while (this.decoder.charCount != 0 || this.decoder.FillCharBuffer ()) {
                int count = Math.Min (size, this.decoder.charCount);
                System.Buffer.BlockCopy (this.decoder.charBuffer, this.decoder.charPos * 2, buffer, start * 2, count * 2);
                start += count;
                size -= count;
                this.decoder.charPos += count;
                this.decoder.charCount -= count;
                if (size == 0)
                    break;
            }
            return start - position;
        }
        public void Reset () { this.decoder.ResetState (); }
        public int FlushTo (ITextSink store) { return this.decoder.CopyAllTo (store); }
    }
    /// <summary>
    /// Pairs a code page with its decoder; a default slot has code page 0 and no decoder.
    /// </summary>
    private struct DecoderSlot { public int CodePage; public Decoder DecoderInstance; }
}
