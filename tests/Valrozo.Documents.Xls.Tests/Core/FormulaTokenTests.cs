using System;
using Valrozo.Documents.Xls;
using Xunit;

// Formula token layer: formula tokens (ptgs) to BIFF8 bytes and text, and the parser on formula text.
public class FormulaTokenTests
{
	private static byte[] Bytes(string hex)
	{
		return Array.ConvertAll(hex.Split(' '), x => Convert.ToByte(x, 16));
	}

	private static ExcelReferenceParser Parser()
	{
		OwnerContext owner = new OwnerContext();
		return new Document2(owner, owner, SerializationContext.Default2, 0).GetParser();
	}

	// [MS-XLS] 2.5.198: each token reads its fields after the kind byte and writes the same bytes
	// back; references, numbers and strings give their text; the area's colon and the function names
	// are hidden strings, the addition's spelling a literal still encrypted ("d").
	[Theory]
	[InlineData(typeof(CellRef), "44 00 00 00 C0", "A1")]
	[InlineData(typeof(CellRef), "24 01 00 01 00", "$B$2")]
	[InlineData(typeof(CellRef), "24 02 00 03 80", "$D3")]
	[InlineData(typeof(GridSpan), "25 00 00 01 00 00 C0 01 C0", "A1B2")]
	[InlineData(typeof(SerialDateItem), "1E 07 00", "7")]
	[InlineData(typeof(NumberItem), "1F 00 00 00 00 00 00 F8 3F", "1.5")]
	[InlineData(typeof(ElementNode), "17 02 00 61 62", "\"ab\"")]
	[InlineData(typeof(FunctionFactory), "22 02 04 00", "")]
	[InlineData(typeof(StringConcatOperator), "03", "d")]
	public void TokenBytesRoundTripWithText(Type type, string hex, string text)
	{
		byte[] bytes = Bytes(hex);
		FormulaToken token = (FormulaToken)Activator.CreateInstance(type, true);
		int offset = 1;
		token.SetKind((TokenKind3)bytes[0]);
		token.Read(new ByteBuffer(bytes), ref offset, SerializationContext.Default2);
		Assert.Equal(bytes.Length, offset);
		Assert.Equal(bytes, token.Serialize(SerializationContext.Default2));
		Assert.Equal(text, token.FormatText(Parser(), 0, 0, false));
	}

	// An area from A1 text (as the token factory makes it) takes its columns from the letters and its rows from the digits.
	[Fact]
	public void AreaFromA1TextKeepsItsColumnsAndRows()
	{
		ExcelReferenceParser parser = Parser();
		FormulaToken area = new TableRecordFactory().CreateFromTextWithFormat("B3:D7", parser.GetDocument());
		Assert.Equal("B3D7", area.FormatText(parser, 0, 0, false));
	}

	// Formula text: a number parses, encodes as ptgNum and reads back as text. The token registry
	// is empty (its seven entry names are the same hidden string, so the first duplicate stops the
	// registration) and the reference patterns' group names are hidden, so a reference fails.
	[Fact]
	public void NumberParsesAndReferenceStopsAtHiddenNames()
	{
		ExcelReferenceParser parser = Parser();
		FormulaToken[] tokens = parser.d("=1.5");
		int size;
		Assert.Equal(Bytes("1F 00 00 00 00 00 00 F8 3F"), ExcelReferenceParser.EncodeTokens(tokens, out size, SerializationContext.Default2));
		Assert.Equal("1.5", parser.ToFormulaText(tokens));
		Assert.Equal(0, TokenRegistry2.Instance.factoryByKey.Count);
		Assert.Throws<ArgumentException>(() => parser.d("=A1"));
		Assert.Throws<ArgumentException>(() => ExcelReferenceParser.DecodeTokens(new ByteBuffer(Bytes("44 00 00 00 C0")), 0, 5, out size, SerializationContext.Default2));
	}

	// A formula's tokens (A1+1 as LibreOffice writes it) back to text through the parser's operand stack; the
	// operator's spelling is a literal the code still holds encrypted ("d"), so the text reads A1d1.
	[Fact]
	public void TokensOfAFormulaGiveItsText()
	{
		FormulaToken[] tokens = { new CellRef(), new SerialDateItem(), new StringConcatOperator() };
		byte[] bytes = Bytes("44 00 00 00 C0 1E 01 00 03");
		int offset = 0;
		foreach (FormulaToken token in tokens)
		{
			token.SetKind((TokenKind3)bytes[offset++]);
			token.Read(new ByteBuffer(bytes), ref offset, SerializationContext.Default2);
		}
		Assert.Equal(9, offset);
		Assert.Equal("A1d1", Parser().ToFormulaText(tokens));
	}

	// A memory token (ptgMemArea) read from bytes keeps its own six bytes: tokens are read into
	// clones of one prototype, as the decoder does, and through the constructor on the bytes.
	[Fact]
	public void MemoryTokensKeepTheirOwnBytes()
	{
		byte[] first = Bytes("26 01 02 03 04 05 06");
		byte[] second = Bytes("26 0A 0B 0C 0D 0E 0F");
		FormulaToken prototype = new ComponentNode();
		prototype.SetKind(TokenKind3.MemArea);
		FormulaToken[] tokens = { (FormulaToken)prototype.Clone(), (FormulaToken)prototype.Clone() };
		int offset = 1;
		tokens[0].Read(new ByteBuffer(first), ref offset, SerializationContext.Default2);
		offset = 1;
		tokens[1].Read(new ByteBuffer(second), ref offset, SerializationContext.Default2);
		Assert.Equal(first, tokens[0].Serialize(SerializationContext.Default2));
		Assert.Equal(second, new ComponentNode(new ByteBuffer(second), 0, SerializationContext.Default2).Serialize(SerializationContext.Default2));
	}

	// A1 whole columns, with or without a sheet, span rows 1 to the sheet's last row, whole rows
	// columns A to the last column (the matched parts come from hidden group names, so they read empty).
	[Theory]
	[InlineData("A:B", "1", "", "65536", "")]
	[InlineData("Sheet1!A:B", "1", "", "65536", "")]
	[InlineData("1:3", "", "A", "", "IV")]
	[InlineData("Sheet1!1:3", "", "A", "", "IV")]
	public void WholeColumnsAndRowsSpanTheSheet(string text, string firstRow, string firstColumn, string lastRow, string lastColumn)
	{
		ExcelReferenceParser parser = Parser();
		string sheet, row1, column1, row2, column2;
		if (!parser.TryParseRequest(text, false, out row1, out column1, out row2, out column2))
		{
			Assert.True(parser.TryParseFull(text, false, out sheet, out row1, out column1, out row2, out column2));
		}
		Assert.Equal(new[] { firstRow, firstColumn, lastRow, lastColumn }, new[] { row1, column1, row2, column2 });
	}
}
