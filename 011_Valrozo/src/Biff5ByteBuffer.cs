using System.Text;

/// <summary>
/// The accessor <see cref="RecordReader"/> takes for a stream whose BOF gives a BIFF version before BIFF8
/// (BIFF5/BIFF7): their strings carry a length but no option-flags byte, and are all 8-bit, in the code page
/// of the workbook.
/// </summary>
internal class Biff5ByteBuffer : ByteBuffer
{
	internal Biff5ByteBuffer(byte[] data) : base(data)
	{
	}

	internal override string ReadPrefixedString(int index, out int size)
	{
		int count = this.ReadUInt16(index);
		size = 2 + count;
		return this.ReadString(index + 2, count, RecordBase2.a(), false);
	}

	internal override string ReadCountedString(int index, out int size)
	{
		int count = this.ReadByte(index);
		size = 1 + count;
		return this.ReadString(index + 1, count, RecordBase2.a(), false);
	}
}
