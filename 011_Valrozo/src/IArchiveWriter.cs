using System.IO;
using System.Runtime.CompilerServices;

internal interface IArchiveWriter
{
	/// <summary>
	/// Returns an int, so callers can track the position after the write from offset.
	/// </summary>
	int WriteTo(BinaryWriter writer, BinaryAccessor data, IStreamWriter stream, int offset);

	int SetContext(SerializationContext context);

	[SpecialName]
	bool IsWritten();

	[SpecialName]
	void SetOffset(long value);
}
