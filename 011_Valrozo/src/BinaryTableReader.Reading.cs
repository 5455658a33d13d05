/*
 * Reads typed values from a packed record buffer in which each entry starts with a 16-bit kind
 * code and a 16-bit body length. Most public readers follow one pattern: Locate turns an index
 * into a byte offset, the kind code there is checked, and the buffer, offset and GetContext() go
 * to a record helper. Missing or mismatched entries give null, 0 or NaN rather than an exception.
 * ReadPointer reads the index stored in an entry, and the scanning methods step from entry to
 * entry using each stored length. FindLastOfKind and TryAdvance leave their hit in MarkStart and
 * MarkEnd.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

internal partial class BinaryTableReader : IDisposable, IArchiveWriter, CellHandle
{
    /// <summary>
    /// Walks forward from the entry for start until an entry of the requested kind is met or the
    /// index passes end. It returns that entry's index, or end + 1 when nothing in range matches.
    /// </summary>
    public int FindLastOfKind(RecordKind2 kind, int start, int end)
    {
        // Indexes above maxOffset are never stored, so end + 1 serves as the "not found" result
        // that callers compare against end.
        if (start > maxOffset || end > maxOffset)
            return end + 1;
        bool found;
        int offset = Locate(start, out found);
        if (!found && offset >= Size)
            return end + 1;
        // When start itself isn't stored, the search begins at the index held by the entry Locate
        // returned.
        int position = found ? start : ReadPointer(offset);
        if (offset >= Size)
            position = end + 1;
        RecordKind2 current = (RecordKind2)buffer.ReadInt16(offset);
        while (position <= end && current != kind)
        {
            offset = NextEntryOffset(offset);
            if (offset >= Size)
            {
                position = end + 1;
                break;
            }
            current = (RecordKind2)buffer.ReadInt16(offset);
            // Entries of kind fi and a keep the previous index, so they are tested by kind but
            // never move the position on.
            if (current != RecordKind2.fi && current != RecordKind2.a)
                position = ReadPointer(offset);
        }
        // The marks change only on a hit inside the range; a miss leaves the earlier marks as they
        // were.
        if (position <= end && offset < Size)
        {
            MarkEnd = position;
            MarkStart = offset;
        }
        return position;
    }

    /// <summary>
    /// Unlike the other readers, this throws ArgumentOutOfRangeException when the index isn't
    /// stored exactly.
    /// </summary>
    public StoredRecord GetItem(int index)
    {
        bool found;
        int offset = Locate(index, out found);
        if (!found)
        {
            int key = 12;
            throw new ArgumentOutOfRangeException(Module.Decode("", key), (object)index, Module.Decode("", key));
        }
        return ReadItem(offset);
    }

    /// <summary>
    /// Needs a kind 6 entry directly followed by a kind 545 entry; the record is read from the
    /// second entry, and anything else gives null.
    /// </summary>
    public StoredRecord ReadItem(int offset)
    {
        if (buffer.ReadInt16(offset) != 6)
            return null;
        offset = NextEntryOffset(offset);
        if (offset >= Size || buffer.ReadInt16(offset) != 545)
            return null;
        return (StoredRecord)RecordFactory2.ReadRecord(buffer, offset, GetContext());
    }

    /// <summary>
    /// Returns the value only when its high byte is clear. ReadName handles the other case, so
    /// 0x0107 gives 0 here and a name lookup of 7 there.
    /// </summary>
    public int ReadFlags(int index)
    {
        bool found;
        int offset = Locate(index, out found);
        if (!found || buffer.ReadInt16(offset) != 517)
            return 0;
        int flags = ArrayValue.d(buffer, offset, GetContext());
        if ((flags & 0xFF00) != 0)
            return 0;
        return flags;
    }

    /// <summary>
    /// Maps the kind code at the index to an export state; indexes that aren't stored and kinds
    /// that aren't listed give a.
    /// </summary>
    public Worksheet.ExportState Classify(int index, bool resolveFlags)
    {
        bool found;
        int offset = Locate(index, out found);
        if (!found)
            return Worksheet.ExportState.a;
        RecordKind2 kind = (RecordKind2)buffer.ReadInt16(offset);
        if ((int)kind <= 214)
        {
            // Merged entries are resolved through GetFlags only on request; otherwise they report
            // d without reading the body.
            if (kind == RecordKind2.Merged)
                return resolveFlags ? GetFlags(offset) : Worksheet.ExportState.d;
            if (kind == RecordKind2.@do)
                return Worksheet.ExportState.e;
            if (kind == RecordKind2.e2)
                return Worksheet.ExportState.f;
            return Worksheet.ExportState.a;
        }
        if (kind == RecordKind2.Protected)
            return Worksheet.ExportState.f;
        switch (kind)
        {
            case RecordKind2.Dirty:
                return Worksheet.ExportState.e;
            case RecordKind2.Locked:
                return Worksheet.ExportState.f;
            case RecordKind2.Linked:
                // The same high-byte test as ReadFlags decides between b and c.
                if ((ArrayValue.d(buffer, offset, GetContext()) & 0xFF00) == 0)
                    return Worksheet.ExportState.b;
                return Worksheet.ExportState.c;
        }
        if (kind == RecordKind2.Ephemeral)
            return Worksheet.ExportState.e;
        return Worksheet.ExportState.a;
    }

    /// <summary>
    /// Both widths skip the 4-byte header. With offset 100, the Long context reads bytes 108 to 111
    /// and the other context reads bytes 106 and 107 as an unsigned value.
    /// </summary>
    public int ReadPointer(int offset)
    {
        if (GetContext() == SerializationContext.Long)
            return buffer.ReadInt32(offset + 4 + 4);
        return buffer.ReadUInt16(offset + 4 + 2);
    }

    /// <summary>
    /// Adds the Merged records to cellBuffers and returns a size total. Most kinds count their
    /// stored size plus 4 bytes, do and dn plus 6, and fi nothing extra; Merged and a records are
    /// measured again with SerializationContext.Long.
    /// </summary>
    private int CollectEntries(List<CellBuffer> cellBuffers)
    {
        if (cellBuffers == null)
            throw new ArgumentNullException(Module.Decode("", 9));
        int offset = 0;
        int total = 0;
        while (offset < Size)
        {
            RecordKind2 kind = (RecordKind2)buffer.ReadInt16(offset);
            int length = buffer.ReadInt16(offset + 2);
            if ((int)kind > 190)
            {
                if (kind == RecordKind2.fi)
                {
                    total += length + 4;
                }
                else if (kind == RecordKind2.a)
                {
                    StoredRecord record = (StoredRecord)RecordFactory2.ReadRecord(buffer, offset, GetContext());
                    total += ((RecordBase2)record).a(SerializationContext.Long) + 4;
                }
                else
                {
                    total += length + 4 + 4;
                }
            }
            else if (kind == RecordKind2.Merged)
            {
                CellBuffer cells = (CellBuffer)RecordFactory2.ReadRecord(buffer, offset, GetContext());
                cellBuffers.Add(cells);
                total += ((RecordBase2)cells).a(SerializationContext.Long) + 4;
            }
            else if (kind == RecordKind2.@do || kind == RecordKind2.dn)
            {
                total += length + 4 + 6;
            }
            else
            {
                total += length + 4 + 4;
            }
            // The walk always advances by the stored length, whatever the kind counted toward the
            // total.
            offset += length + 4;
        }
        return total;
    }

    public IEnumerator Enumerate(RecordFactory factory)
    {
        // A null factory is rejected here rather than when enumeration starts.
        if (factory == null)
            throw new ArgumentNullException(Module.Decode("", 0));
        return new RecordEnumerator(this, factory);
    }

    private string LookupName(int code)
    {
        IDictionary names = ExcelReferenceParser.j();
        // Codes missing from the table give null instead of throwing.
        if (!names.Contains(code))
            return null;
        return (string)names[code];
    }

    public string ReadName(int index)
    {
        bool found;
        int offset = Locate(index, out found);
        if (!found || buffer.ReadInt16(offset) != 517)
            return null;
        int flags = ArrayValue.d(buffer, offset, GetContext());
        if ((flags & 0xFF00) == 0)
            return null;
        return LookupName(flags & 0xFF);
    }

    /// <summary>
    /// The 64-bit value must have its top 16 bits set and a low byte of 1; bits 16 to 23 are then
    /// returned, so 0xFFFF000000050001 gives 5.
    /// </summary>
    public int ReadMode(int index)
    {
        bool found;
        int offset = Locate(index, out found);
        if (!found || buffer.ReadInt16(offset) != 6)
            return 0;
        ulong bits = (ulong)CellBuffer.e(buffer, offset, GetContext());
        if ((bits & 0xFFFF0000000000FFUL) != 0xFFFF000000000001UL)
            return 0;
        return (int)((bits & 0xFF0000UL) >> 16);
    }

    public string ReadLabel(int index)
    {
        bool found;
        int offset = Locate(index, out found);
        if (!found || buffer.ReadInt16(offset) != 6)
            return null;
        ulong bits = (ulong)CellBuffer.e(buffer, offset, GetContext());
        // Same layout as ReadMode, but a low byte of 2 marks a name, and bits 16 to 23 are the
        // lookup code.
        if ((bits & 0xFFFF0000000000FFUL) != 0xFFFF000000000002UL)
            return null;
        return LookupName((int)((bits & 0xFF0000UL) >> 16));
    }

    public double ReadDouble(int index)
    {
        bool found;
        int offset = Locate(index, out found);
        if (!found || buffer.ReadInt16(offset) != 6)
            return double.NaN;
        return CellBuffer.f(buffer, offset, GetContext());
    }

    public string ReadStringAt(int index)
    {
        bool found;
        int offset = Locate(index, out found);
        if (!found)
            return null;
        return ReadString(offset);
    }

    /// <summary>
    /// Needs a kind 6 entry followed by a kind 519 entry. The body of the second entry holds a
    /// 16-bit character count and then the encoded text.
    /// </summary>
    public string ReadString(int offset)
    {
        if (buffer.ReadInt16(offset) != 6)
            return null;
        // Skips the whole first entry, both header and body, to reach the second entry's header.
        offset += 4 + buffer.ReadInt16(offset + 2);
        if (offset >= Size || buffer.ReadInt16(offset) != 519)
            return null;
        offset += 4;
        int length = buffer.ReadInt16(offset);
        int consumed;
        return buffer.ReadEncodedString(offset + 2, length, out consumed, false);
    }

    public FormulaToken[] ReadArray(int index)
    {
        bool found;
        int offset = Locate(index, out found);
        if (!found || buffer.ReadInt16(offset) != 6)
            return null;
        return CellBuffer.d(buffer, offset, GetContext());
    }

    private IntPtr ZeroHandle()
    {
        return IntPtr.Zero;
    }

    /// <summary>
    /// Reads the last 4 body bytes in the Long context and the last 2 otherwise.
    /// </summary>
    private int ReadIntAt(int offset, int length)
    {
        if (GetContext() == SerializationContext.Long)
            return buffer.ReadInt32(offset + 4 + length - 4);
        return buffer.ReadInt16(offset + 4 + length - 2);
    }

    /// <summary>
    /// Always reads the final 16 bits of the body, whatever the context.
    /// </summary>
    private int ReadTrailer(int offset)
    {
        int length = buffer.ReadInt16(offset + 2);
        return buffer.ReadInt16(offset + 4 + length - 2);
    }

    /// <summary>
    /// Steps through the buffer by the length a reports. Each offset where a returns a collection
    /// is kept, and saved grows by (Start - RecordSize + 1) * GetSize minus that length.
    /// </summary>
    private ArrayList CollectMatches(MulBlankRecord source, RunSegment segment, out int saved)
    {
        saved = 0;
        int offset = 0;
        ArrayList offsets = new ArrayList();
        while (offset < Size)
        {
            int length;
            IWorksheetCollection match = a(offset, source, segment, out length);
            if (match != null)
            {
                saved += (match.Start() - match.RecordSize() + 1) * match.GetSize(GetContext()) - length;
                offsets.Add(offset);
            }
            offset += length;
        }
        return offsets;
    }

    /// <summary>
    /// Because offset is passed by reference, the caller sees the advance past current. With level
    /// 3, a trailer of 4 or more returns current unchanged; otherwise the next entry is used only
    /// if its index is 4.
    /// </summary>
    private CellAddress FindChildNode(int level, CellAddress current, ref int offset, bool checkTrailer)
    {
        int value = level;
        if (checkTrailer)
            value = ReadTrailer(offset);
        if (value >= level + 1)
            return current;
        if (current != null)
            offset += 4 + buffer.ReadInt16(offset + 2);
        if (offset >= Size || ReadPointer(offset) != level + 1)
            return null;
        return (CellAddress)GetNode(offset);
    }

    public double ReadNumber(int index)
    {
        bool found;
        bool packed;
        // A packed hit stores a 32-bit raw value two bytes past the offset; other hits are decoded
        // by kind 515 or 638.
        int offset = Search(index, out found, out packed, true);
        if (!found)
            return double.NaN;
        if (packed)
            return FloatingValue.DecodeValue(buffer.ReadInt32(offset + 2));
        short kind = buffer.ReadInt16(offset);
        if (kind == 515)
            return DoubleRecord2.ReadDoubleAt(buffer, offset, GetContext());
        if (kind == 638)
            return FloatingValue.DecodeValue(FloatingValue.ReadRawBits(buffer, offset, GetContext()));
        return double.NaN;
    }

    /// <summary>
    /// Clamps first and last to the stored index range. It returns the byte range as X = start
    /// offset and Y = end offset, and the covered indexes through the out values, which stay -1 on
    /// empty results.
    /// </summary>
    private Point FindSpan(int first, int last, out int spanStart, out int spanEnd)
    {
        spanStart = -1;
        spanEnd = -1;
        if (minOffset < 0)
            return Point.Empty;
        first = Math.Max(minOffset, first);
        last = Math.Min(maxOffset, last);
        if (first > last)
            return Point.Empty;
        // A request covering every stored index takes the whole buffer without scanning it.
        if (first == minOffset && last == maxOffset)
        {
            spanStart = first;
            spanEnd = last;
            return new Point(0, Size);
        }
        bool found;
        int start = Locate(first, out found);
        if (start >= Size)
            return Point.Empty;
        first = ReadPointer(start);
        spanStart = first;
        spanEnd = first;
        int offset = start;
        if (spanEnd == last)
        {
            offset = AlignToEntry(offset);
            return new Point(start, offset);
        }
        while (spanEnd < last && offset < Size)
        {
            RecordKind2 kind = (RecordKind2)buffer.ReadInt16(offset);
            int length = buffer.ReadInt16(offset + 2);
            int position = ReadPointer(offset);
            // The scan stops before any entry whose index is beyond last, so that entry is left
            // out of the span.
            if (position > last)
                break;
            offset += 4 + length;
            // For do and dn entries the last 16 bits of the body hold the final index of the run;
            // other entries cover only their own index.
            if (kind == RecordKind2.@do || kind == RecordKind2.dn)
                spanEnd = buffer.ReadInt16(offset - 2);
            else
                spanEnd = position;
            if (offset < Size)
            {
                RecordKind2 next = (RecordKind2)buffer.ReadInt16(offset);
                // A following fi or a entry is pulled into the span together with the entry before
                // it.
                if (next == RecordKind2.fi || next == RecordKind2.a)
                    offset = NextEntryOffset(offset);
            }
        }
        return new Point(start, offset);
    }

    private bool TryAdvance(ref int offset, int length, int from, int to, ref bool reached, RecordKind2 kind, bool move)
    {
        // Reads the run's last index from the final bus / 2 bytes of the body, as 16 bits when bus
        // is 4 and as 32 bits otherwise.
        int position = offset + 4 + length - bus / 2;
        int last = bus == 4 ? buffer.ReadInt16(position) : buffer.ReadInt32(position);
        if (from > to || last < to)
            return false;
        reached = true;
        int step = kind == RecordKind2.@do ? 6 : 2;
        if (move)
        {
            MarkEnd = from;
            MarkStart = offset;
            // Moves offset to element (to - from) past the header and bus bytes, at 6 bytes per
            // element for do and 2 for others. With from 10, to 13, kind do and bus 4, offset
            // moves ahead by 4 + 4 + 18.
            offset = offset + 4 + bus + (to - from) * step;
        }
        return true;
    }

    public CellAddress CreateNode(int index, int flags)
    {
        // When IsLocked is true, a(false, flags) runs before the range check, even if null is then
        // returned.
        if (IsLocked())
            a(false, flags);
        if (minOffset < 0 || index < minOffset || index > maxOffset)
            return null;
        bool found;
        int offset = Locate(index, out found);
        RecordBase2 node = null;
        if (found)
        {
            int kind = buffer.ReadInt16(offset);
            int length = buffer.ReadInt16(offset + 2);
            // The node is built from the stored kind code, sized to the body length and then
            // filled from the body. A result that isn't a CellAddress gives null.
            node = RecordFactory2.Create(kind);
            node.y(length);
            node.a(buffer, offset + 4, length, GetContext());
        }
        return node as CellAddress;
    }
}
