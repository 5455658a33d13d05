using System.IO;
using System.Runtime.CompilerServices;

internal interface IArchiveWriter
{
	/// <summary>
	/// Returns an int, so callers can track the position after the write from offset.
	/// </summary>
	int WriteTo(BinaryWriter writer, BinaryAccessor data, IStreamWriter stream, int offset);

	int SetContext(SerializationContext context);

	/// <summary>Whether the item keeps its data once written (a record that does not is released by the writer).</summary>
	bool a();

	int b();

	/// <summary>The item's offset in its stream, or -1.</summary>
	long c();

	RecordKind2 d();

	[SpecialName]
	void SetOffset(long value);
}
