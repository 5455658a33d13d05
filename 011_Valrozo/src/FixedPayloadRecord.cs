/*
 * A record registered under id 4130 whose body is always the same ten bytes: the static
 * constructor builds that payload once, WriteFields copies it out, and ReadFields ignores incoming
 * data, so a record that was read still writes the default bytes.
 */
using System.Runtime.CompilerServices;
using System.IO;
#nullable enable

internal class FixedPayloadRecord : RecordBase2
{
	private const int PayloadSize = 10;

	private static readonly byte[] DefaultPayload;

	public FixedPayloadRecord()
	{
		this.z(4130);
	}

	public FixedPayloadRecord(int id) : base(id)
	{
		this.z(4130);
	}

	public FixedPayloadRecord(Stream stream, out int length) : base(stream, out length)
	{
		this.z(4130);
	}

	internal override int GetSize(SerializationContext context)
	{
		return 10;
	}

	public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
	{
		// Setting dataSize to the same ten that GetSize reports keeps the declared and the written
		// lengths equal.
		this.dataSize = 10;
		accessor.WriteByteRange(offset, FixedPayloadRecord.DefaultPayload, 0, this.dataSize);
	}

	public override void ReadFields(BinaryAccessor accessor, int offset, int length, SerializationContext context)
	{
	}

	static FixedPayloadRecord()
	{
		byte[] array = new byte[10];
		array[8] = 15;
		FixedPayloadRecord.DefaultPayload = array;
	}
}
