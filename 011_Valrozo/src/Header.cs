using System;

/// <summary>
/// 0x0208 ROW [MS-XLS 2.4.221]: the row, its first and past-last used column, its height, the
/// options (outline level, collapsed, zero height, custom height, formatted) and the row's XF.
/// </summary>
internal class Header : RecordBase2, CellHandle
{
	/// <summary>The options word (low 16 bits) and the XF word (high 16 bits) as one value.</summary>
	[Flags]
	internal enum HeaderFlags
	{
		Default = 0x100,
		b = 0x10,
		g = 0x20,
		a = 0x40,
		c = 0x80,
		d = 0x100,
		e = 0x10000000,
		f = 0x20000000,
	}

	private const int RecordSize = 16;

	private int row;
	private ushort firstColumn;
	private ushort lastColumn;
	private ushort height = 0xFF;
	private ushort options = (ushort)HeaderFlags.Default;
	private ushort format;

	public Header()
	{
		this.SetRecordType(520);
	}

	internal override int GetSize(SerializationContext context)
	{
		return context == SerializationContext.Long ? RecordSize + 2 : RecordSize;
	}

	internal override int GetFixedSize()
	{
		return RecordSize;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		int start = offset;
		if (context == SerializationContext.Long)
		{
			accessor.WriteInt32(offset, this.row);
			offset += 4;
		}
		else
		{
			accessor.WriteUInt16(offset, (ushort)this.row);
			offset += 2;
		}
		accessor.WriteUInt16(offset, this.firstColumn);
		accessor.WriteUInt16(offset + 2, this.lastColumn);
		accessor.WriteUInt16(offset + 4, this.height);
		accessor.WriteInt32(offset + 6, 0);
		accessor.WriteUInt16(offset + 10, this.options);
		accessor.WriteUInt16(offset + 12, this.format);
		this.dataSize = offset + 14 - start;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		if (context == SerializationContext.Long)
		{
			this.row = accessor.ReadInt32(offset);
			offset += 4;
		}
		else
		{
			this.row = accessor.ReadUInt16(offset);
			offset += 2;
		}
		this.firstColumn = accessor.ReadUInt16(offset);
		this.lastColumn = accessor.ReadUInt16(offset + 2);
		this.height = accessor.ReadUInt16(offset + 4);
		this.options = accessor.ReadUInt16(offset + 10);
		this.format = accessor.ReadUInt16(offset + 12);
	}

	/// <summary>Sets the whole record: row, first and past-last used column, height, options and XF word (as <see cref="r"/> gives them) and XF.</summary>
	internal void Assign(int row, int firstColumn, int lastColumn, int height, int flags, int format)
	{
		this.row = row;
		this.firstColumn = (ushort)firstColumn;
		this.lastColumn = (ushort)lastColumn;
		this.height = (ushort)height;
		this.options = (ushort)(flags & 0xFFFF);
		this.format = (ushort)((format & 0x0FFF) | ((flags >> 16) & 0xF000));
	}

	/// <summary>The row (0-based).</summary>
	public int q()
	{
		return this.row;
	}

	public void SetRowIndex(ushort value)
	{
		this.row = value;
	}

	/// <summary>First used column.</summary>
	public int m()
	{
		return this.firstColumn;
	}

	/// <summary>One past the last used column.</summary>
	public int a()
	{
		return this.lastColumn;
	}

	/// <summary>Height in twips.</summary>
	public int g()
	{
		return this.height;
	}

	public void SetSectionIndex(ushort value)
	{
		this.height = value;
	}

	/// <summary>The options and the XF word, as <see cref="HeaderFlags"/> reads them.</summary>
	public int r()
	{
		return this.options | (this.format & 0xF000) << 16;
	}

	/// <summary>The row's XF (with the formatted option, see <see cref="g(bool)"/>).</summary>
	public int o()
	{
		return this.format & 0x0FFF;
	}

	public void e(ushort value)
	{
		this.format = (ushort)((this.format & 0xF000) | (value & 0x0FFF));
	}

	public void SetStyleIndex(ushort value)
	{
		this.e(value);
	}

	/// <summary>Whether the row's XF applies (fGhostDirty).</summary>
	public void g(bool value)
	{
		this.SetOption(HeaderFlags.c, value);
	}

	public void SetCollapsed(bool value)
	{
		this.SetOption(HeaderFlags.b, value);
	}

	ushort CellHandle.Level() { return (ushort)this.o(); }
	void CellHandle.SetLevel(ushort value) { this.e(value); }
	ushort CellHandle.MaxSize() { return this.lastColumn; }
	void CellHandle.SetMaxSize(ushort value) { this.lastColumn = value; }
	bool CellHandle.IsCollapsed() { return (this.options & (int)HeaderFlags.b) != 0; }
	void CellHandle.SetCollapsed(bool value) { this.SetCollapsed(value); }
	/// <summary>Zero height (fDyZero).</summary>
	bool CellHandle.IsHidden() { return (this.options & (int)HeaderFlags.g) != 0; }
	void CellHandle.SetHidden(bool value) { this.SetOption(HeaderFlags.g, value); }
	ushort CellHandle.SectionIndex() { return this.height; }
	void CellHandle.SetSectionIndex(ushort value) { this.SetSectionIndex(value); }

	private void SetOption(HeaderFlags mask, bool value)
	{
		this.options = value ? (ushort)(this.options | (int)mask) : (ushort)(this.options & ~(int)mask);
	}
}
