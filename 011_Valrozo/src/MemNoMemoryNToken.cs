using System;

/// <summary>
/// A memory area of a relative formula that did not fit (ptgMemNoMemN):  the byte count of the tokens it encloses. It adds nothing to the formula text.
/// </summary>
internal class MemNoMemoryNToken : FormulaToken
{
	private byte[] payload = new byte[2];

	internal static CellDescriptor[] a()
	{
		return new CellDescriptor[] { new CellDescriptor(TokenKind3.MemNoMemoryN), new CellDescriptor(TokenKind3.MemNoMemoryNValue), new CellDescriptor(TokenKind3.MemNoMemoryNArray) };
	}

	public MemNoMemoryNToken()
	{
	}

	public MemNoMemoryNToken(string text)
	{
		this.SetKind(TokenKind3.MemNoMemoryN);
	}

	public MemNoMemoryNToken(BinaryAccessor data, int offset, SerializationContext context)
		: base(data, offset, context)
	{
	}

	public override int GetSize(SerializationContext context)
	{
		return 3;
	}

	public override void Read(BinaryAccessor data, ref int offset, SerializationContext context)
	{
		this.payload = new byte[2];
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
