/*
 * Reads and writes a shared string table whose entries can run on into following continuation
 * segments. ReadBody wraps the reader in a MultiSegmentSource when Tokens() has entries.
 * NextSegment then appends one token's bytes whenever a fixed field, child array or payload lacks
 * bytes. Only a string's characters may be split, and the encoding flag is checked again at each
 * boundary. WriteTo writes the entries after the four header fields and opens Continue records
 * whenever the bytes since the current mark reach the limit, splitting characters where an entry
 * crosses it.
 */
#region AssemblyReference
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
#endregion AssemblyReference

///<summary>
///The SST Class
///</summary>
internal class SharedStringTable : BiffRecordSpecification {
    ///<summary>
    ///The cstTotal field of type Int32Value
    ///</summary>
    [FieldId(2UL)]
    public Int32Value TotalCount;
    ///<summary>
    ///The cstUnique field of type Int32Value
    ///</summary>
    [FieldId(3UL)]
    public Int32Value UniqueCount;
    ///<summary>
    ///The rgb field of type List&lt;NamedNode>
    ///</summary>
    [FieldId(4UL)]
    public List<NamedNode> Entries;
    /// <summary>
    /// Class constructor.
    /// </summary>
    public SharedStringTable() {
    }
    /// <summary>
    /// Class constructor.
    /// </summary>
    /// <param name="reader">The binary reader object.</param>
    public SharedStringTable(RecordReader reader) : base(reader) {
    }

    /// <summary>
    /// Loads the record from the specified reader, following the continuation segments.
    /// </summary>
    /// <param name="reader">The binary reader object.</param>
    public override void ReadBody(RecordReader reader) {
        SetOffset(reader.i());
        // Index 0 means continuation tokens exist, so the reader is wrapped in a multi-segment
        // source seeded with its own segment and later segments can be appended; -1 means
        // everything is read from the reader as given.
        int segmentIndex = (Tokens() != null && Tokens().Length > 0) ? 0 : -1;
        RecordReader source = reader;
        MultiSegmentSource segments = null;
        if (segmentIndex == 0) {
            List<ByteSegment> sourceSegments = new List<ByteSegment>();
            sourceSegments.Add(((SingleSegmentSource)(object)reader.f()).GetSourceSegment());
            segments = new MultiSegmentSource(sourceSegments);
            source = new RecordReader((ByteSource)segments);
        }
        RecordType = new BitField(source);
        RecordSize = new BitField(source);
        TotalCount = new Int32Value(source);
        UniqueCount = new Int32Value(source);
        Entries = new List<NamedNode>();
        int? uniqueCount = UniqueCount.GetInt32();
        if (!uniqueCount.HasValue || uniqueCount.Value <= 0) {
            return;
        }
        for (int remaining = uniqueCount.Value; remaining > 0; remaining--) {
            NamedNode entry = new NamedNode();
            // The length and flag fields are never split across segments: whole segments are
            // appended until three bytes are available, and NextSegment throws ParseException once
            // the tokens run out.
            while (!source.HasBytes(3ul)) {
                segmentIndex = NextSegment(segments, segmentIndex);
            }
            entry.NameLength = new BitField(source);
            entry.ReadFlags(new BitFlag(source));
            if (entry.HasChildren.a().Value == 1) {
                // The child count must likewise sit whole in one segment.
                while (!source.HasBytes(2ul)) {
                    segmentIndex = NextSegment(segments, segmentIndex);
                }
                entry.ChildCount = new BitField(source);
            }
            if (entry.HasOptionalData.a().Value == 1) {
                while (!source.HasBytes(4ul)) {
                    segmentIndex = NextSegment(segments, segmentIndex);
                }
                entry.DataSize = new Int32Value(source);
            }
            // NameLength counts characters; with IsUnicode set each takes two bytes, so 5
            // characters become 10 bytes to read.
            ushort length = entry.NameLength.Value().Value;
            if (length > 0) {
                if (entry.IsUnicode.a().Value == 1) {
                    length *= 2;
                }
                StringBuilder text = new StringBuilder();
                ulong available = 0ul;
                byte unicodeFlag = entry.IsUnicode.a().Value;
                byte[] bytes = null;
                // When the characters cross a segment end, the bytes still available are decoded
                // in the current encoding and taken off length, then the next segment is appended
                // and the value read from it is compared with the current flag.
                while (!source.TryGetAvailable((ulong)length, out available)) {
                    if (available > 0ul) {
                        bytes = source.aa(available);
                        if (unicodeFlag == 1) {
                            text.Append(Encoding.Unicode.GetString(bytes, 0, bytes.Length));
                        } else {
                            text.Append(Latin1.GetString(bytes, 0, bytes.Length));
                        }
                        length -= (ushort)available;
                    }
                    segmentIndex = NextSegment(segments, segmentIndex);
                    byte? segmentFlag = source.ak();
                    // A segment can change the encoding of the rest of the string, so the
                    // remaining byte count is rescaled: 3 one-byte characters left (3 bytes)
                    // become 6 bytes when switching to two-byte, and 6 bytes become 3 the other
                    // way.
                    if (segmentFlag.Value != unicodeFlag) {
                        if (unicodeFlag == 0) {
                            length *= 2;
                        } else {
                            length /= 2;
                        }
                        unicodeFlag = segmentFlag.Value;
                    }
                }
                // The rest, now within one segment, is decoded in whichever encoding is in effect
                // at this point.
                bytes = source.aa((ulong)length);
                if (unicodeFlag == 1) {
                    text.Append(Encoding.Unicode.GetString(bytes, 0, bytes.Length));
                } else {
                    text.Append(Latin1.GetString(bytes, 0, bytes.Length));
                }
                entry.SetName(text.ToString());
            } else {
                entry.SetName(string.Empty);
            }
            entry.Children = new List<ChildNode>();
            if (entry.HasChildren.a().Value == 1) {
                ushort? childCount = entry.ChildCount.Value();
                if (childCount.Value > 0) {
                    int count = childCount.Value;
                    // Each child takes four bytes and all of them must be in one segment, so 3
                    // children need 12 bytes available before any is read.
                    while (!source.HasBytes((ulong)(4 * count))) {
                        segmentIndex = NextSegment(segments, segmentIndex);
                    }
                    for (; count > 0; count--) {
                        entry.Children.Add(new ChildNode(source));
                    }
                }
            }
            if (entry.HasOptionalData.a().Value == 1) {
                int? dataSize = entry.DataSize.GetInt32();
                if (dataSize.Value > 0) {
                    // The payload is read in one piece of DataSize bytes; a size of zero or less
                    // reads nothing.
                    while (!source.HasBytes((ulong)dataSize.Value)) {
                        segmentIndex = NextSegment(segments, segmentIndex);
                    }
                    entry.Payload = new PayloadBlock(source.aa((ulong)dataSize.Value));
                }
            }
            Entries.Add(entry);
        }
    }

    /// <summary>
    /// Appends the token at index as a segment whose offset, start position and length skip its
    /// first four bytes, and returns the next index; throws ParseException when Tokens() is null or
    /// index is past its end.
    /// </summary>
    private int NextSegment(MultiSegmentSource segments, int index) {
        if (Tokens() == null || Tokens().Length <= index) {
            throw new ParseException();
        }
        ByteSegment token = Tokens()[index];
        segments.AddSegment(new ByteSegment(token.GetData(), token.GetOffset() + 4L, token.GetStartPosition() + 4L, token.GetLength() - 4L));
        index++;
        return index;
    }

    /// <summary>
    /// Registers the five exposed fields, numbered as in the FieldId attributes, each with the
    /// setter and getter pair defined below.
    /// </summary>
    public override void InitializeDefaults() {
        FieldDescriptor[] items = new FieldDescriptor[5];
        items[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(RecordTypeValue), new ComputeDelegate(RecordTypeValue));
        items[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(RecordSizeValue), new ComputeDelegate(RecordSizeValue));
        items[2] = new FieldDescriptor("cstTotal", "cstTotal", 2, typeof(Int32Value), new NotifyEventHandler(TotalCountValue), new ComputeDelegate(TotalCountValue));
        items[3] = new FieldDescriptor("cstUnique", "cstUnique", 3, typeof(Int32Value), new NotifyEventHandler(UniqueCountValue), new ComputeDelegate(UniqueCountValue));
        items[4] = new FieldDescriptor("rgb", "rgb", 4, typeof(List<NamedNode>), default(Index4?), default(ErrorCode?), default(FunctionId2?), true, new NotifyEventHandler(EntriesValue), new ComputeDelegate(EntriesValue));
        SetAnnotations(items);
    }

    /// <summary>
    /// Writes the table, continuing it in Continue records where it exceeds the record size limit.
    /// </summary>
    /// <param name="writer">The record writer.</param>
    public override void WriteTo(RecordWriter writer) {
        // mark is where the current record begins, first the SST itself and later each Continue
        // record; every size check is measured from it.
        StreamRange mark = writer.CreateMark("SST");
        writer.Write(RecordType);
        writer.Write(RecordSize);
        writer.Write(TotalCount);
        writer.Write(UniqueCount);
        for (int i = 0; i < Entries.Count; i++) {
            StreamRange start = writer.CurrentMark();
            Entries[i].Render(writer);
            StreamRange current = writer.CurrentMark();
            // 8228 is 8224 plus the four type and size bytes written at the mark; with the mark at
            // 0 and the entry ending at 8300, remaining is -72 and the entry overflows by 72.
            long remaining = 8228L - (current.GetOffset() - mark.GetOffset());
            if (remaining < 0L) {
                long overflow = Math.Abs(remaining);
                // Where the entry's characters start: after its header, and in a Continue record
                // after the repeated encoding flag.
                long characters = start.GetOffset() + Entries[i].ComputeSize();
                // Each pass cuts the entry at the limit of the record begun at mark and carries on
                // into a new Continue record, repeating until what is left fits.
                do {
                    // A string of two-byte characters is split between two characters, one byte
                    // before the limit where the limit would cut a character.
                    long split = mark.GetOffset() + 8224L + 2L + 2L;
                    if (Entries[i].IsUnicode.a() == 1 && (split - characters) % 2L != 0L) {
                        split--;
                    }
                    // The 5 equals the two ushorts and the flag byte written at split below, and
                    // the later seek to current + 5 expects the entry's tail to end five bytes
                    // further on.
                    writer.WriteRange(split, current.GetOffset(), 5);
                    writer.GetStream().Seek(split, SeekOrigin.Begin);
                    writer.WriteSizedRecordAlias(this, mark);
                    mark = writer.CreateMark("Continue");
                    writer.Write((ushort)60);
                    writer.Write((ushort)0);
                    // The entry's encoding flag is repeated because the reader checks it at each
                    // segment boundary before decoding the rest.
                    writer.Write(Entries[i].IsUnicode);
                    writer.GetStream().Seek(current.GetOffset() + 5L, SeekOrigin.Begin);
                    current = writer.CurrentMark();
                    characters = mark.GetOffset() + 5L;
                    // overflow is recomputed against the new record, so a string long enough to
                    // pass 8228 bytes again is cut once more.
                    overflow = current.GetOffset() - mark.GetOffset() - 8228L;
                } while (overflow > 0L);
                continue;
            }
            // An entry that ends exactly at the limit starts a Continue record only when more
            // entries follow, so the last record is never an empty Continue.
            if (remaining == 0L) {
                if (i < Entries.Count - 1) {
                    writer.WriteSizedRecordAlias(this, mark);
                    mark = writer.CreateMark("Continue");
                    writer.Write((ushort)60);
                    writer.Write((ushort)0);
                }
                continue;
            }
            // If the next entry's header would not fit in what is left, the Continue record starts
            // before that entry, keeping headers whole as the reader requires.
            if (i + 1 < Entries.Count && remaining < Entries[i + 1].ComputeSize()) {
                writer.WriteSizedRecordAlias(this, mark);
                mark = writer.CreateMark("Continue");
                writer.Write((ushort)60);
                writer.Write((ushort)0);
            }
        }
        // The record still open at mark, either the SST or the last Continue, is finished here.
        writer.WriteSizedRecordAlias(this, mark);
    }

    /// <summary>
    /// Writes nothing; the output for this record comes from WriteTo.
    /// </summary>
    public override void Render(RecordStreamWriter writer) {
    }

    /// <summary>
    /// These getter and setter pairs are wired up in InitializeDefaults; each setter casts, so a
    /// boxed value of another type throws InvalidCastException.
    /// </summary>
    private void RecordTypeValue(object value) {
        RecordType = ((BitField)value);
    }

    private object RecordTypeValue() {
        return RecordType;
    }

    private void RecordSizeValue(object value) {
        RecordSize = ((BitField)value);
    }

    private object RecordSizeValue() {
        return RecordSize;
    }

    private void TotalCountValue(object value) {
        TotalCount = ((Int32Value)value);
    }

    private object TotalCountValue() {
        return TotalCount;
    }

    private void UniqueCountValue(object value) {
        UniqueCount = ((Int32Value)value);
    }

    private object UniqueCountValue() {
        return UniqueCount;
    }

    private void EntriesValue(object value) {
        Entries = ((List<NamedNode>)value);
    }

    private object EntriesValue() {
        return Entries;
    }

    /// <summary>
    /// Decodes one-byte characters, one char per byte.
    /// </summary>
    private static readonly Encoding Latin1 = Encoding.GetEncoding("latin1");
}
