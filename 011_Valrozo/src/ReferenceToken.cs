/// <summary>Missing argument of a function call (ptgMissArg): the kind byte alone; its text is empty.</summary>
internal class ReferenceToken : FormulaToken
{
	internal static CellDescriptor[] a()
	{
		return new CellDescriptor[] { new CellDescriptor(TokenKind3.MissingArgument) };
	}

	public ReferenceToken()
	{
	}

	public ReferenceToken(BinaryAccessor data, int offset, SerializationContext context)
		: base(data, offset, context)
	{
	}

	public override string FormatText(ExcelReferenceParser parser, int row, int column, bool r1c1)
	{
		return string.Empty;
	}
}
