using System;

/// <summary>
/// FtLbsData [MS-XLS 2.5.147]: the list data of a list or drop-down object. A new one has no formula
/// and no items; its drop-down data [MS-XLS 2.5.80 LbsDropData] follows the 12-byte head and holds the
/// filtered flag.
/// </summary>
internal class OptionSet2 : Element2
{
	private const int DropDataOffset = 12;
	private const int FilteredBit = 0x08;

	public OptionSet2()
		: base(EventKind.Continue, CreateDefault())
	{
	}

	public OptionSet2(EventKind kind, ushort length, byte[] data)
		: base(kind, length, data)
	{
	}

	private static byte[] CreateDefault()
	{
		byte[] data = new byte[20];
		// cbFContinued must not be 0 and is ignored; the drop-down shows 8 lines.
		BitConverter.GetBytes((ushort)0x1FEE).CopyTo(data, 0);
		BitConverter.GetBytes((ushort)8).CopyTo(data, DropDataOffset + 2);
		return data;
	}

	private int DropFlagsOffset()
	{
		// The head: cbFContinued, the formula (its length and bytes), cLines, iSel, flags, idEdit.
		int formulaLength = this.data.Length >= 4 ? BitConverter.ToUInt16(this.data, 2) : 0;
		return DropDataOffset + formulaLength;
	}

	/// <summary>Whether the drop-down filters its column.</summary>
	internal bool c()
	{
		int offset = this.DropFlagsOffset();
		return offset < this.data.Length && (this.data[offset] & FilteredBit) != 0;
	}

	internal void a(bool value)
	{
		int offset = this.DropFlagsOffset();
		if (offset >= this.data.Length)
		{
			return;
		}
		this.data[offset] = (byte)(value ? this.data[offset] | FilteredBit : this.data[offset] & ~FilteredBit);
	}
}
