using System;

/// <summary>
/// FtCmo [MS-XLS 2.5.140]: the common data of an object, the first subrecord of an OBJ record: the
/// object type (ot), its id, its option flags and 12 unused bytes.
/// </summary>
internal class LineFormat : Element2
{
	private const int DataSize = 18;

	// Flag bits: fLocked, fPrint, fUIObj, and the two bits Excel sets on notes, text boxes and drop-downs.
	private const int LockedBit = 0x0001;
	private const int PrintBit = 0x0010;
	private const int InterfaceBit = 0x0100;
	private const int AutoFillBit = 0x2000;
	private const int AutoLineBit = 0x4000;

	private byte[] reserved = new byte[DataSize - 6];

	public LineFormat()
		: base(EventKind.Line, new byte[DataSize])
	{
	}

	public LineFormat(EventKind kind, ushort length, byte[] data)
		: base(kind, length, data)
	{
		if (this.data.Length < DataSize)
		{
			byte[] full = new byte[DataSize];
			this.data.CopyTo(full, 0);
			this.data = full;
		}
		Array.Copy(this.data, 6, this.reserved, 0, this.reserved.Length);
	}

	protected override byte[] GetData()
	{
		Array.Copy(this.reserved, 0, this.data, 6, this.reserved.Length);
		return this.data;
	}

	public override object Clone()
	{
		LineFormat copy = (LineFormat)base.Clone();
		copy.reserved = (byte[])this.reserved.Clone();
		return copy;
	}

	/// <summary>The object type.</summary>
	internal ItemType g()
	{
		return (ItemType)BitConverter.ToUInt16(this.data, 0);
	}

	internal void a(ItemType value)
	{
		BitConverter.GetBytes((ushort)value).CopyTo(this.data, 0);
	}

	/// <summary>The object id.</summary>
	internal ushort i()
	{
		return BitConverter.ToUInt16(this.data, 2);
	}

	internal void a(ushort value)
	{
		BitConverter.GetBytes(value).CopyTo(this.data, 2);
	}

	private void SetFlag(int bit, bool value)
	{
		int flags = BitConverter.ToUInt16(this.data, 4);
		flags = value ? flags | bit : flags & ~bit;
		BitConverter.GetBytes((ushort)flags).CopyTo(this.data, 4);
	}

	internal void a(bool value)
	{
		this.SetFlag(AutoFillBit, value);
	}

	internal void b(bool value)
	{
		this.SetFlag(PrintBit, value);
	}

	internal void c(bool value)
	{
		this.SetFlag(LockedBit, value);
	}

	internal void d(bool value)
	{
		this.SetFlag(InterfaceBit, value);
	}

	internal void e(bool value)
	{
		this.SetFlag(AutoLineBit, value);
	}

	/// <summary>The 12 unused bytes after the flags; what is copied into them is written.</summary>
	internal byte[] c()
	{
		return this.reserved;
	}
}
