using System.Diagnostics;
namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// The accessors of a 32-bit value that may be absent. They sit below UInt32Field so that its
/// property Value and these methods Value() and Value(v) can be called on one object.
/// </summary>
internal abstract class UInt32FieldBase : StoredValue
{
	protected uint? stored;

	public uint? Value()
	{
		return this.stored;
	}

	public void Value(uint? value)
	{
		this.stored = value;
	}

	public void Value(uint value)
	{
		this.stored = value;
	}

	public void Value(int value)
	{
		this.stored = (uint)value;
	}

	public uint? a()
	{
		return this.stored;
	}

	public void a(uint? value)
	{
		this.stored = value;
	}

	public void a(uint value)
	{
		this.stored = value;
	}

	public override object GetValue()
	{
		return this.stored;
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write((UInt32Field)this);
	}

	/// <summary>Copies count bits from start into the low bits of result.</summary>
	public void GetBits(out byte result, int start, int count)
	{
		result = (byte)this.Bits(start, count);
	}

	public void GetBits(out ushort result, int start, int count)
	{
		result = (ushort)this.Bits(start, count);
	}

	public void GetBits(out uint result, int start, int count)
	{
		result = this.Bits(start, count);
	}

	public void a(out byte result, int start, int count)
	{
		result = (byte)this.Bits(start, count);
	}

	public void a(out ushort result, int start, int count)
	{
		result = (ushort)this.Bits(start, count);
	}

	public void a(out uint result, int start, int count)
	{
		result = this.Bits(start, count);
	}

	/// <summary>Writes the low count bits of value into the bits from start on.</summary>
	public void SetBits(uint value, int start, int count)
	{
		uint mask = (count >= 32 ? uint.MaxValue : ((1U << count) - 1U)) << start;
		uint current = this.stored.GetValueOrDefault();
		this.stored = (current & ~mask) | ((value << start) & mask);
	}

	public void SetBits(byte value, int start, int count)
	{
		this.SetBits((uint)value, start, count);
	}

	public void SetBits(ushort value, int start, int count)
	{
		this.SetBits((uint)value, start, count);
	}

	public void SetBits(int value, int start, int count)
	{
		this.SetBits((uint)value, start, count);
	}

	public void a(byte value, int start, int count)
	{
		this.SetBits((uint)value, start, count);
	}

	public void a(ushort value, int start, int count)
	{
		this.SetBits((uint)value, start, count);
	}

	public void a(uint value, int start, int count)
	{
		this.SetBits(value, start, count);
	}

	public void a(int value, int start, int count)
	{
		this.SetBits((uint)value, start, count);
	}

	private uint Bits(int start, int count)
	{
		return (this.stored.Value >> start) & (count >= 32 ? uint.MaxValue : ((1U << count) - 1U));
	}
}

/// <summary>
/// A 32-bit value of a record that may be absent, with helpers to read and write bit ranges
/// inside it.
/// </summary>
[DebuggerDisplay("{Value}")]
internal class UInt32Field : UInt32FieldBase
{
	public UInt32Field(uint? value)
	{
		this.stored = value;
		this.SetLength(4UL);
	}

	public UInt32Field(uint value) : this(new uint?(value))
	{
	}

	public UInt32Field(int value) : this(new uint?((uint)value))
	{
	}

	/// <summary>
	/// A read past the end marks the value absent with length 0.
	/// </summary>
	public UInt32Field(RecordReader reader)
	{
		this.SetOffset(reader.GetPosition());
		this.stored = reader.ReadUInt32();
		this.SetPresent(this.stored.HasValue);
		this.SetLength(this.stored.HasValue ? 4UL : 0UL);
	}

	public new uint? Value
	{
		get { return this.stored; }
		set { this.stored = value; }
	}

	public new uint? GetValue()
	{
		return this.stored;
	}
}
}
