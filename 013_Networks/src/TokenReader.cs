/// <summary>
/// Reads a list of byte segments as one continuous stream, holding a cursor into the current
/// segment (buffer, segmentStart, end, position) and calling AdvanceSegment whenever the cursor
/// reaches end. The read methods measure runs of bytes with CharClasses helpers and append
/// ByteSegment2 values over the current buffer to a caller's ByteSegment, so a run that crosses a
/// segment boundary is appended as several pieces. Quoted sections open on '"', parenthesized
/// sections on '(' with a depth counter, bracketed bodies end on ']', and declarations stop before
/// ';'. Because this is a struct, copying a reader copies its cursor, and the two copies then move
/// independently.
/// </summary>
internal struct TokenReader {

    /// <summary>
    /// Built once in the static constructor and appended as a separator whenever no space byte sits
    /// just before the cursor.
    /// </summary>
    private static readonly ByteSegment2 spaceSegment;
    private ByteSegment segments;
    /// <summary>
    /// Index of the next segment to load, not the current one: after the first AdvanceSegment it is
    /// 1.
    /// </summary>
    private int segmentIndex;
    private byte[] buffer;
    private int segmentStart;
    private int end;
    /// <summary>
    /// Cursor into buffer, kept between segmentStart and the exclusive bound end.
    /// </summary>
    private int position;

    /// <summary>
    /// Loads segment 0 straight away; with no segments the cursor stays null and zero, so every
    /// read reports end of input.
    /// </summary>
    internal TokenReader(ByteSegment source) {
        segments = source;
        segmentIndex = 0;
        buffer = null;
        segmentStart = 0;
        end = 0;
        position = 0;
        AdvanceSegment();
    }

    /// <summary>
    /// Resumes where another reader stood: the current segment of other is segmentIndex - 1, so its
    /// buffer is fetched again from source, and then segmentStart, position and end are copied from
    /// other in place of the fetched offset and length. The copied offsets only make sense if
    /// source holds the same buffer at that index. Outside the range the cursor is emptied, but
    /// segmentIndex keeps other's value, so the next AdvanceSegment loads from there.
    /// </summary>
    internal TokenReader(ByteSegment source, TokenReader other) {
        segments = source;
        segmentIndex = other.segmentIndex;
        if (segmentIndex > 0 && segmentIndex <= segments.c()) {
            ByteSegment2 segment = segments.a(segmentIndex - 1);
            int length;
            buffer = segment.a(out segmentStart, out length);
            segmentStart = other.segmentStart;
            position = other.position;
            end = other.end;
            return;
        }
        buffer = null;
        segmentStart = 0;
        end = 0;
        position = 0;
    }

    /// <summary>
    /// Each of these four wrappers passes the byte to CharClasses and reads no reader state.
    /// </summary>
    internal static bool IsControlChar(byte value) {
        return CharClasses.k(value);
    }

    internal static bool IsDigitChar(byte value) {
        return CharClasses.h(value);
    }

    internal static bool IsLetterChar(byte value) {
        return CharClasses.l(value);
    }

    internal static bool IsSpaceChar(byte value) {
        return CharClasses.d(value);
    }

    /// <summary>
    /// With includeCurrent the byte at position is taken along with the run after it. Returns true
    /// if any bytes were appended.
    /// </summary>
    internal bool ReadValue(bool includeCurrent, bool addSpace, ref ByteSegment output) {
        bool found = false;
        int length = includeCurrent ? 1 : 0;
        while (true) {
            length += CharClasses.b(CharClass.Text, buffer, position + length, end - position - length);
            if (length != 0) {
                found = true;
                // Adds at most one separator per call, and only when output already holds
                // something. A space byte just before the run is reused by widening the slice
                // backwards; for example, with "a b", position 2 and length 1, the slice becomes
                // position 1 and length 2.
                if (output.b() != 0 && addSpace) {
                    if (position != segmentStart && buffer[position - 1] == ' ') {
                        position--;
                        length++;
                    } else {
                        output.a(spaceSegment);
                    }
                    addSpace = false;
                }
                output.a(new ByteSegment2(buffer, position, length));
                position += length;
            }
            // Moves to the next segment only if the run stopped exactly at end; any other stopping
            // byte ends the value.
            if (position != end || !AdvanceSegment()) {
                return found;
            }
            // includeCurrent applies only to the first segment, so later segments start from
            // length 0.
            length = 0;
        }
    }

    internal byte ReadByte() {
        // Returns 0 once all segments are used up, the same value as a 0 byte in the data.
        if (position == end && !AdvanceSegment()) {
            return 0;
        }
        return buffer[position++];
    }

    /// <summary>
    /// Meant to follow a ReadByte that returned a buffer byte; that byte always lies in the current
    /// segment, so position - 1 stays at or above segmentStart.
    /// </summary>
    internal void Unread() {
        position--;
    }

    /// <summary>
    /// Expects position on the opening '"'. The escaped flag is carried across calls to
    /// CharClasses.a and across segment boundaries.
    /// </summary>
    internal void ReadEscaped(bool copy, ref ByteSegment output, bool relaxed) {
        bool escaped = false;
        if (copy) {
            output.a(new ByteSegment2(buffer, position, 1, 0x10000000u));
        }
        position++;
        while (true) {
            int length = CharClasses.a(buffer, position, end - position, relaxed, ref escaped);
            if (length != 0) {
                if (copy) {
                    output.a(new ByteSegment2(buffer, position, length));
                }
                position += length;
            }
            if (position != end) {
                // Bytes 14 and 27 begin a run whose length CharClasses.b gives; it is copied with
                // its own flag and does not end the string.
                if (buffer[position] == 14 || buffer[position] == 27) {
                    length = CharClasses.b(buffer, position, end - position);
                    if (copy) {
                        output.a(new ByteSegment2(buffer, position, length, 0x20000000u));
                    }
                    position += length;
                } else {
                    if (copy) {
                        output.a(new ByteSegment2(buffer, position, 1, 0x10000000u));
                    }
                    position++;
                    // Only a '"' ends the string; any other stopping byte is kept, and escaped is
                    // set for the next scan.
                    if (buffer[position - 1] == '"') {
                        return;
                    }
                    escaped = true;
                }
            }
            if (position == end && !AdvanceSegment()) {
                break;
            }
        }
        // Reached only when input ends before a closing quote; ByteSegment2.p is then appended
        // whole.
        if (copy) {
            output.a(new ByteSegment2(ByteSegment2.p, 0, ByteSegment2.p.Length, 0x10000000u));
        }
    }

    /// <summary>
    /// Expects position on the opening '(' and starts at depth 1; CharClasses.a updates depth, and
    /// the method returns as soon as depth reaches 0. With skipDelimiters neither the opening byte
    /// nor the last byte of the closing run is copied, through trim.
    /// </summary>
    internal void ReadUnquoted(bool copy, ref ByteSegment output, bool skipDelimiters) {
        int depth = 1;
        int trim = 0;
        if (copy && !skipDelimiters) {
            output.a(new ByteSegment2(buffer, position, 1));
        }
        position++;
        while (true) {
            int length = CharClasses.a(buffer, position, end - position, true, ref depth);
            if (length != 0) {
                if (copy) {
                    if (depth == 0 && skipDelimiters) {
                        trim = 1;
                    }
                    output.a(new ByteSegment2(buffer, position, length - trim));
                }
                position += length;
                if (depth == 0) {
                    return;
                }
            }
            // Input that ends before depth reaches 0 returns with the section still open.
            if (position == end) {
                if (!AdvanceSegment()) {
                    return;
                }
            } else if (buffer[position] == 14 || buffer[position] == 27) {
                length = CharClasses.b(buffer, position, end - position);
                if (copy) {
                    output.a(new ByteSegment2(buffer, position, length, 0x20000000u));
                }
                position += length;
            }
        }
    }

    /// <summary>
    /// At the end of the list the cursor is emptied (buffer null, all offsets 0) and false is
    /// returned; otherwise the next segment's buffer, start and length are loaded and position is
    /// set to its start.
    /// </summary>
    internal bool AdvanceSegment() {
        if (segmentIndex >= segments.c()) {
            buffer = null;
            segmentStart = 0;
            position = 0;
            end = 0;
            return false;
        }
        ByteSegment2 segment = segments.a(segmentIndex);
        int length;
        buffer = segment.a(out segmentStart, out length);
        position = segmentStart;
        end = segmentStart + length;
        segmentIndex++;
        return true;
    }

    /// <summary>
    /// Consumes the run measured by CharClasses.a, continuing into the next segment only while the
    /// run reaches end; the byte that stops it is left unconsumed.
    /// </summary>
    internal void ReadUntilDelimiter(bool copy, ref ByteSegment output) {
        do {
            int length = CharClasses.a(buffer, position, end - position);
            if (copy && length != 0) {
                output.a(new ByteSegment2(buffer, position, length));
            }
            position += length;
        } while (position == end && AdvanceSegment());
    }

    /// <summary>
    /// Like ReadUntilDelimiter, but a stop on '(' takes in the whole parenthesized section,
    /// delimiters included, and scanning goes on; any other stopping byte ends the block.
    /// </summary>
    internal void ReadBlock(bool copy, ref ByteSegment output) {
        while (true) {
            int length = CharClasses.a(buffer, position, end - position);
            if (copy && length != 0) {
                output.a(new ByteSegment2(buffer, position, length));
            }
            position += length;
            if (position == end) {
                if (!AdvanceSegment()) {
                    return;
                }
            } else if (buffer[position] == '(') {
                ReadUnquoted(copy, ref output, false);
            } else {
                return;
            }
        }
    }

    /// <summary>
    /// Leaves position on delimiter without consuming it, or empties the cursor at end of input.
    /// Quoted and parenthesized parts are skipped whole, so a delimiter inside them does not stop
    /// the scan.
    /// </summary>
    internal void SkipUntil(byte delimiter) {
        ByteSegment ignored = default(ByteSegment);
        while (true) {
            if (position == end) {
                if (!AdvanceSegment()) {
                    return;
                }
                continue;
            }
            byte current = buffer[position];
            if (current == delimiter) {
                return;
            }
            if (current == '"') {
                ReadEscaped(false, ref ignored, true);
            } else if (current == '(') {
                ReadUnquoted(false, ref ignored, false);
            } else {
                // Taking one byte first makes sure each pass moves forward even when the byte ends
                // both the block and the text run.
                position++;
                ReadBlock(false, ref ignored);
                position += CharClasses.b(CharClass.Text, buffer, position, end - position);
            }
        }
    }

    /// <summary>
    /// Returns a default segment at end of input or when no word byte follows; the run never
    /// crosses into the next segment.
    /// </summary>
    internal ByteSegment2 ReadWordSegment() {
        if (position == end && !AdvanceSegment()) {
            return default(ByteSegment2);
        }
        int length = CharClasses.b(CharClass.Word, buffer, position, end - position);
        if (length == 0) {
            return default(ByteSegment2);
        }
        int start = position;
        position += length;
        return new ByteSegment2(buffer, start, length);
    }

    /// <summary>
    /// Same as ReadWordSegment but measures a Token run.
    /// </summary>
    internal ByteSegment2 ReadTokenSegment() {
        if (position == end && !AdvanceSegment()) {
            return default(ByteSegment2);
        }
        int length = CharClasses.b(CharClass.Token, buffer, position, end - position);
        if (length == 0) {
            return default(ByteSegment2);
        }
        int start = position;
        position += length;
        return new ByteSegment2(buffer, start, length);
    }

    /// <summary>
    /// Stops before ';' without consuming it. A quoted string calls e() on output and pending,
    /// reads the string into output and ends the parse. Parenthesized and CharClasses.c parts
    /// gather in pending, which is passed to output only when a word follows, so pending content
    /// after the last word never reaches output.
    /// </summary>
    internal void ParseDeclaration(ref ByteSegment output, ref bool isValid, bool relaxed) {
        ByteSegment pending = default(ByteSegment);
        isValid = true;
        while (true) {
            if (position == end && !AdvanceSegment()) {
                return;
            }
            byte current = buffer[position];
            if (current == '"') {
                output.e();
                pending.e();
                ReadEscaped(true, ref output, relaxed);
                return;
            }
            if (current == '(' || CharClasses.c(current)) {
                ReadBlock(true, ref pending);
                continue;
            }
            if (current == ';') {
                return;
            }
            int start = position;
            while (true) {
                // Any byte failing CharClasses.a clears isValid, but the word is still appended.
                if (!CharClasses.a(current)) {
                    isValid = false;
                }
                position++;
                // A word split by a segment boundary is appended as two pieces.
                if (position == end) {
                    break;
                }
                current = buffer[position];
                if (current == ';' || current == '(' || CharClasses.c(current)) {
                    break;
                }
            }
            output.a(ref pending);
            output.a(new ByteSegment2(buffer, start, position - start));
        }
    }

    /// <summary>
    /// Expects position on the opening byte and copies from it through the closing ']', inclusive.
    /// A backslash hides the next byte, so "[a\]b]" is copied whole, 6 bytes; the escape state
    /// survives segment boundaries.
    /// </summary>
    internal void ParseCommentBody(bool copy, ref ByteSegment output) {
        bool escaped = false;
        int start = position;
        position++;
        while (true) {
            // Flushes the finished piece of each segment before loading the next, since one slice
            // cannot span two buffers.
            if (position == end) {
                if (start != position && copy) {
                    output.a(new ByteSegment2(buffer, start, position - start));
                }
                if (!AdvanceSegment()) {
                    return;
                }
                start = position;
            }
            byte current = buffer[position++];
            if (escaped) {
                escaped = false;
            } else if (current == '\\') {
                escaped = true;
            } else if (current == ']') {
                break;
            }
        }
        if (start != position && copy) {
            output.a(new ByteSegment2(buffer, start, position - start));
        }
    }

    /// <summary>
    /// Appends the rest of the current segment, then every later segment whole, from its
    /// segmentStart to end, leaving the reader at end of input.
    /// </summary>
    internal void CopyRemaining(ref ByteSegment output) {
        if (position != end) {
            output.a(new ByteSegment2(buffer, position, end - position));
        }
        while (AdvanceSegment()) {
            output.a(new ByteSegment2(buffer, segmentStart, end - segmentStart));
        }
    }

    /// <summary>
    /// Appends the byte just before the cursor, so position must be above segmentStart.
    /// </summary>
    internal void WriteLastChar(ref ByteSegment output) {
        output.a(new ByteSegment2(buffer, position - 1, 1));
    }

    /// <summary>
    /// Uses the same rule as the separator in ReadValue, reusing a preceding space byte when there
    /// is one; position does not move.
    /// </summary>
    internal void WriteTrailingSpace(ref ByteSegment output) {
        if (position != segmentStart && buffer[position - 1] == ' ') {
            output.a(new ByteSegment2(buffer, position - 1, 1));
        } else {
            output.a(spaceSegment);
        }
    }

    /// <summary>
    /// Works on a string and reads no reader state.
    /// </summary>
    internal static int FindCharClass(string text, int startIndex) {
        return CharClasses.a(CharClass.Word, text, startIndex);
    }

    static TokenReader() {
        spaceSegment = new ByteSegment2(" ");
    }
}
