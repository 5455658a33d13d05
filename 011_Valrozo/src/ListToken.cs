using System;

/// <summary>
/// A memory area that did not fit (ptgMemNoMem): 4 unused bytes and the byte count of the tokens it encloses. It adds nothing to the formula text.
/// </summary>
internal class ListToken : FormulaToken
{
	private byte[] payload = new byte[6];

	internal static CellDescriptor[] a()
	{
		return new CellDescriptor[] { new CellDescriptor(TokenKind3.MemNoMemory), new CellDescriptor(TokenKind3.MemNoMemoryValue), new CellDescriptor(TokenKind3.MemNoMemoryArray) };
	}

	public ListToken()
	{
	}

	public ListToken(string text)
	{
		this.SetKind(TokenKind3.MemNoMemory);
	}

	public ListToken(BinaryAccessor data, int offset, SerializationContext context)
		: base(data, offset, context)
	{
	}

	public override int GetSize(SerializationContext context)
	{
		return 7;
	}

	public override void Read(BinaryAccessor data, ref int offset, SerializationContext context)
	{
		this.payload = new byte[6];
		for (int i = 0; i < this.payload.Length; i++)
		{
			this.payload[i] = data.ReadByte(offset++);
		}
	}

	public override byte[] Serialize(SerializationContext context)
	{
		byte[] bytes = base.Serialize(context);
		this.payload.CopyTo(bytes, 1);
		return bytes;
	}

	public override string FormatText(ExcelReferenceParser parser, int row, int column, bool r1c1)
	{
		return string.Empty;
	}
}
