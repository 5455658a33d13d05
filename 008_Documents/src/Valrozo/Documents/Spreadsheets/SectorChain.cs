/*
 * A list of 32-bit sector numbers that is filled from, or written out to, a stream as consecutive
 * little-endian values.
 */
using System.IO;
using System.Text;

namespace Valrozo.Documents.Spreadsheets
{
	internal class SectorChain : ItemList<uint>
	{
		internal SectorChain()
		{
		}

		internal SectorChain(Stream stream, int entrySize)
		{
			stream.Position = 0L;
			// Count is length divided by entrySize, so 4096 bytes with size 4 give 1024 values,
			// and a partial tail is ignored.
			ReadUInts(stream, (int)stream.Length / entrySize);
		}

		internal void ReadUInts(Stream stream, int count)
		{
			BinaryReader binaryReader = new BinaryReader(stream, Encoding.Unicode);
			for (int i = 0; i < count; i++)
			{
				Add(binaryReader.ReadUInt32());
			}
		}

		internal MemoryStream ToStream()
		{
			MemoryStream memoryStream = new MemoryStream();
			BinaryWriter binaryWriter = new BinaryWriter(memoryStream, Encoding.Unicode);
			for (int i = 0; i < Count; i++)
			{
				binaryWriter.Write(this[i]);
			}
			// The stream is left positioned at its end, so a reader must rewind it first.
			return memoryStream;
		}
	}
}
