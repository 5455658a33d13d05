using System;

/// <summary>
/// A error in a memory area (ptgMemErr): 4 unused bytes and the byte count of the tokens it encloses. It adds nothing to the formula text.
/// </summary>
internal class DataToken : FormulaToken
{
	private byte[] payload = new byte[6];

	internal static CellDescriptor[] a()
	{
		return new CellDescriptor[] { new CellDescriptor(TokenKind3.MemError), new CellDescriptor(TokenKind3.MemErrorValue), new CellDescriptor(TokenKind3.MemErrorArray) };
	}

	public DataToken()
	{
	}

	public DataToken(string text, Document2 document)
	{
		this.SetKind(TokenKind3.MemError);
	}

	public DataToken(BinaryAccessor data, int offset, SerializationContext context)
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
