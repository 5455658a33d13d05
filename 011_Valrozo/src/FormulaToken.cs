using System;
using System.Drawing;
using System.Globalization;
using System.Text;

/// <summary>
/// One parsed thing (ptg) of a formula: its kind byte, the bytes that follow it in a BIFF formula,
/// and its text. The subclasses read and write their fields; the kind comes first in each.
/// </summary>
internal abstract class FormulaToken : ICloneable
{
	private TokenKind3 kind;

	protected FormulaToken()
	{
	}

	/// <summary>Reads the token at <paramref name="offset"/>: the kind byte, then the fields.</summary>
	protected FormulaToken(BinaryAccessor data, int offset, SerializationContext context)
	{
		this.kind = (TokenKind3)data.ReadByte(offset);
		offset++;
		this.Read(data, ref offset, context);
	}

	#region Kind

	public TokenKind3 GetKind()
	{
		return this.kind;
	}

	public void SetKind(TokenKind3 value)
	{
		this.kind = value;
	}

	internal TokenKind3 w() { return this.GetKind(); }
	internal TokenKind3 Kind() { return this.GetKind(); }
	internal TokenKind3 GetTokenKind() { return this.GetKind(); }
	internal TokenKind3 GetTokenCode() { return this.GetKind(); }
	internal void b(TokenKind3 value) { this.SetKind(value); }
	internal void SetTokenKind(TokenKind3 value) { this.SetKind(value); }
	internal void SetOrientation(TokenKind3 value) { this.SetKind(value); }

	/// <summary>The kind of a token class (the reference kind) in class 1, 2 or 3: reference, value, array.</summary>
	internal static TokenKind3 ApplyClass(TokenKind3 referenceKind, int code)
	{
		if (code < 1 || code > 3)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 9));
		}
		return (TokenKind3)((int)referenceKind + 32 * (code - 1));
	}

	#endregion

	#region Bytes

	/// <summary>Size in bytes, the kind byte included.</summary>
	public virtual int GetSize(SerializationContext context)
	{
		return 1;
	}

	/// <summary>Reads the fields that follow the kind byte, moving <paramref name="offset"/> past them.</summary>
	public virtual void Read(BinaryAccessor data, ref int offset, SerializationContext context)
	{
	}

	/// <summary>The bytes of the token: the kind byte first, the subclasses fill the rest.</summary>
	public virtual byte[] Serialize(SerializationContext context)
	{
		byte[] bytes = new byte[this.GetSize(context)];
		bytes[0] = (byte)this.kind;
		return bytes;
	}

	internal int a(SerializationContext context) { return this.GetSize(context); }
	internal void a(BinaryAccessor data, ref int offset, SerializationContext context) { this.Read(data, ref offset, context); }

	/// <summary>
	/// A string of an array constant: character count (2 bytes), the high-byte flag, then the characters,
	/// two bytes each when the flag is set. <paramref name="length"/> is the byte count read.
	/// </summary>
	internal static string a(byte[] data, int offset, out int length)
	{
		int count = BitConverter.ToUInt16(data, offset);
		bool unicode = (data[offset + 2] & 1) != 0;
		int size = unicode ? count * 2 : count;
		if (offset + 3 + size > data.Length)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 7));
		}
		length = size + 3;
		return unicode ? Encoding.Unicode.GetString(data, offset + 3, size) : RecordBase2.GetEncoding().GetString(data, offset + 3, size);
	}

	#endregion

	#region Text

	public abstract string FormatText(ExcelReferenceParser parser, int row, int column, bool r1c1);

	public virtual string FormatTextCulture(ExcelReferenceParser parser, int row, int column, bool r1c1, NumberFormatInfo numberFormat, bool localized)
	{
		return this.FormatText(parser, row, column, r1c1);
	}

	internal string a(ExcelReferenceParser parser, int row, int column, bool r1c1) { return this.FormatText(parser, row, column, r1c1); }

	/// <summary>The token's text as it stands in a formula of the parser's workbook, in A1 form.</summary>
	internal string b(ExcelReferenceParser parser)
	{
		return this.FormatText(parser, 0, 0, false);
	}

	public virtual string ToString2()
	{
		return this.FormatText(null, 0, 0, false);
	}

	public override string ToString()
	{
		return this.ToString2();
	}

	public virtual string GetText()
	{
		return this.ToString2();
	}

	/// <summary>Whether the token takes operands from the stack (operators and functions).</summary>
	public virtual bool IsReady()
	{
		return false;
	}

	#endregion

	#region Copies and moves

	public object Clone()
	{
		return this.MemberwiseClone();
	}

	/// <summary>The token as a relative one (a shared formula's), taken from a cell at the offset.</summary>
	public virtual FormulaToken OffsetBy(Document2 document, int rowOffset, int columnOffset)
	{
		return this;
	}

	/// <summary>A copy of the token for a formula copied by the offset; references move with it.</summary>
	public virtual FormulaToken MoveClamped(int rowOffset, int columnOffset, Document2 document)
	{
		return (FormulaToken)this.Clone();
	}

	/// <summary>The token as it stands in the cell at <paramref name="row"/>, <paramref name="column"/> when it is relative (a shared formula's).</summary>
	public virtual FormulaToken BuildResult(Document2 document, int row, int column)
	{
		return (FormulaToken)this.Clone();
	}

	internal FormulaToken Shift(int rowOffset, int columnOffset, Document2 document)
	{
		return this.MoveClamped(rowOffset, columnOffset, document);
	}

	/// <summary>
	/// A copy of the token after the cells of <paramref name="source"/> on one sheet moved to
	/// <paramref name="target"/>; <paramref name="changed"/> tells whether the token follows them.
	/// </summary>
	public virtual FormulaToken CloneWithValue(int sheetIndex, int row, int column, int sourceSheet, Rectangle source, int targetSheet, Rectangle target, out bool changed, Document2 document)
	{
		changed = false;
		return (FormulaToken)this.Clone();
	}

	public virtual FormulaToken ResizeWithin(int sheetIndex, int row, int column, int sourceSheet, Rectangle source, int targetSheet, Rectangle target, out bool changed, Document2 document)
	{
		changed = false;
		return (FormulaToken)this.Clone();
	}

	/// <summary>Whether the cell at <paramref name="row"/>, <paramref name="column"/> lies in the area (edges included).</summary>
	internal static bool IsPointInRectangle(Rectangle area, int row, int column)
	{
		return row >= area.Top && row <= area.Bottom && column >= area.Left && column <= area.Right;
	}

	internal static bool a(Rectangle area, int row, int column) { return IsPointInRectangle(area, row, column); }

	/// <summary>Whether two formulas hold the same tokens, byte for byte.</summary>
	internal static bool AreEqual(FormulaToken[] first, FormulaToken[] second)
	{
		if (first == second)
		{
			return true;
		}
		if (first == null || second == null || first.Length != second.Length)
		{
			return false;
		}
		for (int i = 0; i < first.Length; i++)
		{
			byte[] left = first[i].Serialize(SerializationContext.Default2);
			byte[] right = second[i].Serialize(SerializationContext.Default2);
			if (left.Length != right.Length || !RecordBase2.AreArraysEqual(left, 0, right, 0, left.Length))
			{
				return false;
			}
		}
		return true;
	}

	internal static bool a(FormulaToken[] first, FormulaToken[] second) { return AreEqual(first, second); }

	#endregion
}
