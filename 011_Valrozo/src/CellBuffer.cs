using System;

/// <summary>
/// 0x0006 FORMULA [MS-XLS 2.4.127]: the cell, its last result (a number, or a string, boolean, error
/// or empty result marked by 0xFFFF in the two high bytes), the options, and the formula (its byte
/// count, tokens and the values of its array constants). The formula bytes are kept as read and
/// turned into tokens when asked for.
/// </summary>
internal class CellBuffer : DataRecordBase
{
	/// <summary>The result of a formula whose result is a string (the STRING record that follows holds it).</summary>
	internal static readonly double bwf = BitConverter.Int64BitsToDouble(unchecked((long)0xFFFF000000000000UL));

	private const ushort AlwaysCalculate = 0x0001;
	private const ushort Fill = 0x0004;
	private const ushort Shared = 0x0008;

	private long result;
	private ushort options;
	private uint cache;
	private byte[] formula = new byte[0];
	private int formulaLength;
	private SerializationContext formulaContext;
	private FormulaToken[] tokens;
	private bool modified;
	private bool expanded;
	private bool resolved;

	public CellBuffer()
	{
		this.SetRecordType(6);
	}

	#region Bytes

	internal override int GetSize(SerializationContext context)
	{
		this.Encode(context);
		int size = 22 + this.formula.Length;
		if (context == SerializationContext.Long)
		{
			size += 4;
		}
		return size;
	}

	protected override void WriteExtra(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		this.Encode(context);
		accessor.WriteInt64(offset, this.result);
		accessor.WriteUInt16(offset + 8, this.options);
		accessor.WriteInt32(offset + 10, (int)this.cache);
		accessor.WriteUInt16(offset + 14, (ushort)this.formulaLength);
		accessor.WriteByteRange(offset + 16, this.formula, 0, this.formula.Length);
	}

	private int payloadEnd;

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.payloadEnd = offset + length;
		base.ReadFields(accessor, offset, length, context);
	}

	protected override void ReadExtra(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		this.result = accessor.ReadInt64(offset);
		this.options = accessor.ReadUInt16(offset + 8);
		this.cache = accessor.ReadUInt32(offset + 10);
		this.formulaLength = accessor.ReadUInt16(offset + 14);
		int start = offset + 16;
		int end = Math.Max(start + this.formulaLength, this.payloadEnd);
		this.formula = new byte[end - start];
		accessor.WriteBytes(start, this.formula, 0, this.formula.Length);
		this.formulaContext = context;
		this.tokens = null;
		this.modified = false;
	}

	/// <summary>The formula bytes in <paramref name="context"/>, from the tokens when they changed or the format differs.</summary>
	private void Encode(SerializationContext context)
	{
		if (this.tokens == null && this.formulaContext != context && this.formulaLength > 0)
		{
			this.GetTokens();
		}
		if (this.tokens != null && (this.modified || this.formulaContext != context))
		{
			this.formula = ExcelReferenceParser.EncodeTokens(this.tokens, out this.formulaLength, context);
			this.formulaContext = context;
			this.modified = false;
		}
	}

	#endregion

	#region Tokens

	public FormulaToken[] GetTokens()
	{
		if (this.tokens == null && this.formulaLength > 0)
		{
			int end;
			this.tokens = ExcelReferenceParser.DecodeTokens(new ByteBuffer(this.formula), 0, this.formulaLength, out end, this.formulaContext);
		}
		return this.tokens;
	}

	public void SetTokens(FormulaToken[] value)
	{
		this.tokens = value;
		this.modified = true;
	}

	public FormulaToken[] Tokens() { return this.GetTokens(); }
	public FormulaToken[] j() { return this.GetTokens(); }
	public FormulaToken[] GetOwner() { return this.GetTokens(); }
	public void Entries(FormulaToken[] value) { this.SetTokens(value); }
	public void a(FormulaToken[] value) { this.SetTokens(value); }
	public void AssociateCell(FormulaToken[] value) { this.SetTokens(value); }

	/// <summary>Makes the area tokens fit BIFF8 (<paramref name="legacy"/>) or the larger grid.</summary>
	internal static void Prepare(FormulaToken[] tokens, bool legacy)
	{
		if (tokens == null)
		{
			return;
		}
		for (int i = 0; i < tokens.Length; i++)
		{
			GridSpan span = tokens[i] as GridSpan;
			if (span != null)
			{
				tokens[i] = span.Adjust(legacy);
			}
		}
	}

	internal static void a(FormulaToken[] tokens, bool legacy) { Prepare(tokens, legacy); }
	internal static void SetShared(FormulaToken[] tokens, bool legacy) { Prepare(tokens, legacy); }

	#endregion

	#region Result

	/// <summary>The result as a number; NaN-like bits for the other kinds.</summary>
	public double GetNumber()
	{
		return BitConverter.Int64BitsToDouble(this.result);
	}

	public double NumericValue() { return this.GetNumber(); }
	public double f() { return this.GetNumber(); }

	public void a(double value)
	{
		this.result = BitConverter.DoubleToInt64Bits(value);
	}

	/// <summary>An error result of that code.</summary>
	public void a(byte code)
	{
		this.a(CellBuffer.b(code, true));
	}

	public long GetResult()
	{
		return this.result;
	}

	/// <summary>The result bits of a boolean (or, with <paramref name="error"/>, an error) result.</summary>
	internal static double b(byte value, bool error)
	{
		long bits = unchecked((long)0xFFFF000000000000UL) | ((long)value << 16) | (error ? 2L : 1L);
		return BitConverter.Int64BitsToDouble(bits);
	}

	#endregion

	#region Options

	public void d(bool value)
	{
		this.SetOption(AlwaysCalculate, value);
	}

	public void e(bool value)
	{
		this.modified = this.modified || value;
	}

	public void f(bool value)
	{
		this.modified = this.modified || value;
	}

	public void SetModified(bool value)
	{
		this.modified = value;
	}

	public void SetExpanded(bool value)
	{
		this.expanded = value;
		this.SetOption(Shared, !value && this.IsShared());
	}

	public void SetResolved(bool value)
	{
		this.resolved = value;
	}

	public bool IsShared()
	{
		return (this.options & Shared) != 0;
	}

	public int e()
	{
		return this.RightValue();
	}

	private void SetOption(ushort mask, bool value)
	{
		this.options = value ? (ushort)(this.options | mask) : (ushort)(this.options & ~mask);
	}

	#endregion

	#region Records in a buffer

	/// <summary>Offset of the result in the record at <paramref name="offset"/> (its header included).</summary>
	private static int ResultOffset(int offset, SerializationContext context)
	{
		return offset + 4 + (context == SerializationContext.Long ? 10 : 6);
	}

	/// <summary>The result bits of the FORMULA record at <paramref name="offset"/>.</summary>
	internal static long e(BinaryAccessor buffer, int offset, SerializationContext context)
	{
		return buffer.ReadInt64(ResultOffset(offset, context));
	}

	internal static long ReadFlags(BinaryAccessor buffer, int offset, SerializationContext context)
	{
		return CellBuffer.e(buffer, offset, context);
	}

	internal static double f(BinaryAccessor buffer, int offset, SerializationContext context)
	{
		return buffer.ReadDouble(ResultOffset(offset, context));
	}

	internal static void WriteNumber(BinaryAccessor buffer, int offset, SerializationContext context, double value)
	{
		buffer.WriteDouble(ResultOffset(offset, context), value);
	}

	/// <summary>Marks the result of the record at <paramref name="offset"/> as a string (held by the next record).</summary>
	internal static void ClearResult(BinaryAccessor buffer, int offset)
	{
		buffer.WriteDouble(ResultOffset(offset, SerializationContext.Default2), bwf);
	}

	/// <summary>The tokens of the FORMULA record at <paramref name="offset"/>.</summary>
	internal static FormulaToken[] d(BinaryAccessor buffer, int offset, SerializationContext context)
	{
		return ((CellBuffer)RecordFactory2.ReadRecord(buffer, offset, context)).GetTokens();
	}

	#endregion
}
