/*
 * Represents a 3-D cell reference token: a 16-bit sheet index placed ahead of the cell fields that
 * CellRef handles. When formatted as text, the reference carries its sheet name in front. The
 * constructors, Read and Serialize all keep the index before the base fields. FormatText and
 * FormatTextCulture let the base render the cell, then QualifyName looks the index up through the
 * parser's document and prefixes the quoted sheet name.
 */
using System;
using System.Globalization;

/// <summary>
/// 3-D cell reference (ptgRef3d): the EXTERNSHEET index of the sheet, then the cell as in
/// <see cref="CellRef"/>.
/// </summary>
internal class ExtendedRef : CellRef
{
	/// <summary>
	/// Index into the document's EXTERNSHEET list. The int constructors cast to ushort, so values
	/// outside 0 to 65535 wrap, and 65536 becomes 0.
	/// </summary>
	private ushort sheetIndex;

	/// <summary>
	/// Descriptors for the three class variants of this token: reference, value and array.
	/// </summary>
	internal static CellDescriptor[] a()
	{
		return new CellDescriptor[] { new CellDescriptor(TokenKind3.Ref3d), new CellDescriptor(TokenKind3.Ref3dValue), new CellDescriptor(TokenKind3.Ref3dArray) };
	}

	/// <summary>The kind of class 1 (reference), 2 (value) or 3 (array).</summary>
	internal static TokenKind3 a(int code)
	{
		return FormulaToken.ApplyClass(TokenKind3.Ref3d, code);
	}

	/// <summary>Name of the sheet an EXTERNSHEET index stands for, or null without a workbook.</summary>
	internal static string a(Document2 document, int sheetIndex)
	{
		if (document == null)
		{
			return null;
		}
		return document.e(sheetIndex);
	}

	public ExtendedRef()
	{
	}

	public ExtendedRef(int sheetIndex, int row, int column, byte flags)
		: base(row, column, flags)
	{
		this.sheetIndex = (ushort)sheetIndex;
	}

	public ExtendedRef(int baseRow, int baseColumn, int sheetIndex, string rows, string columns, bool r1c1)
		: base(baseRow, baseColumn, rows, columns, r1c1)
	{
		this.sheetIndex = (ushort)sheetIndex;
	}

	/// <summary>A reference written as sheet!cell.</summary>
	public ExtendedRef(string text, Document2 document)
	{
		string sheet;
		string rows;
		string columns;
		// Failure throws ArgumentException carrying the whole text. The sheet name is then mapped
		// through document.d, so document must not be null here.
		if (!ExcelReferenceParser.TryParseLink(text, false, out sheet, out rows, out columns))
		{
			throw new ArgumentException(text);
		}
		// Base position 0,0 and A1 notation, so relative parts are taken against the first cell.
		this.AssignParsed(0, 0, rows, columns, false);
		this.sheetIndex = (ushort)document.d(sheet);
		this.SetKind(TokenKind3.Ref3d);
	}

	public ExtendedRef(BinaryAccessor data, int offset, SerializationContext context)
		: base(data, offset, context)
	{
	}

	public override int GetSize(SerializationContext context)
	{
		return base.GetSize(context) + 2;
	}

	public override void Read(BinaryAccessor data, ref int offset, SerializationContext context)
	{
		// The index comes before the cell fields, the same layout Serialize produces.
		this.sheetIndex = data.ReadUInt16(offset);
		offset += 2;
		base.Read(data, ref offset, context);
	}

	public override byte[] Serialize(SerializationContext context)
	{
		byte[] bytes = base.Serialize(context);
		// Shifts everything after the first byte two places right, dropping the last two bytes.
		// This relies on the base array already including the 2 extra bytes that GetSize counts.
		Buffer.BlockCopy(bytes, 1, bytes, 3, bytes.Length - 3);
		// Writes the index into bytes 1 and 2 in the platform's byte order via BitConverter.
		BitConverter.GetBytes(this.sheetIndex).CopyTo(bytes, 1);
		return bytes;
	}

	public override string FormatText(ExcelReferenceParser parser, int row, int column, bool r1c1)
	{
		return this.QualifyName(parser, base.FormatText(parser, row, column, r1c1));
	}

	public override string FormatTextCulture(ExcelReferenceParser parser, int row, int column, bool r1c1, NumberFormatInfo numberFormat, bool localized)
	{
		return this.QualifyName(parser, base.FormatTextCulture(parser, row, column, r1c1, numberFormat, localized));
	}

	/// <summary>The reference after its quoted sheet name: 'name'!reference.</summary>
	protected string QualifyName(ExcelReferenceParser parser, string reference)
	{
		string sheet = ExtendedRef.a(parser == null ? null : parser.GetDocument(), this.sheetIndex);
		// Without a parser, a document or a name for the index, the bare reference is returned.
		if (sheet == null)
		{
			return reference;
		}
		// Always quotes the name and doubles any apostrophes: sheet Sales'Q1 with cell A1 gives
		// 'Sales''Q1'!A1.
		return "'" + sheet.Replace("'", "''") + "'!" + reference;
	}

	public ushort Value()
	{
		return this.sheetIndex;
	}

	public void SetValue(ushort value)
	{
		this.sheetIndex = value;
	}
}
