using System;
using System.Diagnostics;
namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
///  Represents an optionally-present signed 16-bit field of a record.
/// </summary>
[DebuggerDisplay("{Value()}")]
internal class ShortValue : StoredValue
{
	private short? stored;

	public ShortValue(short? value)
	{
		this.stored = value;
		this.SetLength(2UL);
	}

	/// <summary>
	/// A read past the end marks the value absent with length 0.
	/// </summary>
	public ShortValue(RecordReader reader)
	{
		this.SetOffset(reader.GetPosition());
		this.stored = reader.ReadInt16();
		this.SetPresent(this.stored.HasValue);
		this.SetLength(this.stored.HasValue ? 2UL : 0UL);
	}

	public short? a()
	{
		return this.stored;
	}

	public short? Value()
	{
		return this.stored;
	}

	public void Value(short? value)
	{
		this.stored = value;
	}

	public override object GetValue()
	{
		return this.stored;
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this);
	}
}

/// <summary>
///  Represents an optionally-present IEEE 64-bit floating-point field of a record.
/// </summary>
[DebuggerDisplay("{NumberValue}")]
internal class DoubleValue : StoredValue
{
	private double? stored;

	public DoubleValue(double? value)
	{
		this.stored = value;
		this.SetLength(8UL);
	}

	public DoubleValue(double value) : this(new double?(value))
	{
	}

	/// <summary>
	/// A read past the end marks the value absent with length 0.
	/// </summary>
	public DoubleValue(RecordReader reader)
	{
		this.SetOffset(reader.GetPosition());
		this.stored = reader.ReadDouble();
		this.SetPresent(this.stored.HasValue);
		this.SetLength(this.stored.HasValue ? 8UL : 0UL);
	}

	public double? NumberValue
	{
		get { return this.stored; }
		set { this.stored = value; }
	}

	public double? a()
	{
		return this.stored;
	}

	/// <summary>
	/// The field itself: the record wrappers read a number field as its node (DoubleValue) and
	/// take NumberValue from it.
	/// </summary>
	public override object GetValue()
	{
		return this;
	}

	/// <summary>Writes the 8 bytes in little-endian order.</summary>
	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(BitConverter.GetBytes(this.stored.Value));
	}
}
}
