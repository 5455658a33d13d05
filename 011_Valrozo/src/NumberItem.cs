/*
 * Holds one double as a formula token. The constructors build it from a value, from text or from
 * bytes. Read and Serialize move it to and from its 9-byte form, and the Format methods render it
 * as text.
 */
using System;
using System.Globalization;

/// <summary>Number token (ptgNum): an IEEE double after the kind byte.</summary>
internal class NumberItem : FormulaToken
{
	private double value;

	internal static CellDescriptor[] a()
	{
		return new CellDescriptor[] { new CellDescriptor(TokenKind3.Number) };
	}

	public NumberItem()
	{
	}

	public NumberItem(double value)
	{
		this.SetKind(TokenKind3.Number);
		this.value = value;
	}

	/// <summary>
	/// NumberStyles.Any with invariant info accepts text such as "1,234.5" as 1234.5. Unparsable
	/// text throws FormatException.
	/// </summary>
	public NumberItem(string text)
		: this(double.Parse(text, NumberStyles.Any, NumberFormatInfo.InvariantInfo))
	{
	}

	public NumberItem(BinaryAccessor data, int offset, SerializationContext context)
		: base(data, offset, context)
	{
	}

	public override int GetSize(SerializationContext context)
	{
		// One kind byte plus the 8 bytes of the double.
		return 9;
	}

	public override void Read(BinaryAccessor data, ref int offset, SerializationContext context)
	{
		this.value = data.ReadDouble(offset);
		offset += 8;
	}

	public override byte[] Serialize(SerializationContext context)
	{
		byte[] bytes = base.Serialize(context);
		// The double is copied in after the kind byte at index 0.
		BitConverter.GetBytes(this.value).CopyTo(bytes, 1);
		return bytes;
	}

	public override string FormatText(ExcelReferenceParser parser, int row, int column, bool r1c1)
	{
		return this.value.ToString(NumberFormatInfo.InvariantInfo);
	}

	public override string FormatTextCulture(ExcelReferenceParser parser, int row, int column, bool r1c1, NumberFormatInfo numberFormat, bool localized)
	{
		// A null format falls back to invariant info, so 0.5 prints as "0.5". A format using a
		// comma separator prints "0,5".
		return this.value.ToString(numberFormat ?? NumberFormatInfo.InvariantInfo);
	}

	public double b()
	{
		return this.value;
	}

	public void a(double value)
	{
		this.value = value;
	}
}
