/*
 * Reads and writes a sector chain that spans the header and extension sectors. ReadSectors copies
 * up to 109 entries stored from byte 76 of the header, then follows a linked list of sectors. From
 * each one it copies q() entries and takes the next link from the four bytes after them.
 * WriteSectors writes consecutive numbers starting at firstSector into the same places and links
 * each extension sector to the following one.
 */
using System;
using System.IO;
using System.Text;

namespace Valrozo.Documents.Spreadsheets
{
	internal class SectorStreamManager
	{
		private CompoundFile compoundFile;

		private SectorChain chain;

		public SectorStreamManager(CompoundFile file)
		{
			compoundFile = file;
		}

		public void Load(Stream stream)
		{
			Chain = ReadSectors(stream, compoundFile.ci().p(), compoundFile.ci().g(), compoundFile.ci().h());
		}

		public SectorChain Chain
		{
			get
			{
				return chain;
			}
			set
			{
				chain = value;
			}
		}

		internal SectorChain ReadSectors(Stream stream, int headerCount, uint firstSector, int sectorCount)
		{
			// Rejects a negative count, or one larger than the stream could hold in m()-sized
			// blocks.
			if (sectorCount < 0 || sectorCount > stream.Length / compoundFile.ci().m())
			{
				throw new InvalidEntryException();
			}
			MemoryStream memoryStream = new MemoryStream();
			byte[] buffer = new byte[compoundFile.ci().m()];
			stream.Position = 76L;
			// A headerCount of 200 still reads only 109 entries from the header.
			int headerBytes = Math.Min(headerCount, 109) * compoundFile.ci().izw;
			stream.Read(buffer, 0, headerBytes);
			memoryStream.Write(buffer, 0, headerBytes);
			uint sector = firstSector;
			for (int i = 0; i < sectorCount; i++)
			{
				stream.Position = compoundFile.ci().a(sector, true);
				stream.Read(buffer, 0, compoundFile.ci().m());
				int entryBytes = compoundFile.ci().q() * compoundFile.ci().izw;
				memoryStream.Write(buffer, 0, entryBytes);
				// The link is decoded little-endian from the four bytes right after the copied
				// entries.
				sector = (uint)((int)buffer[entryBytes] | (buffer[entryBytes + 1] << 8) | (buffer[entryBytes + 2] << 16) | (buffer[entryBytes + 3] << 24));
			}
			return new SectorChain(memoryStream, compoundFile.ci().izw);
		}

		internal void WriteSectors(Stream stream, uint firstSector, int count, out uint startSector, out int sectorCount)
		{
			uint next = firstSector;
			BinaryWriter binaryWriter = new BinaryWriter(stream, Encoding.Unicode);
			long position = stream.Position;
			stream.Position = 76L;
			// With count 150, the header gets 109 numbers and the 41 left go to extension sectors.
			int headerCount = Math.Min(count, 109);
			for (int i = 0; i < headerCount; i++)
			{
				binaryWriter.Write(next);
				next++;
			}
			compoundFile.ci().b(binaryWriter);
			stream.Position = position;
			int remaining = count - headerCount;
			if (remaining <= 0)
			{
				// When everything fits in the header, no extension sector is written and the end
				// marker is returned as start.
				startSector = 4294967294u;
				sectorCount = 0;
				return;
			}
			startSector = compoundFile.ci().a(stream.Position, true);
			sectorCount = 0;
			while (remaining > 0)
			{
				int entries = Math.Min(remaining, compoundFile.ci().q());
				for (int j = 0; j < entries; j++)
				{
					binaryWriter.Write(next);
					next++;
				}
				compoundFile.ci().b(binaryWriter);
				remaining -= entries;
				sectorCount++;
				// Steps back izw bytes so the link, or the end marker, overwrites the last slot
				// just written.
				stream.Position -= compoundFile.ci().izw;
				if (remaining > 0)
				{
					uint nextSector = compoundFile.ci().a(stream.Position, true) + 1;
					binaryWriter.Write(nextSector);
				}
				else
				{
					binaryWriter.Write(4294967294u);
				}
			}
		}
	}
}
