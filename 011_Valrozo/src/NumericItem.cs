/*
 * Abstract record whose body is one 8-byte double at offset 0, defaulting to 0. Writing sets
 * dataSize to 8 and stores the value, and reading takes it back from the same offset. The minimum
 * and fixed size are both 8, so the body never varies in length.
 */
using System.IO;

internal abstract class NumericItem : RecordBase2
{
	private const int ValueLength = 8;

	internal const double DefaultValue = 0d;

	[FieldLayout(0, 8, FieldKind.g)]
	private double value;

	public NumericItem() => this.z(38);

	public NumericItem(int length) : base(length)
	{
		this.z(38);
	}

	public NumericItem(Stream stream, out int bytesRead) : base(stream, out bytesRead)
	{
		this.z(38);
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		this.dataSize = 8;
		accessor.WriteDouble(offset, this.value);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.value = accessor.ReadDouble(offset);
	}

	public double Value
	{
		get { return this.value; }
		set { this.value = value; }
	}

	internal override int GetMinSize()	{ return 8; }

	internal override int GetFixedSize()	{ return 8; }
}
