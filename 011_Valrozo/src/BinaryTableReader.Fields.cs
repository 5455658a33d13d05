using System;

/// <summary>
/// The declarations of <see cref="BinaryTableReader"/> that are lost: the row's cell records as one buffer of
/// BIFF records, its used columns, the ROW record's options, height and cell format, and the members that
/// make, unpack and release that buffer.
/// </summary>
internal partial class BinaryTableReader
{
	/// <summary>The pairs of a multi-cell record kind (MULBLANK, MULRK) and the single-cell kind it holds (BLANK, RK).</summary>
	private static RecordKind2[] Signatures;

	/// <summary>The ids of MULBLANK and MULRK.</summary>
	private static short[] pairCodes;

	/// <summary>The cell records, one after another: id, length, body.</summary>
	private BinaryAccessor buffer;

	/// <summary>Bytes of <see cref="buffer"/> in use.</summary>
	private int Size;

	/// <summary>First and last used column (0-based), -1 while the row holds no cell.</summary>
	private int minOffset = -1;
	private int maxOffset = -1;

	/// <summary>The ROW record's options: outline level, collapsed, hidden, custom height, formatted.</summary>
	private Header.HeaderFlags headerFlags = Header.HeaderFlags.Default;

	private RecordFlags flags;

	/// <summary>Bytes of a row or column field in the records of <see cref="buffer"/>: 4 as in BIFF8, 8 as in Office Open XML.</summary>
	private int bus = 4;

	/// <summary>Column and offset of the record found last, where the next search starts.</summary>
	private int MarkStart = -1;
	private int MarkEnd = -1;

	/// <summary>The row's cell format (XF).</summary>
	private ushort sectionIndex;

	/// <summary>The row's height in twips.</summary>
	private ushort maxSize = 255;

	private int recordCount;

	private SerializationContext context;

	internal BinaryTableReader(int row, int sheetIndex, int styleIndex)
	{
		this.sectionIndex = (ushort)styleIndex;
	}

	/// <summary>Makes the buffer from the heap that the workbook allocates from.</summary>
	internal void a(IntPtr heap)
	{
		this.AllocateBuffer(heap);
	}

	private void AllocateBuffer(IntPtr heap)
	{
		this.buffer = OwnerContext.Create(heap, this.GetContext());
	}

	/// <summary>Brings the records into the BIFF8 form they are written in.</summary>
	private void Prepare()
	{
		this.RewriteEntries();
	}

	/// <summary>Takes the column of a record into the used columns.</summary>
	private void i(int column)
	{
		this.ExtendRange(column, column);
	}

	private void UpdateBounds(int column, CellAddress entry)
	{
		this.ExtendRange(column, column);
	}

	/// <summary>An empty multi-cell record for cells of <paramref name="kind"/>.</summary>
	private IWorksheetCollection CreateCollection(RecordKind2 kind)
	{
		for (int i = 0; i < Signatures.Length; i += 2)
		{
			if (Signatures[i + 1] == kind)
			{
				return (IWorksheetCollection)RecordFactory2.Create(Signatures[i]);
			}
		}
		throw new ArgumentOutOfRangeException("kind");
	}

	/// <summary>The multi-cell record at <paramref name="offset"/> when it is of the kind of <paramref name="segment"/>.</summary>
	private IWorksheetCollection a(int offset, MulBlankRecord source, RunSegment segment, out int length)
	{
		length = this.buffer.ReadUInt16(offset + 2) + 4;
		if ((RecordKind2)this.buffer.ReadInt16(offset) != ((CellAddress)segment).GetKind())
		{
			return null;
		}
		return (IWorksheetCollection)this.GetNode(offset);
	}

	private void Unlock(bool locked, int capacity) { this.SetLocked(locked, capacity); }
	private void a(bool locked, int capacity) { this.SetLocked(locked, capacity); }
	private void SetSearchOptions(bool locked, int capacity) { this.SetLocked(locked, capacity); }

	/// <summary>
	/// Sets whether the row holds multi-cell records (MULBLANK, MULRK); clearing it splits each of them into the
	/// single-cell records (BLANK, RK) that the cell members read and write one by one.
	/// </summary>
	public void SetLocked(bool locked, int capacity)
	{
		if (locked || !this.IsLocked())
		{
			this.SetLocked(locked);
			return;
		}
		int width = this.bus / 2;
		int position = 0;
		while (position < this.Size)
		{
			RecordKind2 kind = (RecordKind2)this.buffer.ReadInt16(position);
			int length = this.buffer.ReadUInt16(position + 2);
			if (kind != Signatures[0] && kind != Signatures[2])
			{
				position += length + 4;
				continue;
			}
			RecordKind2 single = kind == Signatures[0] ? Signatures[1] : Signatures[3];
			int item = kind == Signatures[0] ? 2 : 6;
			int row = width == 4 ? this.buffer.ReadInt32(position + 4) : this.buffer.ReadUInt16(position + 4);
			int column = width == 4 ? this.buffer.ReadInt32(position + 4 + width) : this.buffer.ReadUInt16(position + 4 + width);
			int count = (length - 2 * width - 2) / item;
			int singleLength = 2 * width + item;
			byte[] cells = new byte[count * (singleLength + 4)];
			ByteBuffer target = new ByteBuffer(cells);
			for (int i = 0; i < count; i++)
			{
				int at = i * (singleLength + 4);
				target.WriteInt16(at, (short)single);
				target.WriteInt16(at + 2, (short)singleLength);
				if (width == 4)
				{
					target.WriteInt32(at + 4, row);
					target.WriteInt32(at + 8, column + i);
				}
				else
				{
					target.WriteInt16(at + 4, (short)row);
					target.WriteInt16(at + 6, (short)(column + i));
				}
				this.buffer.CopyTo2(position + 4 + 2 * width + i * item, target, at + 4 + 2 * width, item);
			}
			int growth = cells.Length - (length + 4);
			if (growth > 0)
			{
				this.PadTo(this.Size + growth, capacity);
			}
			int tail = this.Size - position - length - 4;
			if (tail > 0)
			{
				this.buffer.SetRange(position + cells.Length, position + length + 4, tail);
			}
			this.buffer.WriteByteRange(position, cells, 0, cells.Length);
			this.Size += growth;
			position += cells.Length;
		}
		this.MarkStart = -1;
		this.MarkEnd = -1;
		this.SetLocked(false);
	}

	public void Dispose()
	{
		if (this.buffer != null)
		{
			this.buffer.Dispose();
			this.buffer = null;
		}
		this.Size = 0;
		GC.SuppressFinalize(this);
	}

	/// <summary>A copy with its own buffer.</summary>
	public object Clone()
	{
		BinaryTableReader copy = (BinaryTableReader)this.MemberwiseClone();
		if (this.buffer != null)
		{
			copy.buffer = this.CopyBytes(0, this.Size);
		}
		return copy;
	}

	/// <summary>A new buffer holding <paramref name="count"/> bytes of this one from <paramref name="offset"/> (Duplicate gives an empty buffer of the same kind).</summary>
	private BinaryAccessor CopyBytes(int offset, int count)
	{
		BinaryAccessor copy = this.buffer.Duplicate();
		copy.ClearAt(Math.Max(count, 1));
		this.buffer.CopyTo2(offset, copy, 0, count);
		return copy;
	}
}
