/*
 * Extends the stream writer by filling in a record's size after its body has been written.
 */
using System.IO;

internal class RecordWriter : RecordStreamWriter
{
	public RecordWriter(MemoryStream A_0)
		: base(A_0)
	{
	}

	public void WriteLabel(string A_0)
	{
	}

	public void Reset()
	{
	}

	public StreamRange CreateMark(string A_0)
	{
		return CurrentMark();
	}

	public void WriteSizedRecordAlias(BiffRecordSpecification A_0, StreamRange A_1)
	{
		WriteSizedRecord(A_0, A_1);
	}

	public void WriteRecordEntry(BinaryValue A_0)
	{
		Write(A_0.GetBytes());
	}

	public override void WriteRecord(ByteArrayValue A_0)
	{
		Write(A_0.GetBytes());
	}

	public void WriteSizedRecord(BiffRecordSpecification A_0, StreamRange A_1)
	{
		using (StreamPositionRestorer restorer = new StreamPositionRestorer(this))
		{
			GetStream().Seek(A_1.GetOffset() + 2L, SeekOrigin.Begin);
			// The size is the number of bytes from the mark to the saved position, minus four. A
			// mark at 100 and a position of 130 give 26, written at bytes 102 and 103. The cast
			// keeps only the low 16 bits.
			ushort size = (ushort)(restorer.GetSavedPosition() - A_1.GetOffset() - 4L);
			Write(size);
			A_0.RecordSize.Value(new ushort?(size));
		}
	}
}
