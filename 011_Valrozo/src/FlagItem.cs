/*
 * Abstract record whose body is a single 16-bit value at offset 0, exposed as Value. Writing first
 * refreshes dataSize from GetSize, reading takes just those two bytes, and both the minimum and
 * the fixed size are 2.
 */
using System.IO;

internal abstract class FlagItem : RecordBase2
{
	[FieldLayout(0, 2)]
	private ushort value;

	public FlagItem() => this.z(131);

	public FlagItem(int length) : base(length)
	{
		this.z(131);
	}

	public FlagItem(Stream stream, out int bytesRead) : base(stream, out bytesRead)
	{
		this.z(131);
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		this.dataSize = this.GetSize(context);
		accessor.WriteUInt16(offset, this.value);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
		this.value = accessor.ReadUInt16(offset);
	}

	public ushort Value
	{
		get { return this.value; }
		set { this.value = value; }
	}

	internal override int GetMinSize()	{ return 2; }

	internal override int GetFixedSize()	{ return 2; }
}
