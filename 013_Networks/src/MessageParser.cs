/*
 * Splits an internet message, fed in byte windows, into header lines, body data and structure
 * events such as part boundaries, nested messages and uuencoded blocks. The caller calls Parse
 * with the unconsumed window, acts on the returned code and length, and reports the bytes it took
 * through Consume. scanOffset and lineOffset carry partial-line progress between calls, relative
 * to the next window start. After an empty header line the parser scans body lines, comparing
 * dash-prefixed ones with the boundary of the current frame and of each stacked enclosing frame,
 * and pushes or pops ParseFrame entries on a match. Anomalies are collected in ParseFlags, and
 * parsing goes on.
 */
using System;

internal class MessageParser
{
    /// <summary>
    /// Anomaly flags collected across calls; only Reset or the Flags setter clear them.
    /// </summary>
    private ParseFlags scanStatus;
    private ParseFrame currentTransmission;
    /// <summary>
    /// Distance from the window start to where the next newline search resumes, so bytes already
    /// scanned are not rescanned after NeedMore.
    /// </summary>
    private int scanOffset;
    /// <summary>
    /// True when a header block has just started; a line seen in this state is never taken as a
    /// folded continuation.
    /// </summary>
    private bool atFieldStart;
    private bool fieldComplete;
    /// <summary>
    /// Offset from the window start to the byte after a header's colon, set only for a well-formed
    /// field line.
    /// </summary>
    private int errorOffset;
    /// <summary>
    /// Field-name length of the last header line, or 0.
    /// </summary>
    private int skipCount;
    /// <summary>
    /// Uuencode state: None outside a block, Uuencode inside one.
    /// </summary>
    private BodyKind bodyKind;
    /// <summary>
    /// Length of the last returned item; Consume subtracts what the caller took.
    /// </summary>
    private int resultLength;
    /// <summary>
    /// Start of the current line relative to the window start; negative when the line began in
    /// bytes already consumed, which Parse treats as a continuation.
    /// </summary>
    private int lineOffset;
    /// <summary>
    /// Set only by Unwind when no frame is stacked; it gates boundary recognition and the nesting
    /// checks in EndHeaders.
    /// </summary>
    private bool isFinal;
    private bool matchIsClosing;
    /// <summary>
    /// linkedParserSize for a match on the current frame, a lower index for an enclosing frame,
    /// -100 for a uuencode marker, -1 when nothing is pending.
    /// </summary>
    private int matchIndex;
    private bool isSingleLine;
    private bool isLastLine;
    /// <summary>
    /// Stack of enclosing frames; only the first linkedParserSize entries are live, and the
    /// innermost is at the top.
    /// </summary>
    private ParseFrame[] linkedParsers;
    private int linkedParserSize;
    private int totalBytes;
    private ParseState state;

    /// <summary>
    /// The default turns on uuencode scanning and leaves the nested-message push in the Done state
    /// off.
    /// </summary>
    internal MessageParser()
    {
        this.isLastLine = true;
        Reset();
    }

    /// <summary>
    /// splitBinary enables the push of a nested frame for a message body in the Done state;
    /// recursiveMime enables uuencode detection in bodies.
    /// </summary>
    internal MessageParser(bool splitBinary, bool recursiveMime)
    {
        this.isSingleLine = splitBinary;
        this.isLastLine = recursiveMime;
        Reset();
    }

    /// <summary>
    /// Called when the headers end: it checks that the frame's transfer encoding may appear inside
    /// its parent, and flags it when not.
    /// </summary>
    private void EndHeaders()
    {
        // Without isFinal, boundaries are not tracked, so the frame is reset to a plain kind with
        // no boundary.
        if (!isFinal)
        {
            currentTransmission.Load(LineKind.None, default(ByteSegment2));
            currentTransmission.BodyKind = BodyKind.SevenBit;
            return;
        }

        LineKind kind = currentTransmission.Kind;
        if ((kind == LineKind.Multipart || kind == LineKind.Message || kind == LineKind.Composite) && (int)currentTransmission.BodyKind > 4)
        {
            scanStatus |= ParseFlags.InvalidEncodingNesting;
        }

        // A child whose numeric BodyKind is 4 or less must not exceed its parent's value.
        if (linkedParserSize != 0 && (int)currentTransmission.BodyKind <= 4 && (int)currentTransmission.BodyKind > (int)linkedParsers[linkedParserSize - 1].BodyKind)
        {
            scanStatus |= ParseFlags.InvalidEncodingNesting;
        }
    }

    /// <summary>
    /// The current frame is tried first, then stacked frames from innermost outward, so the
    /// innermost matching boundary wins.
    /// </summary>
    private bool FindBoundary(byte[] buffer, int start, int end, out int index, out bool isClosing)
    {
        // Trailing whitespace is dropped, so a boundary line with padding still matches.
        while (end > start && CharClasses.IsWhitespace(buffer[end - 1]))
        {
            end--;
        }

        // One hash serves every frame; Matches compares it with the head and tail hashes before
        // comparing bytes.
        uint hash = ByteUtil.Hash(buffer, start, end - start);
        bool closing;
        if (currentTransmission.Matches(buffer, start, end - start, hash, out closing))
        {
            index = linkedParserSize;
            isClosing = closing;
            return true;
        }

        for (int i = linkedParserSize - 1; i >= 0; i--)
        {
            if (linkedParsers[i].Matches(buffer, start, end - start, hash, out closing))
            {
                index = i;
                isClosing = closing;
                return true;
            }
        }

        index = -1;
        isClosing = false;
        return false;
    }

    /// <summary>
    /// Outside a block it looks only for a begin line, inside a Uuencode block only for an end
    /// line; a match sets index to -100 for HandleMarker.
    /// </summary>
    private bool FindUuencodeMarker(byte[] buffer, int start, int end, int limit, out int index, out bool isEnd)
    {
        if (bodyKind == BodyKind.None)
        {
            // The first byte is case-folded with OR 32 as a cheap filter, and end != limit makes
            // an unterminated last line wait before it counts as a begin line.
            if ((buffer[start] | 32) == 98 && end - start >= 11 && end != limit && IsBeginLine(buffer, start, end))
            {
                index = -100;
                isEnd = false;
                return true;
            }
        }
        else if (bodyKind == BodyKind.Uuencode && (buffer[start] | 32) == 101 && end - start >= 3 && IsEndLine(buffer, start, end))
        {
            index = -100;
            isEnd = true;
            return true;
        }

        index = -1;
        isEnd = false;
        return false;
    }

    /// <summary>
    /// Requires the begin marker, up to three octal digits from position 6, then a space: in "begin
    /// 644 a.txt" positions 6 to 8 are digits and position 9 is a space, so true; fewer digits also
    /// pass because the loop stops at the first non-octal byte.
    /// </summary>
    private static bool IsBeginLine(byte[] buffer, int start, int end)
    {
        ByteSegment2 line = new ByteSegment2(buffer, start, end - start);
        // The minimum length of 13 keeps ByteAt at position 9 inside the line.
        if (line.Length < 13 || !line.StartsWith(BeginMarker, 0, 6))
        {
            return false;
        }

        int position = 6;
        while (position < 9 && line.ByteAt(position) >= '0' && line.ByteAt(position) <= '7')
        {
            position++;
        }

        return line.ByteAt(position) == ' ';
    }

    /// <summary>
    /// Only the three-byte prefix is checked, so any line beginning with the end marker matches.
    /// </summary>
    private static bool IsEndLine(byte[] buffer, int start, int end)
    {
        ByteSegment2 line = new ByteSegment2(buffer, start, end - start);
        if (line.Length >= 3)
        {
            return line.StartsWith(EndMarker, 0, 3);
        }
        return false;
    }

    /// <summary>
    /// Returns one item per call: a header line, continuation, headers end, a body run or a
    /// structure event. In the Done and Suspended states it goes to ParseBody.
    /// </summary>
    public ParseResult2 Parse(byte[] buffer, int start, int end, bool final)
    {
        int scanFrom = start + scanOffset;
        // lineOffset may be negative, which puts lineStart before the window when a long line was
        // cut in an earlier call.
        int lineStart = start + lineOffset;
        switch (state)
        {
            case ParseState.Idle:
                break;
            case ParseState.Done:
                // With splitBinary set, a message-typed frame that has not been suspended gets a
                // nested frame before its body, and MessageBegin is returned with length 0.
                if (isFinal && isSingleLine && currentTransmission.Kind == LineKind.Message && !currentTransmission.IsEmpty)
                {
                    Push(false);
                    resultLength = 0;
                    return new ParseResult2(ParseCode.MessageBegin, 0);
                }
                state = ParseState.Suspended;
                return ParseBody(buffer, start, end, final, lineStart, scanFrom);
            case ParseState.Suspended:
                return ParseBody(buffer, start, end, final, lineStart, scanFrom);
            default:
                return new ParseResult2(ParseCode.Closed, 0);
        }

        bool bareLineFeed = false;
        int lineEnd = ByteUtil.IndexOf(buffer, (byte)10, scanFrom, end - scanFrom);
        if (lineEnd == -1)
        {
            lineEnd = end;
        }

        if (lineEnd == end)
        {
            // An unterminated line waits for more input while it fits the limit: 998 bytes, or 999
            // when the last byte is a CR whose LF may follow.
            if (!final && (end - start <= 998 || (end - start <= 999 && buffer[end - 1] == 13)))
            {
                scanOffset = end - start;
                return new ParseResult2(ParseCode.NeedMore, 0);
            }
        }
        else if (lineEnd == start || buffer[lineEnd - 1] != 13)
        {
            scanStatus |= ParseFlags.BareLineFeed;
            bareLineFeed = true;
        }
        else
        {
            lineEnd--;
        }

        skipCount = 0;
        errorOffset = 0;
        int terminatorLength;
        // Lines over 998 bytes are cut: with the line at 0 and its CR at 1199, 998 bytes are
        // returned, scanOffset becomes 201 and lineOffset -998, so the next call resumes at the CR
        // and sees the rest as a continuation.
        if (lineEnd - start > 998)
        {
            scanStatus |= ParseFlags.LineTooLong;
            scanOffset = lineEnd - (start + 998);
            lineOffset = lineStart - (start + 998);
            lineEnd = start + 998;
            terminatorLength = 0;
        }
        else
        {
            scanOffset = 0;
            lineOffset = lineEnd == end ? lineStart - lineEnd : 0;
            if (lineEnd == end)
            {
                terminatorLength = 0;
            }
            else
            {
                terminatorLength = bareLineFeed ? 1 : 2;
            }
        }

        // An empty line ends the headers; its terminator is the whole result.
        if (lineEnd == start)
        {
            EndHeaders();
            state = ParseState.Done;
            resultLength = terminatorLength;
            return new ParseResult2(ParseCode.HeadersEnd, resultLength);
        }

        int next = lineEnd + terminatorLength;
        // The field is complete only when the next line is already in the window and starts with
        // neither SP nor HT; if the next byte is not yet available the result is false.
        fieldComplete = terminatorLength != 0 && next < end && buffer[next] != 32 && buffer[next] != 9;

        if (!atFieldStart && (lineStart < start || buffer[lineStart] == 32 || buffer[lineStart] == 9))
        {
            resultLength = lineEnd + terminatorLength - start;
            return new ParseResult2(ParseCode.HeaderContinuation, resultLength);
        }

        atFieldStart = false;
        // The field name must be followed, after optional whitespace, by a colon.
        skipCount = CharClasses.CountWhile(CharClass.FieldName, buffer, start, lineEnd - start);
        if (skipCount == 0)
        {
            scanStatus |= ParseFlags.InvalidHeader;
            resultLength = lineEnd + terminatorLength - start;
            return new ParseResult2(ParseCode.Header, resultLength);
        }

        int colon = start + skipCount;
        if (colon == lineEnd || buffer[colon] != 58)
        {
            colon += CharClasses.SkipWhitespace(buffer, colon, lineEnd - colon);
        }

        if (colon != lineEnd && buffer[colon] == 58)
        {
            errorOffset = colon + 1 - start;
            resultLength = lineEnd + terminatorLength - start;
            return new ParseResult2(ParseCode.Header, resultLength);
        }

        skipCount = 0;
        // A line without a colon that matches a known boundary ends the headers early; length 0
        // and the kept matchIndex make the next ParseBody call hand the line to HandleMarker.
        if (isFinal
            && (linkedParserSize > 0 || currentTransmission.Kind == LineKind.Multipart)
            && lineEnd - lineStart > 2
            && buffer[lineStart] == 45
            && buffer[lineStart + 1] == 45
            && FindBoundary(buffer, lineStart, lineEnd, out matchIndex, out matchIsClosing))
        {
            scanStatus |= ParseFlags.BoundaryInHeaders;
            if (matchIndex != linkedParserSize)
            {
                scanStatus |= ParseFlags.BoundaryMismatch;
            }
            EndHeaders();
            lineOffset = 0;
            // scanOffset points at the line end, so the next newline search finds this line's own
            // terminator.
            scanOffset = lineEnd - start;
            state = ParseState.Done;
            return new ParseResult2(ParseCode.HeadersEnd, 0);
        }

        scanStatus |= ParseFlags.InvalidHeader;
        resultLength = lineEnd + terminatorLength - start;
        return new ParseResult2(ParseCode.Header, resultLength);
    }

    /// <summary>
    /// Finds the longest run of body data before the next marker line. The terminator before a
    /// boundary belongs to the boundary, so it is held back from the data.
    /// </summary>
    private ParseResult2 ParseBody(byte[] buffer, int start, int end, bool final, int lineStart, int scanFrom)
    {
        // Bytes between the window start and lineStart are the previous line's terminator, still
        // unconsumed.
        int pendingLength = lineStart > start ? lineStart - start : 0;
        int lineEnd;
        int dataEnd;
        while (true)
        {
            lineEnd = ByteUtil.IndexOf(buffer, (byte)10, scanFrom, end - scanFrom);
            if (lineEnd == -1)
            {
                lineEnd = end;
            }

            int terminatorLength;
            if (lineEnd == end)
            {
                terminatorLength = 0;
                // A trailing CR is held back until more input shows whether a LF follows.
                if (end - start != 0 && buffer[end - 1] == 13 && !final)
                {
                    lineEnd--;
                    end--;
                }
            }
            else if (lineEnd != start && buffer[lineEnd - 1] == 13)
            {
                lineEnd--;
                terminatorLength = 2;
            }
            else
            {
                if (currentTransmission.frameBodyKind != BodyKind.Binary)
                {
                    scanStatus |= ParseFlags.BodyBareLineFeed;
                }
                terminatorLength = 1;
            }

            if (lineEnd - lineStart > 998 && currentTransmission.frameBodyKind != BodyKind.Binary)
            {
                scanStatus |= ParseFlags.LineTooLong;
            }

            // A match found earlier, either while data before it was emitted or in the header
            // phase, is handled before anything else.
            if (matchIndex != -1)
            {
                return HandleMarker(start, lineStart, lineEnd, terminatorLength);
            }

            bool candidate;
            bool isBoundary;
            // An empty line is a candidate only at the window end, where its bytes are not yet
            // known; otherwise the line must start with a dash.
            if (isFinal
                && lineStart >= start
                && (lineEnd == lineStart ? lineEnd == end : buffer[lineStart] == 45)
                && lineEnd - lineStart <= 998)
            {
                candidate = true;
                isBoundary = true;
            }
            else if (isLastLine
                && !currentTransmission.IsOpen
                && lineStart >= start
                && (lineEnd == lineStart
                    ? lineEnd == end
                    : (bodyKind == BodyKind.None
                        ? (buffer[lineStart] | 32) == 98
                        : bodyKind != BodyKind.Uuencode || (buffer[lineStart] | 32) == 101))
                && lineEnd - lineStart <= 998)
            {
                candidate = true;
                isBoundary = false;
            }
            else
            {
                candidate = false;
                isBoundary = false;
            }

            if (!candidate)
            {
                if (lineEnd != end)
                {
                    scanFrom = lineEnd + terminatorLength;
                    lineStart = scanFrom;
                    pendingLength = terminatorLength;
                    continue;
                }
                dataEnd = end;
                break;
            }

            // A candidate line cut by the window end is not decided yet: data stops at its start,
            // and before a boundary candidate also before its held-back terminator.
            if (lineEnd == end && !final)
            {
                dataEnd = (lineStart < start + pendingLength || !isBoundary) ? lineStart : lineStart - pendingLength;
                break;
            }

            bool found = false;
            if (isBoundary
                && lineEnd - lineStart > 2
                && (linkedParserSize != 0 || currentTransmission.kindOfFrame == LineKind.Multipart)
                && buffer[lineStart + 1] == 45
                && FindBoundary(buffer, lineStart, lineEnd, out matchIndex, out matchIsClosing))
            {
                found = true;
            }
            else if (isLastLine
                && !currentTransmission.IsOpen
                && FindUuencodeMarker(buffer, lineStart, lineEnd, end, out matchIndex, out matchIsClosing))
            {
                isBoundary = false;
                found = true;
            }

            if (!found)
            {
                if (lineEnd != end)
                {
                    scanFrom = lineEnd + terminatorLength;
                    lineStart = scanFrom;
                    pendingLength = terminatorLength;
                    continue;
                }
                dataEnd = end;
                break;
            }

            // A boundary of the current frame that closes it or arrives after it was popped is
            // flagged and passed as data, and the frame is marked popped so it is not matched
            // again as an opening.
            if (matchIndex == linkedParserSize && (currentTransmission.isPopped || matchIsClosing))
            {
                scanStatus |= ParseFlags.BoundaryMismatch;
                matchIndex = -1;
                currentTransmission.isPopped = true;
                if (lineEnd == end)
                {
                    dataEnd = end;
                    break;
                }
                scanFrom = lineEnd + terminatorLength;
                lineStart = scanFrom;
                pendingLength = terminatorLength;
                continue;
            }

            // Example: "abc\r\n--B\r\n" gives BodyData of 3; the next call, starting at 3, returns
            // a marker of length 7 that takes the CRLF too.
            int excluded = isBoundary ? pendingLength : 0;
            if (lineStart - start <= excluded)
            {
                return HandleMarker(start, lineStart, lineEnd, terminatorLength);
            }
            dataEnd = lineStart - excluded;
            break;
        }

        // Offsets are stored relative to dataEnd, which becomes the next window start once the
        // caller consumes the result.
        lineOffset = lineStart - dataEnd;
        scanOffset = lineEnd - dataEnd;
        if (dataEnd == start)
        {
            if (final)
            {
                return EndOfInput();
            }
            return new ParseResult2(ParseCode.NeedMore, 0);
        }

        resultLength = dataEnd - start;
        return new ParseResult2(ParseCode.BodyData, resultLength);
    }

    /// <summary>
    /// Turns a pending match into an event, updating the frame stack and the state.
    /// </summary>
    private ParseResult2 HandleMarker(int start, int lineStart, int lineEnd, int terminatorLength)
    {
        // Negative indexes are uuencode markers; the result covers the marker line and its
        // terminator.
        if (matchIndex < 0)
        {
            lineOffset = 0;
            scanOffset = 0;
            if (matchIsClosing)
            {
                bodyKind = BodyKind.None;
                matchIndex = -1;
                resultLength = lineEnd + terminatorLength - start;
                return new ParseResult2(ParseCode.UuencodeEnd, resultLength);
            }

            bodyKind = matchIndex == -100 ? BodyKind.Uuencode : BodyKind.Other;
            matchIndex = -1;
            resultLength = lineEnd + terminatorLength - start;
            return new ParseResult2(ParseCode.UuencodeBegin, resultLength);
        }

        // The current frame's own boundary opens its first part: the frame moves onto the stack
        // and headers are parsed for a fresh one.
        if (matchIndex == linkedParserSize)
        {
            lineOffset = 0;
            scanOffset = 0;
            matchIndex = -1;
            Push(true);
            resultLength = lineEnd + terminatorLength - start;
            return new ParseResult2(ParseCode.MultipartBegin, resultLength);
        }

        // A boundary of the parent multipart; an unclosed multipart inside the part is flagged.
        if (matchIndex == linkedParserSize - 1)
        {
            if (currentTransmission.Kind == LineKind.Multipart && !currentTransmission.isPopped)
            {
                scanStatus |= ParseFlags.BoundaryMismatch;
            }

            lineOffset = 0;
            scanOffset = 0;
            matchIndex = -1;
            // A non-closing boundary starts a sibling part: the frame is cleared and header
            // parsing restarts.
            if (!matchIsClosing)
            {
                currentTransmission.Reset(false);
                state = ParseState.Idle;
                atFieldStart = true;
                resultLength = lineEnd + terminatorLength - start;
                return new ParseResult2(ParseCode.PartBegin, resultLength);
            }

            // A closing boundary pops the parent into the current frame, which is marked popped;
            // ParseFrame is a struct, so clearing the freed slot leaves the copy intact.
            linkedParserSize--;
            currentTransmission = linkedParsers[linkedParserSize];
            currentTransmission.isPopped = true;
            linkedParsers[linkedParserSize].Reset(false);
            resultLength = lineEnd + terminatorLength - start;
            return new ParseResult2(ParseCode.MultipartEnd, resultLength);
        }

        // An outer boundary unwinds one level per call: the offsets keep the marker line, and
        // matchIndex stays set, so later calls pop again until the index equals the parent.
        lineOffset = lineStart - start;
        scanOffset = lineEnd - start;
        if (bodyKind != BodyKind.None)
        {
            scanStatus |= ParseFlags.BoundaryMismatch;
            bodyKind = BodyKind.None;
            return new ParseResult2(ParseCode.UuencodeEnd, 0);
        }

        linkedParserSize--;
        currentTransmission = linkedParsers[linkedParserSize];
        currentTransmission.isPopped = true;
        linkedParsers[linkedParserSize].Reset(false);
        if (currentTransmission.Kind != LineKind.Message)
        {
            scanStatus |= ParseFlags.BoundaryMismatch;
            return new ParseResult2(ParseCode.MultipartEnd, 0);
        }
        return new ParseResult2(ParseCode.MessageEnd, 0);
    }

    /// <summary>
    /// Called when the last window holds no more data: it closes a uuencode block, then pops one
    /// frame per call, and finally returns Closed.
    /// </summary>
    private ParseResult2 EndOfInput()
    {
        if (bodyKind != BodyKind.None)
        {
            scanStatus |= ParseFlags.BoundaryMismatch;
            bodyKind = BodyKind.None;
            return new ParseResult2(ParseCode.UuencodeEnd, 0);
        }

        if (linkedParserSize == 0)
        {
            state = ParseState.Closed;
            currentTransmission.Reset(true);
            return new ParseResult2(ParseCode.Closed, 0);
        }

        linkedParserSize--;
        currentTransmission = linkedParsers[linkedParserSize];
        currentTransmission.isPopped = true;
        linkedParsers[linkedParserSize].Reset(false);
        if (currentTransmission.Kind != LineKind.Message)
        {
            scanStatus |= ParseFlags.BoundaryMismatch;
            return new ParseResult2(ParseCode.MultipartEnd, 0);
        }
        return new ParseResult2(ParseCode.MessageEnd, 0);
    }

    /// <summary>
    /// Grows the stack (4, then doubling), pushes the current frame and starts a fresh one for
    /// nested headers.
    /// </summary>
    private void Push(bool keepOpen)
    {
        if (linkedParsers == null || linkedParserSize == linkedParsers.Length)
        {
            ParseFrame[] grown = new ParseFrame[linkedParsers == null ? 4 : linkedParsers.Length * 2];
            if (linkedParsers != null)
            {
                Array.Copy(linkedParsers, 0, grown, 0, linkedParserSize);
            }
            for (int i = 0; i < linkedParserSize; i++)
            {
                linkedParsers[i] = default(ParseFrame);
            }
            linkedParsers = grown;
        }

        // A non-message frame records one more than the frame beneath it, or 1 at the bottom;
        // TopOffset returns this value.
        if (currentTransmission.Kind != LineKind.Message)
        {
            currentTransmission.Length = linkedParserSize != 0 ? linkedParsers[linkedParserSize - 1].Length + 1 : 1;
        }

        linkedParsers[linkedParserSize++] = currentTransmission;
        // A multipart push keeps IsOpen on the new frame; a message push clears it.
        currentTransmission.Reset(!keepOpen);
        state = ParseState.Idle;
        atFieldStart = true;
    }

    /// <summary>
    /// The caller reports bytes taken from the last result; totalBytes is their running sum.
    /// </summary>
    internal void Consume(int count)
    {
        resultLength -= count;
        totalBytes += count;
    }

    /// <summary>
    /// Leaves the constructor options unchanged.
    /// </summary>
    internal void Reset()
    {
        state = ParseState.Idle;
        scanOffset = 0;
        lineOffset = 0;
        isFinal = false;
        currentTransmission.Reset(true);
        linkedParserSize = 0;
        totalBytes = 0;
        resultLength = 0;
        atFieldStart = true;
        matchIndex = -1;
        matchIsClosing = false;
        skipCount = 0;
        errorOffset = 0;
        fieldComplete = false;
        bodyKind = BodyKind.None;
        scanStatus = ParseFlags.None;
    }

    /// <summary>
    /// Loads the current frame's kind and boundary; for a kind other than multipart a pending match
    /// is dropped.
    /// </summary>
    internal void SetFrame(LineKind kind, ByteSegment2 boundary)
    {
        currentTransmission.Load(kind, boundary);
        if (kind != LineKind.Multipart)
        {
            matchIndex = -1;
        }
    }

    /// <summary>
    /// Inside a multipart this does nothing; otherwise the current frame is marked open, which
    /// turns off uuencode detection for it, and at top level boundary tracking is turned on.
    /// </summary>
    internal void Unwind()
    {
        if (linkedParserSize != 0 && linkedParsers[linkedParserSize - 1].Kind != LineKind.Message)
        {
            return;
        }

        if (linkedParserSize == 0)
        {
            isFinal = true;
        }

        currentTransmission.IsOpen = true;
    }

    /// <summary>
    /// Moves straight to body scanning and marks the frame empty, so the Done-state message push
    /// does not apply.
    /// </summary>
    internal void Suspend()
    {
        state = ParseState.Suspended;
        currentTransmission.IsEmpty = true;
    }

    internal void SetBodyKind(BodyKind kind)
    {
        currentTransmission.BodyKind = kind;
    }

    /// <summary>
    /// The setter lets a caller clear or replace the collected flags.
    /// </summary>
    internal ParseFlags Flags
    {
        get { return scanStatus; }
        set { scanStatus = value; }
    }

    internal LineKind CurrentKind
    {
        get { return currentTransmission.Kind; }
    }

    internal int FrameDepth
    {
        get { return linkedParserSize; }
    }

    internal int ErrorOffset
    {
        get { return errorOffset; }
    }

    internal int SkipCount
    {
        get { return skipCount; }
    }

    internal BodyKind BodyKind
    {
        get { return bodyKind; }
    }

    internal bool IsClosed
    {
        get { return state == ParseState.Closed; }
    }

    /// <summary>
    /// Value from the last header line: true when the next line is known not to be a continuation.
    /// </summary>
    internal bool IsEnd
    {
        get { return fieldComplete; }
    }

    internal bool IsFinal
    {
        get { return isFinal; }
    }

    internal int TopOffset
    {
        get
        {
            if (linkedParserSize != 0)
            {
                return linkedParsers[linkedParserSize - 1].Length;
            }
            return 0;
        }
    }

    internal int TotalBytes
    {
        get { return totalBytes; }
    }

    internal BodyKind FrameBodyKind
    {
        get { return currentTransmission.BodyKind; }
    }

    private static readonly byte[] BeginMarker = ByteUtil.ToBytes("begin ");
    private static readonly byte[] EndMarker = ByteUtil.ToBytes("end");

    /// <summary>
    /// One frame: its kind, encoding and, for multipart, the delimiter bytes with the hashes of
    /// their open and close forms.
    /// </summary>
    private struct ParseFrame
    {
        public bool isOpen;
        public bool isEmpty;
        public LineKind kindOfFrame;
        public bool isPopped;
        public BodyKind frameBodyKind;
        public ByteSegment2 segment;
        public int byteCount;
        public uint headHash;
        public uint tailHash;

        public LineKind Kind
        {
            get { return kindOfFrame; }
        }

        public BodyKind BodyKind
        {
            get { return frameBodyKind; }
            set { frameBodyKind = value; }
        }

        public int Length
        {
            get { return byteCount; }
            set { byteCount = value; }
        }

        public bool IsOpen
        {
            get { return isOpen; }
            set { isOpen = value; }
        }

        public bool IsEmpty
        {
            get { return isEmpty; }
            set { isEmpty = value; }
        }

        /// <summary>
        /// With clearOpen false, IsOpen survives so an open frame stays open across parts.
        /// </summary>
        public void Reset(bool clearOpen)
        {
            isEmpty = false;
            kindOfFrame = LineKind.None;
            isPopped = false;
            frameBodyKind = BodyKind.SevenBit;
            if (clearOpen)
            {
                isOpen = false;
            }
            segment = default(ByteSegment2);
            headHash = 0u;
            tailHash = 0u;
            byteCount = 0;
        }

        /// <summary>
        /// For multipart the delimiter is stored as dashes, boundary, dashes; headHash covers the
        /// part without the closing dashes and tailHash covers all of it.
        /// </summary>
        public void Load(LineKind kind, ByteSegment2 boundary)
        {
            if (kind == LineKind.Multipart)
            {
                int offset;
                int count;
                byte[] source = boundary.GetBytes(out offset, out count);
                byte[] bytes = new byte[ByteSegment2.Dashes.Length + count + ByteSegment2.Dashes.Length];
                int length = ByteSegment2.Dashes.Length;
                Buffer.BlockCopy(ByteSegment2.Dashes, 0, bytes, 0, length);
                Buffer.BlockCopy(source, offset, bytes, length, count);
                length += count;
                headHash = ByteUtil.Hash(bytes, 0, length);
                Buffer.BlockCopy(ByteSegment2.Dashes, 0, bytes, length, ByteSegment2.Dashes.Length);
                length += ByteSegment2.Dashes.Length;
                tailHash = ByteUtil.Hash(bytes, 0, length);
                segment = new ByteSegment2(bytes, 0, length);
            }
            else
            {
                segment = default(ByteSegment2);
                headHash = 0u;
                tailHash = 0u;
            }
            kindOfFrame = kind;
        }

        /// <summary>
        /// Hashes filter cheaply; the bytes are compared only when a hash and the length match. A
        /// match on the head length is an opening delimiter, on the full length a closing one.
        /// </summary>
        public bool Matches(byte[] buffer, int offset, int count, long hash, out bool isClosing)
        {
            if (hash == headHash && segment.Length - 2 == count)
            {
                isClosing = false;
                return segment.StartsWith(buffer, offset, count);
            }

            if (hash == tailHash && segment.Length == count)
            {
                isClosing = segment.StartsWith(buffer, offset, count);
                return isClosing;
            }

            isClosing = false;
            return false;
        }
    }

    /// <summary>
    /// Idle parses headers, Done follows the empty header line, Suspended scans the body and Closed
    /// follows the end of input.
    /// </summary>
    private enum ParseState
    {
        Idle = 0,
        Done = 1,
        Suspended = 2,
        Closed = 3
    }
}
