/*
 * Write-side edits of the record buffer. Methods locate a record by index and then do one of three
 * things. They patch fields in place through WriteOffset, WriteRecordFlag or WriteUShortAt. They
 * delete records by sliding the tail down, as ShiftRecordsAfter and ApplyClipRange do. Or they
 * splice a re-serialized record in with InsertNode(offset, oldLength, newLength, record,
 * sheetIndex), where lengths include the 4-byte header and an old length of 0 means a pure
 * insertion. SharedFormula and StringValue records that follow a record are stepped over, or
 * dropped, together with it. Most mutators clear the locked state first with SetLocked(false,
 * sheetIndex).
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;

internal partial class BinaryTableReader : IDisposable, IArchiveWriter, CellHandle
{
	/// <summary>
	/// Steps to the next record that is neither SharedFormula nor StringValue. It returns a value
	/// of at least Size when the buffer ends first, and returns offset unchanged if it is already
	/// past the end.
	/// </summary>
	public int NextRecordOffset(int offset)
	{
		if (offset >= Size)
		{
			return offset;
		}
		RecordKind2 kind;
		do
		{
			offset += 4 + buffer.ReadInt16(offset + 2);
			if (offset >= Size)
			{
				return offset;
			}
			kind = (RecordKind2)buffer.ReadInt16(offset);
		}
		while (kind == RecordKind2.SharedFormula || kind == RecordKind2.StringValue);
		return offset;
	}

	/// <summary>
	/// One pass does three things: it sets Locked if any MultiBlank or MultiNumber exists,
	/// registers with options the 32-bit value at +10 of each Protected record, and remembers Note
	/// offsets. The notes are then decoded and removed in reverse order, so the saved offsets
	/// before each removal stay valid.
	/// </summary>
	public void CollectRecords(DisplayOptions2 options, ref ArrayList records)
	{
		if (options == null)
		{
			throw new ArgumentNullException(Module.Decode("", 17));
		}
		int offset = 0;
		ArrayList found = new ArrayList();
		while (offset < Size)
		{
			if (offset < 0)
			{
				throw new ArgumentOutOfRangeException();
			}
			// The header is read as one 32-bit word: kind in the low 16 bits, length in the high
			// 16. The arithmetic shift makes lengths of 0x8000 or more negative, which the offset
			// < 0 test catches.
			int header = buffer.ReadInt32(offset);
			RecordKind2 kind = (RecordKind2)(header & 65535);
			int length = header >> 16;
			if (kind == RecordKind2.MultiBlank || kind == RecordKind2.MultiNumber)
			{
				flags |= RecordFlags.Locked;
			}
			else if (kind == RecordKind2.Protected)
			{
				options.AddReference(buffer.ReadInt32(offset + 6 + 4));
			}
			else if (kind == RecordKind2.Note)
			{
				found.Add(offset);
			}
			offset += length + 4;
		}
		int count = found.Count;
		if (count <= 0)
		{
			return;
		}
		// The list is created only when a note exists, so a caller passing null gets null back
		// when there are none.
		if (records == null)
		{
			records = new ArrayList();
		}
		for (int i = count - 1; i >= 0; i--)
		{
			offset = (int)found[i];
			RecordBase2 record = RecordFactory2.ReadRecord(buffer, offset, GetContext());
			ShiftRecordsAfter(offset);
			records.Add(record);
		}
	}

	/// <summary>
	/// Passes the string index of every record with id 253 to options; every other record is
	/// skipped.
	/// </summary>
	public void EmitRecordOffsets(DisplayOptions2 options)
	{
		int offset = 0;
		int labelRecordId = 253;
		while (offset < Size)
		{
			int id = buffer.ReadInt16(offset);
			int length = buffer.ReadInt16(offset + 2);
			if (id == labelRecordId)
			{
				int index = CellRecord2.ReadStringIndex(buffer, offset, GetContext());
				options.AddReference(index);
			}
			offset += length + 4;
		}
	}

	/// <summary>
	/// Deletes the records covering first..last, clipped to the bounds, then reduces Size and
	/// rescans the headers. It does nothing when the bounds are unset, the clipped range is empty,
	/// or FindSpan returns an empty range.
	/// </summary>
	public void ApplyClipRange(int first, int last, int sheetIndex)
	{
		if (minOffset < 0)
		{
			return;
		}
		first = Math.Max(minOffset, first);
		last = Math.Min(maxOffset, last);
		if (first > last)
		{
			return;
		}
		SetLocked(false, sheetIndex);
		Point span = FindSpan(first, last, out first, out last);
		int start = span.X;
		int end = span.Y;
		int removed = end - start;
		if (removed <= 0)
		{
			return;
		}
		// With no bytes after the range, reducing Size alone drops the records.
		int tail = Size - end;
		if (tail > 0)
		{
			buffer.SetRange(start, end, tail);
		}
		Size -= removed;
		ScanHeaders();
	}

	/// <summary>
	/// Returns FindRecordIndex's offset and discards recordOffset, including that method's removal
	/// of a following StringValue.
	/// </summary>
	private int ReadRecordAt(int index)
	{
		int recordOffset;
		return FindRecordIndex(index, out recordOffset);
	}

	/// <summary>
	/// Returns -1 unless index lies within the bounds, is found, and is kind 6. Otherwise
	/// recordOffset receives that record, and the return value is the offset just past its trailing
	/// record, where new trailing data can go.
	/// </summary>
	private int FindRecordIndex(int index, out int recordOffset)
	{
		recordOffset = -1;
		if (index < minOffset || index > maxOffset)
		{
			return -1;
		}
		bool found;
		int offset = Locate(index, out found);
		if (!found)
		{
			return -1;
		}
		if (buffer.ReadInt16(offset) != 6)
		{
			return -1;
		}
		recordOffset = offset;
		offset = NextEntryOffset(offset);
		if (offset >= Size)
		{
			return offset;
		}
		RecordKind2 kind = (RecordKind2)buffer.ReadInt16(offset);
		// A directly following StringValue is removed and its old offset returned; a SharedFormula
		// is skipped instead.
		if (kind == RecordKind2.StringValue)
		{
			ShiftRecordsAfter(offset);
			return offset;
		}
		if (kind != RecordKind2.SharedFormula)
		{
			return offset;
		}
		return NextEntryOffset(offset);
	}

	/// <summary>
	/// Removes the single record at offset. The bytes after it slide down by its length + 4 and
	/// Size shrinks by the same amount; for example, a 6-byte body removes 10 bytes.
	/// </summary>
	private void ShiftRecordsAfter(int offset)
	{
		// A removal before MarkStart shifts the marked record, so the cached mark is dropped; a
		// removal at or after it leaves the mark.
		if (offset < MarkStart)
		{
			MarkStart = -1;
			MarkEnd = -1;
		}
		int length = buffer.ReadInt16(offset + 2) + 4;
		int tail = Size - offset - length;
		if (tail > 0)
		{
			buffer.SetRange(offset, offset + length, tail);
		}
		Size -= length;
	}

	/// <summary>
	/// For positions block.Top() through block.Level(), each Merged record holding exactly one
	/// Numeric token gets tokens from ExcelReferenceParser.BuildTokens and is re-serialized. The
	/// walk stops at the first position past block.Level(). StringValue and SharedFormula records
	/// are stepped over without reading a position.
	/// </summary>
	public void BuildRecords(Document2 document, RecordBlock2 block)
	{
		int sheetIndex = document.Owner().GetIndex();
		if (IsLocked())
		{
			SetLocked(false, sheetIndex);
		}
		if (minOffset > block.Level())
		{
			return;
		}
		if (maxOffset < block.Top())
		{
			return;
		}
		bool found;
		int offset = Locate(block.Top(), out found);
		int row = -1;
		while (offset < Size)
		{
			RecordKind2 kind = (RecordKind2)buffer.ReadInt16(offset);
			int length = buffer.ReadInt16(offset + 2);
			if (kind != RecordKind2.StringValue && kind != RecordKind2.SharedFormula)
			{
				row = ReadPointer(offset);
				if (row > block.Level())
				{
					return;
				}
				if (row >= block.Top() && kind == RecordKind2.Merged)
				{
					CellBuffer cell = (CellBuffer)RecordFactory2.ReadRecord(buffer, offset, GetContext());
					FormulaToken[] tokens = cell.Tokens();
					if (tokens != null && tokens.Length == 1 && tokens[0].Kind() == TokenKind3.Numeric)
					{
						tokens = ExcelReferenceParser.BuildTokens(block, document, ((DataRecordBase)cell).LeftValue(), row);
						cell.Entries(tokens);
						int newLength = ((RecordBase2)cell).GetSize(GetContext());
						InsertNode(offset, length + 4, newLength + 4, (RecordBase2)cell, sheetIndex);
						// Advancing by the new length keeps the walk aligned after a size change.
						length = newLength;
					}
				}
			}
			offset += length + 4;
		}
	}

	/// <summary>
	/// Adds rowShift to the bounds and to each record's ReadPointer slot, and columnShift to the
	/// field at +4. MultiBlank and MultiNumber bodies are also passed to
	/// MultiCellRecord.OffsetRows. SharedFormula records are decoded, shifted through their
	/// accessors and rewritten.
	/// </summary>
	public void ShiftBounds(int columnShift, int rowShift, int sheetIndex)
	{
		int offset = 0;
		minOffset += rowShift;
		maxOffset += rowShift;
		while (offset < Size)
		{
			RecordKind2 kind = (RecordKind2)buffer.ReadInt16(offset);
			int length = buffer.ReadInt16(offset + 2);
			if (kind != RecordKind2.StringValue)
			{
				if (kind != RecordKind2.SharedFormula)
				{
					int column = ReadOffset(offset);
					WriteOffset(offset, column + columnShift);
					int row = ReadPointer(offset);
					WriteRecordFlag(offset, row + rowShift);
					if (kind == RecordKind2.MultiBlank || kind == RecordKind2.MultiNumber)
					{
						MultiCellRecord.OffsetRows(buffer, offset, length, GetContext(), rowShift);
					}
				}
				else
				{
					StoredRecord record = (StoredRecord)RecordFactory2.ReadRecord(buffer, offset, GetContext());
					record.Left(record.Top() + rowShift);
					record.Width(record.Weight() + rowShift);
					record.Height(record.Depth() + columnShift);
					record.Top(record.Offset() + columnShift);
					int total = length + 4;
					// The old and new sizes are equal, so InsertNode rewrites in place and length
					// stays valid for the advance.
					InsertNode(offset, total, total, (RecordBase2)record, sheetIndex);
				}
			}
			offset += length + 4;
		}
	}

	/// <summary>
	/// Acts only on a kind-6 record whose first token is a CellRecord3; that token's Row and Column
	/// are set and the record is rewritten. Every other case returns silently.
	/// </summary>
	public void WriteRecordFields(int index, int row, int column, int sheetIndex)
	{
		bool found;
		int offset = Locate(index, out found);
		if (!found)
		{
			return;
		}
		if (buffer.ReadInt16(offset) != 6)
		{
			return;
		}
		CellBuffer cell = RecordFactory2.ReadRecord(buffer, offset, GetContext()) as CellBuffer;
		FormulaToken[] tokens = cell.Tokens();
		if (tokens == null || tokens.Length == 0)
		{
			return;
		}
		CellRecord3 reference = tokens[0] as CellRecord3;
		if (reference == null)
		{
			return;
		}
		reference.Row = row;
		((CellRef)reference).Column = column;
		cell.Entries(tokens);
		int length = ((RecordBase2)cell).GetSize(GetContext()) + 4;
		InsertNode(offset, length, length, (RecordBase2)cell, sheetIndex);
	}

	/// <summary>
	/// A record other than Merged at index throws. A kind-545 record right after it is removed, and
	/// a non-null record is inserted in its place, so passing null only removes it.
	/// </summary>
	public void WriteRecordObject(int index, StoredRecord record, int sheetIndex)
	{
		bool found;
		int offset = Locate(index, out found);
		if (!found)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 17), index, Module.Decode("", 17));
		}
		RecordKind2 kind = (RecordKind2)buffer.ReadInt16(offset);
		if (kind != RecordKind2.Merged)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 17), kind, Module.Decode("", 17));
		}
		offset = NextEntryOffset(offset);
		if (offset < Size && buffer.ReadInt16(offset) == 545)
		{
			ShiftRecordsAfter(offset);
		}
		if (record == null)
		{
			return;
		}
		int length = 4 + ((RecordBase2)record).GetSize(GetContext());
		InsertNode(offset, 0, length, (RecordBase2)record, sheetIndex);
	}

	/// <summary>
	/// Switches bus between 4 and 8: mode 4 runs RewriteEntries and 8 runs Rebuild(value). Other
	/// modes throw NotSupportedException, and the current mode does nothing. bus changes only after
	/// the conversion returns.
	/// </summary>
	public void SetPendingOffset(int mode, int value)
	{
		if (bus == mode)
		{
			return;
		}
		switch (mode)
		{
		case 4:
			RewriteEntries();
			break;
		case 8:
			Rebuild(value);
			break;
		default:
			throw new NotSupportedException();
		}
		bus = mode;
	}

	/// <summary>
	/// A missing index gets a new Blank entry carrying value as its checksum, added through
	/// SetEntry. MultiBlank and MultiNumber records take value in index's slot with 6- or 2-byte
	/// strides, and any other record takes it through WriteUShortAt.
	/// </summary>
	public void InsertRecordSpan(int column, int index, int value, int sheetIndex)
	{
		bool found;
		int offset = Locate(index, out found);
		if (!found)
		{
			CellAddress entry = InteropHelpers.CreateSizedCoder(column, index, RecordKind2.Blank);
			entry.SetChecksum((ushort)value);
			SetEntry(index, entry, sheetIndex);
			return;
		}
		RecordKind2 kind = (RecordKind2)buffer.ReadInt16(offset);
		if (kind == RecordKind2.MultiBlank)
		{
			WriteIndexedShort(offset, (ushort)value, index, 6);
			return;
		}
		if (kind == RecordKind2.MultiNumber)
		{
			WriteIndexedShort(offset, (ushort)value, index, 2);
			return;
		}
		WriteUShortAt(offset, (ushort)value);
	}

	/// <summary>
	/// Writes the slot ReadPointer reads; outside Long context the value is truncated to 16 bits.
	/// </summary>
	private void WriteRecordFlag(int offset, int value)
	{
		if (GetContext() == SerializationContext.Long)
		{
			buffer.WriteInt32(offset + 4 + 4, value);
			return;
		}
		buffer.WriteUInt16(offset + 4 + 2, (ushort)value);
	}

	/// <summary>
	/// Replaces every header bit, the level bits included, with HeaderFlags.Default.
	/// </summary>
	public void ResetMode()
	{
		headerFlags = Header.HeaderFlags.Default;
	}

	/// <summary>
	/// FindRecordIndex runs before the null test and may already delete an existing StringValue, so
	/// a null text can still change the buffer. Otherwise the record's result is cleared and a new
	/// StringValue holding the text is inserted at the returned offset.
	/// </summary>
	public void WriteStringRecord(int index, string text, int sheetIndex)
	{
		int recordOffset;
		int offset = FindRecordIndex(index, out recordOffset);
		if (text == null)
		{
			return;
		}
		if (offset < 0)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 13), Module.Decode("", 13));
		}
		CellBuffer.ClearResult(buffer, recordOffset);
		CellNote note = (CellNote)RecordFactory2.Create(RecordKind2.StringValue);
		note.SetText(text);
		int length = note.GetSize(GetContext()) + 4;
		InsertNode(offset, 0, length, (RecordBase2)note, sheetIndex);
	}

	/// <summary>
	/// found is not checked, so the index must already exist. After writing the number, a following
	/// kind-519 record is dropped, or a kind-545 record is stepped over, before note is inserted.
	/// </summary>
	public void WriteNumericRecord(int index, double value, CellNote note, int sheetIndex)
	{
		bool found;
		int offset = Locate(index, out found);
		CellBuffer.WriteNumber(buffer, offset, GetContext(), value);
		offset += buffer.ReadInt16(offset + 2) + 4;
		if (offset < Size)
		{
			int id = buffer.ReadInt16(offset);
			if (id == 519)
			{
				ShiftRecordsAfter(offset);
			}
			else if (id == 545)
			{
				offset = NextEntryOffset(offset);
			}
		}
		if (note == null)
		{
			return;
		}
		int length = note.GetSize(GetContext()) + 4;
		InsertNode(offset, 0, length, (RecordBase2)note, sheetIndex);
	}

	/// <summary>
	/// Replaces the record at index with entry, inserts entry when none exists, and deletes the
	/// record when entry is null. Setting a Blank or Ephemeral entry turns Hidden on. UpdateBounds
	/// runs after the splice.
	/// </summary>
	private void SetEntryCore(int index, CellAddress entry, int sheetIndex)
	{
		if (entry != null && !IsHidden())
		{
			RecordKind2 entryKind = entry.Kind();
			if (entryKind == RecordKind2.Blank || entryKind == RecordKind2.Ephemeral)
			{
				SetHidden(true);
			}
		}
		bool found;
		int offset = Locate(index, out found);
		int removeLength = 0;
		if (!found)
		{
			// An insertion shifts later records, so the cached mark is dropped on a miss.
			MarkStart = -1;
			MarkEnd = -1;
		}
		else
		{
			removeLength = buffer.ReadInt16(offset + 2) + 4;
			int next = offset + removeLength;
			if (next < Size)
			{
				RecordKind2 nextKind = (RecordKind2)buffer.ReadInt16(next);
				if (nextKind == RecordKind2.SharedFormula)
				{
					int length = buffer.ReadInt16(next + 2) + 4;
					next += length;
					removeLength += length;
					if (next < Size)
					{
						nextKind = (RecordKind2)buffer.ReadInt16(next);
					}
				}
				// A following StringValue is removed too, except when the new entry is Merged,
				// which keeps it.
				if (nextKind == RecordKind2.StringValue && (entry == null || entry.Kind() != RecordKind2.Merged))
				{
					removeLength += buffer.ReadInt16(next + 2) + 4;
				}
			}
		}
		RecordBase2 record = (RecordBase2)entry;
		int newLength = record != null ? record.GetSize(GetContext()) + 4 : 0;
		InsertNode(offset, removeLength, newLength, record, sheetIndex);
		UpdateBounds(index, entry);
	}

	/// <summary>
	/// Clears the locked state before every replacement, so SetEntryCore always sees an unlocked
	/// buffer.
	/// </summary>
	public void SetEntry(int index, CellAddress entry, int sheetIndex)
	{
		if (IsLocked())
		{
			SetLocked(false, sheetIndex);
		}
		SetEntryCore(index, entry, sheetIndex);
	}

	/// <summary>
	/// Writes the first body field at +4, as 32 bits in Long context and otherwise truncated to 16
	/// bits.
	/// </summary>
	private void WriteOffset(int offset, int value)
	{
		if (GetContext() == SerializationContext.Long)
		{
			buffer.WriteInt32(offset + 4, value);
			return;
		}
		buffer.WriteUInt16(offset + 4, (ushort)value);
	}
}
