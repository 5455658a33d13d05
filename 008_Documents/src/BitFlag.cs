using System.Diagnostics;
namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// The accessors of an 8-bit value that may be absent. They sit below BitFlag so that BitFlag's
/// property Value and these methods Value() and Value(v) can be called on one object.
/// </summary>
internal abstract class BitFlagBase : StoredValue
{
	protected byte? stored;

	public byte? Value()
	{
		return this.stored;
	}

	public void Value(byte? value)
	{
		this.stored = value;
	}

	public byte? a()
	{
		return this.stored;
	}

	public void a(byte? value)
	{
		this.stored = value;
	}

	public byte? Get()
	{
		return this.stored;
	}

	public override object GetValue()
	{
		return this.stored;
	}

	public override void Render(RecordStreamWriter writer)
	{
		writer.Write((BitFlag)this);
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
		uint mask = ((1U << count) - 1U) << start;
		uint current = this.stored.GetValueOrDefault();
		this.stored = (byte)((current & ~mask) | ((value << start) & mask));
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
		return ((uint)this.stored.Value >> start) & ((1U << count) - 1U);
	}
}

/// <summary>
/// An 8-bit value of a record that may be absent, with helpers to read and write bit ranges
/// inside it.
/// </summary>
[DebuggerDisplay("{Value}")]
internal class BitFlag : BitFlagBase
{
	public BitFlag(byte? value)
	{
		this.stored = value;
		this.SetLength(1UL);
	}

	public BitFlag(byte value) : this(new byte?(value))
	{
	}

	/// <summary>Wider values keep their low 8 bits.</summary>
	public BitFlag(int value) : this(new byte?((byte)value))
	{
	}

	public BitFlag(int? value) : this(value.HasValue ? new byte?((byte)value.Value) : null)
	{
	}

	public BitFlag(ushort value) : this(new byte?((byte)value))
	{
	}

	public BitFlag(ushort? value) : this(value.HasValue ? new byte?((byte)value.Value) : null)
	{
	}

	public BitFlag(uint value) : this(new byte?((byte)value))
	{
	}

	public BitFlag(bool value) : this(new byte?(value ? (byte)1 : (byte)0))
	{
	}

	public BitFlag(bool? value) : this(value.HasValue ? new byte?(value.Value ? (byte)1 : (byte)0) : null)
	{
	}

	/// <summary>
	/// A read past the end marks the value absent with length 0.
	/// </summary>
	public BitFlag(RecordReader reader)
	{
		this.SetOffset(reader.GetPosition());
		this.stored = reader.ReadByte();
		this.SetPresent(this.stored.HasValue);
		this.SetLength(this.stored.HasValue ? 1UL : 0UL);
	}

	public new byte? Value
	{
		get { return this.stored; }
		set { this.stored = value; }
	}

	public new byte? GetValue()
	{
		return this.stored;
	}
}
}
