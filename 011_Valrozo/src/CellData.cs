/*
 * Holds one column-run record as five 16-bit fields, which WriteFields and ReadFields move as a
 * 12-byte body; many public methods are aliases for the same fields. Width, format and options
 * alone decide CompareTo, so runs over different columns can compare equal. The explicit
 * CellHandle members expose format, last column, collapsed, hidden and outline level, and some of
 * them reach different fields than public methods with the same name.
 */
using System;

/// <summary>
/// 0x007D COLINFO [MS-XLS 2.4.53]: a run of columns with the same width (1/256 of a character),
/// XF and options (hidden, custom width, best fit, outline level, collapsed).
/// </summary>
internal class CellData : RecordBase2, IComparable, CellHandle
{
	/// <summary>
	/// Five words plus a zero word at offset 10 that ReadFields does not read.
	/// </summary>
	private const int RecordSize = 12;
	private const ushort Hidden = 0x0001;
	private const ushort CustomWidth = 0x0002;
	private const ushort Collapsed = 0x1000;
	private const ushort LevelMask = 0x0700;

	private ushort firstColumn;
	private ushort lastColumn;
	private ushort width = 0x0924;
	private ushort format;
	private ushort options;

	public CellData()
	{
		// 125 is 0x007D, the type named in the summary.
		this.SetRecordType(125);
	}

	internal override int GetFixedSize()
	{
		return RecordSize;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		accessor.WriteUInt16(offset, this.firstColumn);
		accessor.WriteUInt16(offset + 2, this.lastColumn);
		accessor.WriteUInt16(offset + 4, this.width);
		accessor.WriteUInt16(offset + 6, this.format);
		accessor.WriteUInt16(offset + 8, this.options);
		accessor.WriteUInt16(offset + 10, 0);
		this.dataSize = RecordSize;
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.firstColumn = accessor.ReadUInt16(offset);
		this.lastColumn = accessor.ReadUInt16(offset + 2);
		this.width = accessor.ReadUInt16(offset + 4);
		this.format = accessor.ReadUInt16(offset + 6);
		this.options = accessor.ReadUInt16(offset + 8);
	}

	/// <summary>0 when both have the same width, XF and options.</summary>
	public int CompareTo(object other)
	{
		CellData data = other as CellData;
		if (data == null)
		{
			// A null or non-CellData argument always sorts this run after it.
			return 1;
		}
		// Width is compared first, then format, then options; the column range never enters the
		// comparison.
		if (this.width != data.width)
		{
			return this.width.CompareTo(data.width);
		}
		if (this.format != data.format)
		{
			return this.format.CompareTo(data.format);
		}
		return this.options.CompareTo(data.options);
	}

	public int CompareTo(CellData other)
	{
		return this.CompareTo((object)other);
	}

	#region Columns

	public int b() { return this.firstColumn; }
	public int GetFirstIndex() { return this.firstColumn; }
	/// <summary>
	/// b(ushort) sets the first column while b(bool) sets collapsed, so the argument type picks the
	/// field.
	/// </summary>
	public void b(ushort value) { this.firstColumn = value; }
	public void SetFirstColumn(ushort value) { this.firstColumn = value; }
	/// <summary>
	/// This sets the first column, while CellHandle.SetMaxSize sets the last.
	/// </summary>
	public void SetMaxSize(ushort value) { this.firstColumn = value; }

	public int i() { return this.lastColumn; }
	public int GetLastIndex() { return this.lastColumn; }
	public void d(ushort value) { this.lastColumn = value; }
	public void SetLastColumn(ushort value) { this.lastColumn = value; }

	#endregion

	#region Width

	public int k() { return this.width; }
	public int GetWidth() { return this.width; }
	public int Height() { return this.width; }

	public void c(ushort value)
	{
		this.width = value;
		// A width set through c or its aliases also marks the width as custom; ReadFields keeps
		// options as read.
		this.options |= CustomWidth;
	}

	public void SetWidth(ushort value) { this.c(value); }
	public void SetHeight(ushort value) { this.c(value); }
	public void SetSectionIndex(ushort value) { this.c(value); }

	#endregion

	#region Format and options

	public int d() { return this.format; }
	public int GetStyleIndex() { return this.format; }
	public void e(ushort value) { this.format = value; }
	public void SetStyleIndex(ushort value) { this.format = value; }
	public void SetFormatIndex(ushort value) { this.format = value; }

	public bool l() { return (this.options & Hidden) != 0; }

	public void a(bool hidden)
	{
		this.options = hidden ? (ushort)(this.options | Hidden) : (ushort)(this.options & ~Hidden);
	}

	public void SetHidden(bool value) { this.a(value); }

	/// <summary>Outline level (0-7).</summary>
	public int h() { return (this.options & LevelMask) >> 8; }

	public void a(ushort level)
	{
		// Only 3 bits are kept, so level 9 is stored as 1.
		this.options = (ushort)((this.options & ~LevelMask) | ((level & 7) << 8));
	}

	public void b(bool collapsed)
	{
		this.options = collapsed ? (ushort)(this.options | Collapsed) : (ushort)(this.options & ~Collapsed);
	}

	public void ResetOptions()
	{
		// Clears hidden, custom width, level and collapsed together.
		this.options = 0;
	}

	#endregion

	#region The column run as a format handle: its cell format, last column, collapsed, hidden, outline level

	ushort CellHandle.Level() { return this.format; }
	void CellHandle.SetLevel(ushort value) { this.format = value; }
	ushort CellHandle.MaxSize() { return this.lastColumn; }
	void CellHandle.SetMaxSize(ushort value) { this.lastColumn = value; }
	bool CellHandle.IsCollapsed() { return (this.options & Collapsed) != 0; }
	void CellHandle.SetCollapsed(bool value) { this.b(value); }
	bool CellHandle.IsHidden() { return this.l(); }
	void CellHandle.SetHidden(bool value) { this.a(value); }
	ushort CellHandle.SectionIndex() { return (ushort)this.h(); }
	/// <summary>
	/// The public SetSectionIndex sets the width, but this one stores an outline level through
	/// a(ushort).
	/// </summary>
	void CellHandle.SetSectionIndex(ushort value) { this.a(value); }

	#endregion
}
