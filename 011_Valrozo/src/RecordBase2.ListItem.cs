/// <summary>
/// A record is an item of the record lists the sheets and the workbook write (<see cref="ItemCollection2"/>,
/// <see cref="ObjectWriter.WriteList"/>): its size, stream offset and kind.
/// </summary>
internal abstract partial class RecordBase2 : IArchiveWriter
{
	int IArchiveWriter.SetContext(SerializationContext context)
	{
		return this.GetSize(context);
	}

	bool IArchiveWriter.a()
	{
		return this.t();
	}

	/// <summary>A record stands alone: it is no item of an indexed block.</summary>
	int IArchiveWriter.b()
	{
		return -1;
	}

	long IArchiveWriter.c()
	{
		return this.StreamOffset;
	}

	RecordKind2 IArchiveWriter.d()
	{
		return this.GetKind();
	}

	/// <summary>The payload length in the given format.</summary>
	internal int SerializedSize(SerializationContext context)
	{
		return this.GetSize(context);
	}

	/// <summary>The offset of the record in its stream: where it was read, or where the list it is written in laid it out.</summary>
	internal long a3()
	{
		return this.StreamOffset;
	}

	void IArchiveWriter.SetOffset(long value)
	{
		this.a(value);
	}

	/// <summary>Whether two byte arrays of the same length hold the same bytes.</summary>
	internal static bool AreArraysEqual(byte[] first, byte[] second)
	{
		return first.Length == second.Length && RecordBase2.AreArraysEqual(first, 0, second, 0, first.Length);
	}
}
