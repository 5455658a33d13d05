/*
 * Formats a 3-D reference whose target no longer exists. It always renders the reference error
 * text, passed through QualifyName, whatever the cell position or reference style.
 */
using System.Globalization;

/// <summary>3-D reference to a deleted cell (ptgRefErr3d): the EXTERNSHEET index, then 4 unused bytes.</summary>
internal class RefError3dToken : ExtendedRef
{
	internal static new CellDescriptor[] a()
	{
		// new hides the base list. The three kinds cover the reference, value and array forms of
		// this token.
		return new CellDescriptor[] { new CellDescriptor(TokenKind3.RefError3d), new CellDescriptor(TokenKind3.RefError3dValue), new CellDescriptor(TokenKind3.RefError3dArray) };
	}

	public RefError3dToken()
	{
	}

	public RefError3dToken(string text, Document2 document)
		: base(text, document)
	{
		this.SetKind(TokenKind3.RefError3d);
	}

	public RefError3dToken(BinaryAccessor data, int offset, SerializationContext context)
		: base(data, offset, context)
	{
	}

	public override string FormatText(ExcelReferenceParser parser, int row, int column, bool r1c1)
	{
		return this.QualifyName(parser, ErrorToken.RefErrorText);
	}

	public override string FormatTextCulture(ExcelReferenceParser parser, int row, int column, bool r1c1, NumberFormatInfo numberFormat, bool localized)
	{
		// The number format and localization leave the text unchanged.
		return this.FormatText(parser, row, column, r1c1);
	}
}
