/*
 * Holds a nullable 64-bit value as a StoredValue. It is either read through a RecordReader or
 * built directly, and it renders by passing itself to the writer.
 */
using System.Diagnostics;

[DebuggerDisplay("{Value}")]
internal class OptionalUInt64Value : StoredValue
{
	// Fields
	private ulong? optionalValue;
	
	// Methods
	public OptionalUInt64Value(ulong? value)
	{
		this.SetOptionalValue(value);
	}
	/// <summary>
	/// When read, a present value is recorded as 8 bytes long and an absent one as 0, and the
	/// present flag is set to match.
	/// </summary>
	public OptionalUInt64Value(RecordReader reader)
	{
		this.SetOffset(reader.i());
		ulong? value = reader.c();
		if (value.HasValue)
		{
			this.SetPresent(true);
			base.SetLength(8UL);
			this.SetOptionalValue(value.Value);
		}
		else
		{
			this.SetPresent(false);
			base.SetLength(0UL);
			this.SetOptionalValue(null);
		}
	}
	/// <summary>
	/// These constructors set the offset and length exactly as given and leave the present flag
	/// untouched.
	/// </summary>
	public OptionalUInt64Value(ulong? value, ulong offset, ulong length)
	{
		this.SetOptionalValue(value);
		this.SetOffset(offset);
		base.SetLength(length);
	}
	public OptionalUInt64Value(ulong value, ulong offset, ulong length)
	{
		this.SetOptionalValue(value);
		this.SetOffset(offset);
		base.SetLength(length);
	}
	public override object GetValue()
	{
		return this.GetOptionalValue();
	}
	public override void Render(RecordStreamWriter writer)
	{
		writer.Write(this);
	}
	public ulong? GetOptionalValue()
	{
		return optionalValue;
	}
	
	public void SetOptionalValue(ulong? value)
	{
		optionalValue = value;
	}
}
