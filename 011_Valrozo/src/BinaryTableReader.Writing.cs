internal partial class BinaryTableReader : System.IDisposable, IArchiveWriter, CellHandle {
    /// <summary>
    /// Does nothing when the buffer is already in the requested context. Switching to Long hands
    /// off to Rebuild with the given offset. Any other target runs RewriteEntries, which converts
    /// entries held in Long layout into the Default2 layout.
    /// </summary>
    public void ApplyLayout(SerializationContext context, int offset) {
        if (this.GetContext() == context)
        {
            return;
        }

        switch (context) {
        case SerializationContext.Long:
            this.Rebuild(offset);
            break;
        default:
            RewriteEntries();
            break;
        }
    }

    /// <summary>
    /// An entry's 2-byte kind and 2-byte length are followed by 4 more bytes, and Long layout
    /// inserts a further 4. For example, offset 100 writes at 108 in the default layout and at 112
    /// in Long.
    /// </summary>
    private void WriteUShortAt(int offset, ushort value) {
        int position = offset + 4 + 4;
        if (this.GetContext() == SerializationContext.Long)
        {
            position += 4;
        }

        buffer.WriteUInt16(position, value);
    }

    /// <summary>
    /// Locates slot index within an array of fixed-stride fields that begins after the header,
    /// relative to the first index stored at the entry. For example, at offset 0 with first 3,
    /// index 5 and stride 6 in the default layout, the value lands at 8 + 6 * 2 = 20.
    /// </summary>
    private void WriteIndexedShort(int offset, ushort value, int index, int stride) {
        int first = this.ReadPointer(offset);
        offset += 8;
        if (this.GetContext() == SerializationContext.Long)
        {
            offset += 4;
        }

        offset += stride * (index - first);
        buffer.WriteUInt16(offset, value);
    }

    /// <summary>
    /// Re-encodes every entry in place from Long to Default2 layout, reading and writing through
    /// the same buffer. Setting bus to 4 marks the conversion as done, so a repeat call or an empty
    /// buffer returns at once.
    /// </summary>
    private void RewriteEntries() {
        if (bus == 4 || Size == 0)
        {
            return;
        }

        int readPosition = 0;
        int writePosition = 0;
        int maxRow = 65535;
        int maxColumn = 255;
        // When the smallest offset already exceeds the 255 column limit, no entry is kept: Size
        // becomes 0 and both offsets are reset.
        if (minOffset > maxColumn)
        {
            minOffset = 0;
            maxOffset = 0;
            Size = writePosition;
            bus = 4;
            return;
        }

        while (readPosition < Size) {
            // Each entry is a 16-bit kind, a 16-bit body length, then the body, so readPosition -
            // 4 always points back at the entry header.
            RecordKind2 kind = (RecordKind2)buffer.ReadInt16(readPosition);
            readPosition += 2;
            int length = buffer.ReadInt16(readPosition);
            readPosition += 2;
            // Kind a is parsed in Long layout and re-serialized in Default2, with its header
            // rewritten to the new size.
            if (kind == RecordKind2.a)
            {
                RecordBase2 record = RecordFactory2.ReadRecord(buffer, readPosition - 4, SerializationContext.Long);
                int recordSize = record.a(SerializationContext.Default2);
                buffer.WriteInt16(writePosition, (short)kind);
                writePosition += 2;
                buffer.WriteInt16(writePosition, (short)recordSize);
                writePosition += 2;
                record.a(buffer, writePosition, SerializationContext.Default2);
                writePosition += recordSize;
            }
            else if (kind == RecordKind2.fi)
            {
                // Kind fi is copied unchanged, header included.
                buffer.CopyTo2(readPosition - 4, buffer, writePosition, length + 4);
                writePosition += length + 4;
            }
            else
            {
                // Every other kind starts with 32-bit row and column values. Once either exceeds
                // the 16-bit row or 8-bit column limit the loop stops, and because Size is set to
                // writePosition, all later entries are dropped.
                int row = buffer.ReadInt32(readPosition);
                int column = buffer.ReadInt32(readPosition + 4);
                if (column > maxColumn || row > maxRow)
                {
                    break;
                }

                // maxOffset ends up as the column of the last entry that was kept.
                maxOffset = column;
                buffer.WriteInt16(writePosition, (short)kind);
                writePosition += 2;
                if (kind == RecordKind2.Merged)
                {
                    CellBuffer cells = (CellBuffer)(object)RecordFactory2.ReadRecord(buffer, readPosition - 4, SerializationContext.Long);
                    int cellsSize = ((RecordBase2)cells).a(SerializationContext.Default2);
                    buffer.WriteInt16(writePosition, (short)cellsSize);
                    writePosition += 2;
                    CellBuffer.a(cells.j(), true);
                    ((RecordBase2)cells).a(buffer, writePosition, SerializationContext.Default2);
                    writePosition += cellsSize;
                }
                else
                {
                    // The 32-bit row and column pairs become 16-bit fields, so the body is 4 bytes
                    // shorter. A body of length 12 is written with length 8.
                    int dataLength = length - 4;
                    buffer.WriteInt16(writePosition, (short)dataLength);
                    writePosition += 2;
                    buffer.WriteUInt16(writePosition, (ushort)row);
                    writePosition += 2;
                    buffer.WriteInt16(writePosition, (short)column);
                    writePosition += 2;
                    buffer.CopyTo2(readPosition + 8, buffer, writePosition, dataLength);
                    writePosition += dataLength - 4;
                }
            }

            // Advances by the original body length, independent of how many bytes were written.
            readPosition += length;
        }

        Size = writePosition;
        bus = 4;
    }

    /// <summary>
    /// Estimates the output size of a run of entries for a cursor. Following entries of kind 513
    /// are merged while their pointers rise by exactly 1. Start moves past the run, and End grows
    /// by the entry's own size for a run of one, or by 2 * count + 10 otherwise. Pointers 4, 5, 6
    /// give count 3 and add 16.
    /// </summary>
    private int SkipEntry(object state) {
        Cursor cursor = (Cursor)state;
        int position = cursor.Start;
        int first = this.ReadPointer(position);
        int last = first;
        int length = 4 + buffer.ReadInt16(position + 2);
        position += length;
        int total = cursor.End;
        while (position < Size && buffer.ReadInt16(position) == 513) {
            int next = this.ReadPointer(position);
            if (last + 1 != next)
            {
                break;
            }

            last = next;
            position += 4 + buffer.ReadInt16(position + 2);
        }

        int count = last - first + 1;
        if (count <= 1)
        {
            total += length;
        }
        else
        {
            total += 2 * count + 6 + 4;
        }

        cursor.End = total;
        cursor.Start = position;
        return position;
    }

    /// <summary>
    /// Counts exactly one entry, header included, with no merging.
    /// </summary>
    private int AdvanceCursor(object state) {
        Cursor cursor = (Cursor)state;
        int position = cursor.Start;
        int length = buffer.ReadInt16(position + 2) + 4;
        cursor.End += length;
        position += length;
        cursor.Start = position;
        return position;
    }

    /// <summary>
    /// Works like SkipEntry but merges kind 638 entries at 6 bytes each, so a run of 3 consecutive
    /// pointers adds 6 * 3 + 10 = 28.
    /// </summary>
    private int MeasureEntry(object state) {
        Cursor cursor = (Cursor)state;
        int position = cursor.Start;
        int first = this.ReadPointer(position);
        int last = first;
        int length = 4 + buffer.ReadInt16(position + 2);
        position += length;
        int total = cursor.End;
        while (position < Size && buffer.ReadInt16(position) == 638) {
            int next = this.ReadPointer(position);
            if (last + 1 != next)
            {
                break;
            }

            position += 4 + buffer.ReadInt16(position + 2);
            last = next;
        }

        int count = last - first + 1;
        if (count <= 1)
        {
            total += length;
        }
        else
        {
            total += 6 * count + 6 + 4;
        }

        cursor.End = total;
        cursor.Start = position;
        return position;
    }

    /// <summary>
    /// Replaces the record at offset with the non-null addresses returned for index, each sized
    /// with its 4-byte header. The buffer is first padded by the size difference, the old record is
    /// removed with a zero-size insert, and then each item is inserted at offset. Only the first
    /// item moves offset forward, so the returned offset points just past it.
    /// </summary>
    private int ResolveOffset(int offset, int index, int flags) {
        RecordBase2 record = RecordFactory2.ReadRecord(buffer, offset, this.GetContext());
        IWorksheetCollection collection = (IWorksheetCollection)(object)record;
        int originalSize = record.a(this.GetContext()) + 4;
        CellAddress[] items = collection.GetAddresses(index);
        int count = items.Length;
        int newSize = 0;
        for (int i = 0; i < count; i++) {
            RecordBase2 item = (RecordBase2)(object)items[i];
            if (item != null)
            {
                newSize += item.a(this.GetContext()) + 4;
            }
        }

        int delta = newSize - originalSize;
        PadTo(Size + delta, flags);
        InsertNode(offset, originalSize, 0, (RecordBase2)null, flags);
        for (int i = 0; i < count; i++) {
            RecordBase2 item = (RecordBase2)(object)items[i];
            if (item == null)
            {
                continue;
            }

            int itemSize = item.a(this.GetContext()) + 4;
            InsertNode(offset, 0, itemSize, item, flags);
            if (i == 0)
            {
                offset += itemSize;
            }
        }

        return offset;
    }

    public void ExtendRange(int start, int end) {
        // An empty table takes start outright. A negative minOffset, which is ScanHeaders' marker
        // for no bounds, also takes start. Otherwise the smaller value is kept.
        this.minOffset = this.Size != 0 ? (this.minOffset < 0 ? start : this.minOffset = System.Math.Min(this.minOffset, start)) : start;
        this.maxOffset = System.Math.Max(end, this.maxOffset);
    }

    private void ScanHeaders() {
        // -1 in both fields means no entry has been seen. WriteRecordWithBounds relies on this to
        // skip its work.
        minOffset = -1;
        maxOffset = -1;
        int position = 0;
        while (position < Size) {
            RecordKind2 kind = (RecordKind2)buffer.ReadInt16(position);
            int length = buffer.ReadInt16(position + 2);
            int pointer = this.ReadPointer(position);
            // Only entries other than fi and a carry a pointer. For do and dn entries, the 16-bit
            // value in the last two bytes of the entry is also passed to i.
            if (kind != RecordKind2.fi && kind != RecordKind2.a)
            {
                i(pointer);
                if (kind == RecordKind2.@do || kind == RecordKind2.dn)
                {
                    int lastPointer = buffer.ReadInt16(position + length + 4 - 2);
                    i(lastPointer);
                }
            }

            position += length + 4;
        }
    }

    /// <summary>
    /// Overwrites the field handled by WriteUShortAt with value on every entry other than a and fi
    /// whose header word is at least threshold.
    /// </summary>
    public void EmitEntry(int threshold, int value) {
        int position = 0;
        while (position < Size) {
            RecordKind2 kind = (RecordKind2)buffer.ReadInt16(position);
            int length = buffer.ReadInt16(position + 2);
            if (kind != RecordKind2.a && kind != RecordKind2.fi && ReadHeaderWord(position, false) >= threshold)
            {
                WriteUShortAt(position, (ushort)value);
            }

            position += length + 4;
        }
    }

    public void WriteRecordWithBounds(
        int first, int second, System.Drawing.Rectangle sourceArea, int sourceIndex, System.Drawing.Rectangle targetArea, int flags, Document2 document) {
        // Returns without changes when there is no buffer, the table is empty, or ScanHeaders
        // found no bounds.
        if (buffer == null || Size <= 0 || minOffset < 0)
        {
            return;
        }

        int position = 0;
        while (position < Size) {
            RecordKind2 kind = (RecordKind2)buffer.ReadInt16(position);
            int length = buffer.ReadInt16(position + 2);
            // The stored tokens are rebuilt by the document's parser from the two areas, and the
            // re-serialized record then replaces the old bytes through InsertNode.
            if (kind == RecordKind2.Merged)
            {
                CellBuffer cells = (object)RecordFactory2.ReadRecord(buffer, position, this.GetContext()) as CellBuffer;
                FormulaToken[] cellTokens = cells.j();
                cells.a(document.GetParser().a(cellTokens, first, second, sourceArea, sourceIndex, targetArea, ((DataRecordBase)cells).LeftValue() + 1, cells.e() + 1));
                InsertNode(position, length + 4, ((RecordBase2)cells).a(this.GetContext()) + 4, (RecordBase2)cells, flags);
                // length is reset to the new body size so the loop steps past the rewritten entry,
                // not by the old length.
                length = ((RecordBase2)cells).a(this.GetContext());
            }
            else if (kind == RecordKind2.a)
            {
                StoredRecord stored = (object)RecordFactory2.ReadRecord(buffer, position, this.GetContext()) as StoredRecord;
                FormulaToken[] storedTokens = stored.Entries2();
                stored.Entries(document.GetParser().a(storedTokens, first, second, sourceArea, sourceIndex, targetArea, stored.Depth() + 1, stored.Top() + 1));
                int oldSize = length + 4;
                InsertNode(position, oldSize, ((RecordBase2)stored).a(this.GetContext()) + 4, (RecordBase2)stored, flags);
                length = ((RecordBase2)stored).a(this.GetContext());
            }

            position += length + 4;
        }
    }

    private void CopySubtable(DisplayOptions2 source, DisplayOptions2 target, int position, System.Collections.Hashtable relocations, System.Collections.IDictionary mapping, int length) {
        CellBuffer cells = (CellBuffer)(object)RecordFactory2.ReadRecord(buffer, position, this.GetContext());
        ((RecordBase2)cells).a(buffer, position + 4, length, this.GetContext());
        Document2 targetDocument = target.d();
        // The record is written back only when every relocation resolves. Otherwise the buffer
        // bytes are left as they were.
        if (!ResolveRelocations(cells, relocations, source.d(), targetDocument, mapping))
        {
            return;
        }

        cells.f(true);
        int cellsSize = ((RecordBase2)cells).a(this.GetContext());
        InsertNode(position, length + 4, cellsSize + 4, (RecordBase2)cells, targetDocument.h7().ai());
    }

    private void WriteNode(DisplayOptions2 source, DisplayOptions2 target, int position, bool remove, System.Collections.IDictionary mapping) {
        if (source == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 17));
        }

        if (target == null)
        {
            throw new System.ArgumentNullException(Module.Decode("", 17));
        }

        // Reads the index stored in the entry at position.
        int index = CellRecord2.d(buffer, position, this.GetContext());
        if (remove)
        {
            // In remove mode the index is released in the target and the entry bytes are left
            // untouched.
            target.Release(index);
            return;
        }

        SortedIntMap map = source.d(index);
        object value;
        // An empty map contributes its Label. A non-empty one is cloned through mapping.
        if (map.Count() == 0)
        {
            value = map.Label();
        }
        else
        {
            value = map.CloneWith(mapping);
        }

        // The target returns the index under which it holds the value, and that index is written
        // back into the entry.
        index = target.c(value);
        CellRecord2.b(buffer, position, index, this.GetContext());
    }

    public void WriteDictionary(System.Collections.IDictionary mapping) {
        if (mapping == null)
        {
            throw new System.ArgumentNullException("View");
        }

        // An empty mapping cannot change anything, so the scan is skipped.
        if (mapping.Count == 0)
        {
            return;
        }

        int position = 0;
        while (position < Size) {
            RecordKind2 kind = (RecordKind2)buffer.ReadInt16(position);
            int length = buffer.ReadInt16(position + 2);
            if (kind == RecordKind2.Protected)
            {
                int key = CellRecord2.d(buffer, position, this.GetContext());
                // Only Protected entries are remapped. Keys without a mapping keep their index,
                // and mapped values must be boxed ints for the cast to succeed.
                object mapped = mapping[(object)key];
                if (mapped != null)
                {
                    CellRecord2.b(buffer, position, (int)mapped, this.GetContext());
                }
            }

            position += length + 4;
        }
    }

    private void RemapOffsets(System.Collections.Generic.Dictionary<int, int> map, int position, int length, bool wide) {
        // Scans 16-bit values from 8 bytes into the entry up to, but not including, its last two
        // bytes. A wide layout steps 6 bytes and a narrow one 2. With position 0 and length 14,
        // end is 16, so a narrow scan visits 8, 10, 12 and 14.
        int end = position + 4 + length - 2;
        int step = wide ? 6 : 2;
        for (int current = position + 8; current < end; current += step) {
            int value = buffer.ReadInt16(current);
            // Values not in map are left as they are.
            if (map.TryGetValue(value, out value))
            {
                buffer.WriteInt16(current, (short)value);
            }
        }
    }

    public void WriteChildren(
        Document2 document, int[] indices, int flags) {
        if (indices == null)
        {
            throw new System.ArgumentNullException("Sst");
        }

        int position = 0;
        while (position < Size) {
            RecordKind2 kind = (RecordKind2)buffer.ReadInt16(position);
            int length = buffer.ReadInt16(position + 2);
            // Merged and a entries have their token lists remapped by indices. The tokens are
            // stored back only when the parser reports a change, but the record is re-serialized
            // and reinserted either way, and length tracks the new size.
            if (kind == RecordKind2.Merged || kind == RecordKind2.a)
            {
                IEntryCollection collection = (IEntryCollection)(object)RecordFactory2.ReadRecord(buffer, position, this.GetContext());
                FormulaToken[] tokens = collection.Entries();
                if (document.GetParser().b(tokens, indices))
                {
                    collection.Entries(tokens);
                }

                RecordBase2 record = (RecordBase2)(object)collection;
                InsertNode(position, length + 4, record.a(this.GetContext()) + 4, record, flags);
                length = record.a(this.GetContext());
            }

            position += length + 4;
        }
    }
}
