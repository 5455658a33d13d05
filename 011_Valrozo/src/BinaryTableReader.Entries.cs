/*
 * Manages a growable byte buffer of records, each stored as a 2-byte kind, a 2-byte body length
 * and then the body, with Size counting the used bytes. Lookups go through Search, which walks the
 * records in order and compares each one's row value with the requested position, skipping
 * StringResult and SharedFormula records. A hit is cached in MarkStart and MarkEnd, so later
 * lookups at or beyond it start from there. minOffset and maxOffset bound the positions held, and
 * a negative minOffset means none yet. Writers grow the buffer with PadTo, shift the trailing
 * bytes with SetRange, then update Size.
 */
using System;
using System.Collections;

internal partial class BinaryTableReader : IDisposable, IArchiveWriter, CellHandle {
    /// <summary>
    /// Builds the record object stored for position. A locked reader is unlocked first, and
    /// positions outside minOffset..maxOffset, or any position when there is no range yet, return
    /// null. When Locate finds the record, its kind picks the object from factory and the body
    /// after the 4-byte header is deserialized into it. The result is null if nothing was found or
    /// the object is not a CellAddress.
    /// </summary>
    public CellAddress CreateEntry(int position, int capacity, RecordFactory factory) {
        if (IsLocked()) {
            Unlock(false, capacity);
        }
        if (minOffset < 0 || position < minOffset || position > maxOffset) {
            return null;
        }
        bool found;
        int offset = Locate(position, out found);
        RecordBase2 record = null;
        if (found) {
            int kind = buffer.ReadInt16(offset);
            int length = buffer.ReadInt16(offset + 2);
            record = factory.GetOrCreate(kind);
            record.SetDataLength(length);
            record.Deserialize(buffer, offset + 4, length, GetContext());
        }
        return record as CellAddress;
    }
    /// <summary>
    /// Reads the record starting at a byte offset, which must lie within the used bytes.
    /// </summary>
    public RecordBase2 GetNode(int offset) {
        if (offset < 0 || offset >= Size) {
            throw new ArgumentOutOfRangeException(Module.Decode("9*||wvo7v||댂衊融댣䐮䀰熲䌴嘶Ѹ㌺", 15));
        }
        return RecordFactory2.ReadRecord(buffer, offset, GetContext());
    }
    /// <summary>
    /// Counts records by hopping from header to header, each hop being the body length plus 4.
    /// </summary>
    private int CountEntries() {
        int offset = 0;
        int count = 0;
        while (offset < Size) {
            int length = buffer.ReadInt16(offset + 2);
            offset += length + 4;
            count++;
        }
        return count;
    }
    /// <summary>
    /// Reads the 4-byte value after the record header in Long context, and a 2-byte value
    /// otherwise.
    /// </summary>
    public int ReadOffset(int offset) {
        if (GetContext() == SerializationContext.Long) {
            return buffer.ReadInt32(offset + 4);
        }
        return buffer.ReadUInt16(offset + 4);
    }
    /// <summary>
    /// Prepares the buffer, then reports its used size minus 4, never below 0.
    /// </summary>
    public int ComputeLength(SerializationContext context) {
        Prepare();
        return Math.Max(0, Size - 4);
    }
    int IArchiveWriter.SetContext(SerializationContext context) {
        return ComputeLength(context);
    }
    /// <summary>
    /// Returns the text of the record at position. Kind 253 holds an index into strings, resolved
    /// through SortedIntMap.ToLabel, while kinds 516 and 214 hold a length-prefixed string inline.
    /// Any other kind, or a missing record, returns null.
    /// </summary>
    public string ReadString(int position, DisplayOptions2 strings) {
        bool found;
        int offset = Locate(position, out found);
        if (!found) {
            return null;
        }
        int kind = buffer.ReadInt16(offset);
        if (kind == 253) {
            int index = CellRecord2.ReadStringIndex(buffer, offset, GetContext());
            return SortedIntMap.ToLabel(strings.GetEntry(index));
        }
        if (kind != 516 && kind != 214) {
            return null;
        }
        // The inline text starts 10 bytes into the record, or 14 bytes in when the context is not
        // Default2.
        int textOffset = 10;
        if (GetContext() != SerializationContext.Default2) {
            textOffset += 4;
        }
        int read;
        return buffer.ReadPrefixedString(offset + textOffset, out read);
    }
    /// <summary>
    /// Classifies a formula record. Two masked patterns of its flag value mean a boolean or an
    /// error result. Otherwise the result is text when the very next record has kind 519, and a
    /// number when it does not or when the record is the last one.
    /// </summary>
    private Worksheet.ExportState GetFlags(int offset) {
        long result = CellBuffer.ReadFlags(buffer, offset, GetContext()) & -281474976710401L;
        if (result == -281474976710655L) {
            return Worksheet.ExportState.Boolean | Worksheet.ExportState.Formula;
        }
        if (result == -281474976710654L) {
            return Worksheet.ExportState.Error | Worksheet.ExportState.Formula;
        }
        int length = buffer.ReadInt16(offset + 2);
        int next = offset + 4 + length;
        bool hasString = next < Size && buffer.ReadInt16(next) == 519;
        return Worksheet.ExportState.Formula | (hasString ? Worksheet.ExportState.Text : Worksheet.ExportState.Number);
    }
    /// <summary>
    /// Reads a 16-bit word from a record. Unless raw, it first skips 8 bytes, plus 4 more in Long
    /// context.
    /// </summary>
    public ushort ReadHeaderWord(int offset, bool raw) {
        if (!raw) {
            offset += 8;
            if (GetContext() == SerializationContext.Long) {
                offset += 4;
            }
        }
        return buffer.ReadUInt16(offset);
    }
    /// <summary>
    /// Runs an exact Search for position and returns int.MinValue when nothing is found; otherwise
    /// it reads the word, passing Search's last flag as raw.
    /// </summary>
    public int LookupValue(int position) {
        bool found, last;
        int offset = Search(position, out found, out last, true);
        if (!found) {
            return int.MinValue;
        }
        return ReadHeaderWord(offset, last);
    }
    /// <summary>
    /// True only when the record at position has kind 6 and the record right after it has kind 545.
    /// </summary>
    public bool IsValidEntry(int position) {
        bool found;
        int offset = Locate(position, out found);
        if (!found || buffer.ReadInt16(offset) != 6) {
            return false;
        }
        offset = NextEntryOffset(offset);
        return offset < Size && buffer.ReadInt16(offset) == 545;
    }
    /// <summary>
    /// True when the record at position exists and has kind 6.
    /// </summary>
    public bool IsLeaf(int position) {
        bool found;
        int offset = Locate(position, out found);
        if (found) {
            return buffer.ReadInt16(offset) == 6;
        }
        return false;
    }
    /// <summary>
    /// Reads the record at offset as an IWorksheetCollection and appends entry to it; the cast
    /// throws if the record is not one.
    /// </summary>
    private void AppendEntry(int offset, CellAddress entry) {
        ((IWorksheetCollection)RecordFactory2.ReadRecord(buffer, offset, GetContext())).Append(entry);
    }
    /// <summary>
    /// Writes nodes back to back from offset, each as its id, its length and its body; the caller
    /// must already have made room for them.
    /// </summary>
    private void WriteNodes(int offset, RecordBase2[] nodes) {
        for (int i = 0; i < nodes.Length; i++) {
            RecordBase2 node = nodes[i];
            buffer.WriteInt16(offset, (short)node.GetRecordId());
            offset += 2;
            int length = node.GetRecordLength(GetContext());
            buffer.WriteInt16(offset, (short)length);
            offset += 2;
            node.Serialize(buffer, offset, GetContext());
            offset += length;
        }
    }
    /// <summary>
    /// Replaces the oldLength bytes at offset with nodes. It sums each node's length plus its
    /// 4-byte header and grows the buffer when the total is larger. It then moves the bytes after
    /// the old span to sit right after the new one and adjusts Size by the difference before
    /// writing the nodes. For example, an old span of 20 bytes replaced by bodies of 6 and 10 gives
    /// 24 bytes, so the tail moves 4 bytes right and Size grows by 4.
    /// </summary>
    private void RebuildNodes(int offset, int oldLength, IList nodes, int capacity) {
        if (nodes == null) {
            throw new ArgumentNullException(Module.Decode("鴷鎨至鎨⼊爫ܭ∯⼉鎨⼊⼧鎨", 13));
        }
        int newLength = 0;
        int count = nodes.Count;
        for (int i = 0; i < count; i++) {
            int length = ((RecordBase2)nodes[i]).GetRecordLength(GetContext());
            newLength += length + 4;
        }
        int growth = newLength - oldLength;
        if (growth > 0) {
            PadTo(growth + Size, capacity);
        }
        if (oldLength != newLength) {
            int tail = Size - offset - oldLength;
            if (tail > 0) {
                buffer.SetRange(offset + newLength, offset + oldLength, tail);
            }
            Size += newLength - oldLength;
        }
        if (count > 0) {
            for (int i = 0; i < count; i++) {
                RecordBase2 node = (RecordBase2)nodes[i];
                buffer.WriteInt16(offset, (short)node.GetKind());
                buffer.WriteInt16(offset + 2, (short)node.GetRecordLength(GetContext()));
                node.Serialize(buffer, offset + 4, GetContext());
                offset += node.GetDataLength() + 4;
            }
        }
    }
    /// <summary>
    /// Inserts length bytes of data at the place Locate gives for position, after making room and
    /// moving the tail bytes up. If a record already exists there, ShiftRecordsAfter runs and the
    /// method calls itself again, so it ends only once position is no longer found.
    /// </summary>
    public void WriteBytes(int position, int length, byte[] data, int capacity) {
        PadTo(Size + length, capacity);
        bool found;
        int offset = Locate(position, out found);
        if (found) {
            ShiftRecordsAfter(offset);
            WriteBytes(position, length, data, capacity);
            return;
        }
        buffer.SetRange(offset + length, offset, Size - offset);
        buffer.WriteByteRange(offset, data, 0, length);
        Size += length;
    }
    /// <summary>
    /// Resizes the oldLength-byte span at offset to newLength, moving the tail the same way
    /// RebuildNodes does, then writes node there with its header; a null node only resizes the
    /// span.
    /// </summary>
    private void InsertNode(int offset, int oldLength, int newLength, RecordBase2 node, int capacity) {
        int growth = newLength - oldLength;
        if (growth > 0) {
            PadTo(growth + Size, capacity);
        }
        if (oldLength != newLength) {
            int tail = Size - offset - oldLength;
            if (tail > 0) {
                buffer.SetRange(offset + newLength, offset + oldLength, tail);
            }
            Size += newLength - oldLength;
        }
        if (node != null) {
            buffer.WriteInt16(offset, (short)node.GetKind());
            SerializationContext context = GetContext();
            buffer.WriteInt16(offset + 2, (short)node.GetRecordLength(context));
            node.Serialize(buffer, offset + 4, context);
        }
    }
    /// <summary>
    /// Copies other's records into this buffer and takes its bus value too. An empty target gets a
    /// new buffer holding other's bytes as they are. Otherwise ApplyClipRange runs on other's start
    /// and end, the records from the insertion point for start move up by other.Size bytes, and
    /// other's bytes fill the gap. The held range then widens to include start and end. An empty
    /// other changes nothing.
    /// </summary>
    public void MergeFrom(BinaryTableReader other, int capacity, IntPtr handle) {
        if (other == null) {
            throw new ArgumentNullException(Module.Decode("鴷鎨∯映爫∯⼉鎨⼊⼧鎨2鸴䐶昸昺ㄼ", 15));
        }
        if (other.Size <= 0) {
            return;
        }
        bus = other.bus;
        int start = other.GetBaseOffset();
        int end = other.GetExtraCount();
        if (buffer == null || Size <= 0) {
            Size = other.Size;
            AllocateBuffer(handle);
            PadTo(Size, capacity);
            other.buffer.CopyTo2(0, buffer, 0, Size);
        } else {
            ApplyClipRange(start, end, capacity);
            bool found;
            int offset = Locate(start, out found);
            int tail = Size - offset;
            int count = other.Size;
            PadTo(Size + count, capacity);
            if (tail > 0) {
                buffer.SetRange(offset + count, offset, tail);
            }
            other.buffer.CopyTo2(0, buffer, offset, count);
            Size += count;
        }
        if (minOffset < 0) {
            minOffset = start;
            maxOffset = end;
            return;
        }
        minOffset = Math.Min(minOffset, start);
        maxOffset = Math.Max(maxOffset, end);
    }
    private bool MatchesSignature(CellAddress entry, int offset) {
        if (entry == null) {
            throw new ArgumentNullException(Module.Decode("鴷鎨∯映爫∯⼉鎨⼊⼧鎨", 0));
        }
        RecordKind2 kind = (RecordKind2)buffer.ReadInt16(offset);
        // Signatures holds pairs of record kind and entry kind at even and odd indexes. The first
        // pair whose record kind matches decides the result, and no match returns false.
        for (int i = 0; i < Signatures.Length; i += 2) {
            if (Signatures[i] == kind) {
                return Signatures[i + 1] == entry.GetKind();
            }
        }
        return false;
    }
    /// <summary>
    /// Calls visitor once per record in buffer order, passing its kind, offset and state, and
    /// advances by the body length plus 4.
    /// </summary>
    public void ForEachEntry(EntryVisitor visitor, object state) {
        int offset = 0;
        while (offset < Size) {
            RecordKind2 kind = (RecordKind2)buffer.ReadInt16(offset);
            int length = buffer.ReadInt16(offset + 2);
            visitor.Invoke(kind, offset, state);
            offset += length + 4;
        }
    }
    private int Locate(int position, out bool found) {
        bool last;
        return Search(position, out found, out last, false);
    }
    /// <summary>
    /// Finds the record for position and returns its byte offset. Below minOffset or on an empty
    /// buffer it returns 0, and above maxOffset it returns Size; both count as not found. Otherwise
    /// it walks records from the start, or from MarkStart when position is at or past MarkEnd,
    /// until a row value reaches position. found is true when the row where the walk stopped is not
    /// past position, and such a hit without last becomes the new mark.
    /// </summary>
    private int Search(int position, out bool found, out bool last, bool exact) {
        found = false;
        last = false;
        if (position < minOffset || Size <= 0) {
            return 0;
        }
        int offset;
        int row;
        if (position > maxOffset) {
            offset = Size;
            row = int.MaxValue;
        } else {
            offset = 0;
            bool useMark = position >= MarkEnd && MarkEnd >= 0;
            // Starting length at -4 makes the first step add 0, so the walk begins by reading the
            // record at offset itself.
            int length = -4;
            bool locked = IsLocked();
            if (useMark) {
                offset = MarkStart;
                row = MarkEnd;
            } else {
                row = minOffset;
            }
            while (true) {
                offset += length + 4;
                if (offset >= Size) {
                    row = int.MaxValue;
                    break;
                }
                // One 8-byte read gives the kind in bits 0–15 and the length in bits 16–31, and
                // after further shifting, bits 48–63.
                long header = buffer.ReadInt64(offset);
                RecordKind2 kind = (RecordKind2)(int)(header & 65535L);
                header = header >> 16;
                length = (int)(header & 65535L);
                if (kind != RecordKind2.StringResult && kind != RecordKind2.SharedFormula) {
                    header = header >> 32;
                    // When bus is 4, the row value is the 16-bit field at bytes 6–7 of the record;
                    // otherwise it is the 32-bit value at byte 8.
                    if (bus != 4) {
                        row = buffer.ReadInt32(offset + 4 + 4);
                    } else {
                        row = (int)(header & 65535L);
                    }
                    // While locked, Row and DbCell records can end the walk through TryAdvance,
                    // which may move offset and set last.
                    if (locked && (kind == RecordKind2.Row || kind == RecordKind2.DbCell)
                        && TryAdvance(ref offset, length, row, position, ref last, kind, exact)) {
                        break;
                    }
                }
                if (row >= position) {
                    break;
                }
            }
        }
        found = row <= position;
        if (found && !last) {
            MarkEnd = row;
            MarkStart = offset;
        }
        return offset;
    }
    /// <summary>
    /// Visitor for WriteBooleans: for Merged and SharedFormula records, it passes the record's
    /// entries to ExcelReferenceParser.FlagReferences together with the bool array given as state.
    /// </summary>
    public void ReadBooleans(RecordKind2 kind, int offset, object state) {
        if (kind == RecordKind2.Merged || kind == RecordKind2.SharedFormula) {
            IEntryCollection collection = RecordFactory2.ReadRecord(buffer, offset, GetContext()) as IEntryCollection;
            ExcelReferenceParser.FlagReferences(collection.Entries(), (bool[])state);
        }
    }
    /// <summary>
    /// Walks every record with ReadBooleans, so flags collects marks from all Merged and
    /// SharedFormula records.
    /// </summary>
    public void WriteBooleans(bool[] flags) {
        ForEachEntry(new EntryVisitor(this.ReadBooleans), flags);
    }
    /// <summary>
    /// Tries to fold entry into the first or last item of entries. When the kinds match, both
    /// become one collection: a fresh one from CreateCollection holding both, or entry itself when
    /// it is already a collection, and it replaces the item. A collection entry whose Entries value
    /// equals the existing item's kind also absorbs and replaces that item. An existing collection
    /// whose Entries value equals entry's kind takes entry in place. Returns false for a null entry
    /// or when nothing merged.
    /// </summary>
    private bool TryMerge(CellAddress entry, ArrayList entries, bool fromStart) {
        if (entry == null) {
            return false;
        }
        int count = entries.Count;
        int index = fromStart ? 0 : count - 1;
        if (index < 0) {
            index = 0;
        }
        bool merged = false;
        CellAddress existing = (CellAddress)entries[index];
        IWorksheetCollection incoming = entry as IWorksheetCollection;
        IWorksheetCollection current = existing as IWorksheetCollection;
        if (entry.GetKind() == existing.GetKind()) {
            if (incoming == null) {
                IWorksheetCollection collection = CreateCollection(entry.GetKind());
                collection.Append(existing);
                collection.Append(entry);
                entries[index] = collection;
                return true;
            }
            incoming.Append(existing);
            entries[index] = incoming;
            return true;
        }
        if (incoming != null && incoming.Entries() == existing.GetKind()) {
            incoming.Append(existing);
            entries[index] = incoming;
            return true;
        }
        if (current != null && current.Entries() == entry.GetKind()) {
            merged = true;
            current.Append(entry);
        }
        return merged;
    }
    /// <summary>
    /// Steps past the record at offset, then past one following StringResult or SharedFormula
    /// record if there is one; an offset already at or past Size is returned unchanged.
    /// </summary>
    private int AlignToEntry(int offset) {
        if (offset >= Size) {
            return offset;
        }
        offset = NextEntryOffset(offset);
        if (offset < Size) {
            RecordKind2 kind = (RecordKind2)buffer.ReadInt16(offset);
            if (kind == RecordKind2.StringResult) {
                return NextEntryOffset(offset);
            }
            if (kind == RecordKind2.SharedFormula) {
                offset = NextEntryOffset(offset);
            }
        }
        return offset;
    }
    /// <summary>
    /// Offset of the record after the one at offset: the 4-byte header plus the body length.
    /// </summary>
    private int NextEntryOffset(int offset) {
        int length = buffer.ReadInt16(offset + 2);
        return offset + 4 + length;
    }
}
