using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// Members of the row's cell records (<see cref="BinaryTableReader"/>) that the row store (<see cref="CellRow"/>) and
/// the sheet call under short names: whether a column holds a cell, copies of the row, the records of some of its
/// columns, appending read bytes, the row's own format, and moving the records' cell formats to new indexes.
/// </summary>
internal partial class BinaryTableReader
{
	/// <summary>Whether a record stands for the cell in <paramref name="column"/> (0-based).</summary>
	internal bool u(int column)
	{
		bool found;
		this.Locate(column, out found);
		return found;
	}

	/// <summary>A copy whose records lie in a buffer of the given heap.</summary>
	internal object b(IntPtr heap)
	{
		BinaryTableReader copy = (BinaryTableReader)this.MemberwiseClone();
		copy.AllocateBuffer(heap);
		if (this.buffer != null && this.Size > 0)
		{
			copy.buffer.ClearAt(this.Size);
			this.buffer.CopyTo2(0, copy.buffer, 0, this.Size);
		}
		return copy;
	}

	/// <summary>
	/// A copy for another sheet or workbook: the cell formats, strings and names its records refer to are moved
	/// by the maps (<see cref="MergeSections"/>).
	/// </summary>
	internal BinaryTableReader b(DisplayOptions2 source, DisplayOptions2 target, Dictionary<int, int> indexMap, Hashtable styleMap, IDictionary nameMap, IDictionary formatMap)
	{
		BinaryTableReader copy = (BinaryTableReader)this.Clone();
		copy.MergeSections(source, target, indexMap, styleMap, nameMap, formatMap);
		return copy;
	}

	/// <summary>Sets the record of the cell in <paramref name="column"/> (0-based).</summary>
	internal void b(int column, CellAddress entry, int sheetIndex)
	{
		this.SetEntry(column, entry, sheetIndex);
	}

	/// <summary>Appends <paramref name="count"/> bytes of records read from a stream.</summary>
	internal void a(int count, byte[] data, int capacity)
	{
		this.PadTo(this.Size + count, capacity);
		this.buffer.WriteByteRange(this.Size, data, 0, count);
		this.Size += count;
		this.ScanHeaders();
	}

	/// <summary>The records of the columns from <paramref name="first"/> to <paramref name="last"/> (0-based) as a row of their own, or null.</summary>
	internal BinaryTableReader c(int first, int last, int capacity)
	{
		int spanStart;
		int spanEnd;
		Point span = this.FindSpan(first, last, out spanStart, out spanEnd);
		if (spanStart < 0 || span.Y <= span.X)
		{
			return null;
		}
		BinaryTableReader part = (BinaryTableReader)this.MemberwiseClone();
		part.buffer = this.CopyBytes(span.X, span.Y - span.X);
		part.Size = span.Y - span.X;
		part.minOffset = spanStart;
		part.maxOffset = spanEnd;
		part.MarkStart = -1;
		part.MarkEnd = -1;
		return part;
	}

	/// <summary>Takes another row's height, cell format and options.</summary>
	internal void CopyFrom(BinaryTableReader source)
	{
		this.maxSize = source.maxSize;
		this.sectionIndex = source.sectionIndex;
		this.headerFlags = source.headerFlags;
	}

	internal void a(Header header, bool bounds)
	{
		this.LoadHeader(header, bounds);
	}

	/// <summary>The ROW record of the row at <paramref name="row"/> (0-based), as the row's fields give it.</summary>
	internal Header CreateHeader(int row)
	{
		Header header = new Header();
		header.Assign(row, Math.Max(this.minOffset, 0), this.maxOffset < 0 ? 0 : this.maxOffset + 1, this.maxSize, (int)this.headerFlags, this.sectionIndex);
		return header;
	}

	/// <summary>Bytes the row's cell records take, their headers included.</summary>
	internal int GetRecordsSize()
	{
		this.Prepare();
		return this.Size;
	}

	/// <summary>Gives the row its own cell format (the ROW record's XF, with fGhostDirty).</summary>
	internal void c(ushort style)
	{
		this.SetSectionIndex(style);
		this.SetSigned(true);
	}

	/// <summary>The cell formats of the row and its records move by the map (old index to new).</summary>
	internal void ApplyRelocations(IDictionary map, int capacity)
	{
		this.MoveFormats(delegate(int index) { return map.Contains(index) ? (int)map[index] : index; });
	}

	/// <summary>The cell formats of the row and its records move by the array (new index at the old one).</summary>
	internal void ApplyIndexedRelocations(int[] indexes, int capacity)
	{
		this.MoveFormats(delegate(int index) { return index < indexes.Length ? indexes[index] : index; });
	}

	private void MoveFormats(Converter<int, int> move)
	{
		if (this.IsSigned())
		{
			this.SetSectionIndex((ushort)move(this.GetSectionIndex()));
		}
		int width = this.GetContext() == SerializationContext.Long ? 4 : 2;
		int offset = 0;
		while (offset < this.Size)
		{
			RecordKind2 kind = (RecordKind2)this.buffer.ReadInt16(offset);
			int length = this.buffer.ReadUInt16(offset + 2);
			if (kind == RecordKind2.@do || kind == RecordKind2.dn)
			{
				// MULRK and MULBLANK: a format for each cell, after the row and first column, before the last column.
				int step = kind == RecordKind2.@do ? 6 : 2;
				int end = offset + 4 + length - width;
				for (int at = offset + 4 + 2 * width; at < end; at += step)
				{
					this.buffer.WriteUInt16(at, (ushort)move(this.buffer.ReadUInt16(at)));
				}
			}
			else if (kind != RecordKind2.fi && kind != RecordKind2.a)
			{
				this.WriteUShortAt(offset, (ushort)move(this.ReadHeaderWord(offset, false)));
			}
			offset += length + 4;
		}
	}
}

/// <summary>The multiple-cell records (MULRK, MULBLANK) in a row's records.</summary>
internal static class MultiCellRecord
{
	/// <summary>Moves the last column a record at <paramref name="offset"/> ends with, as its first column was moved.</summary>
	internal static void OffsetRows(BinaryAccessor buffer, int offset, int length, SerializationContext context, int shift)
	{
		int width = context == SerializationContext.Long ? 4 : 2;
		int at = offset + 4 + length - width;
		if (width == 4)
		{
			buffer.WriteInt32(at, buffer.ReadInt32(at) + shift);
		}
		else
		{
			buffer.WriteUInt16(at, (ushort)(buffer.ReadUInt16(at) + shift));
		}
	}
}
