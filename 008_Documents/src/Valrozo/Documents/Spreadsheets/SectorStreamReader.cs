/*
 * Reads a sector chain held in the file's own sectors. ReadChainStream gathers size bytes by
 * following the next-sector table from cm().Chain, and Load splits them into izw-byte entries. The
 * cm() chain must be loaded before Load runs.
 */
using System;
using System.IO;

namespace Valrozo.Documents.Spreadsheets
{
	internal class SectorStreamReader
	{
		private CompoundFile compoundFile;

		private SectorChain chain;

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

		public SectorStreamReader(CompoundFile file)
		{
			compoundFile = file;
			Chain = new SectorChain();
		}

		private MemoryStream ReadChainStream(Stream stream, uint startSector, int size)
		{
			if (size < 0 || size > stream.Length)
			{
				throw new InvalidEntryException();
			}
			MemoryStream memoryStream = new MemoryStream(size);
			memoryStream.SetLength(size);
			SectorChain fat = compoundFile.cm().Chain;
			int sectorSize = compoundFile.ci().m();
			int offset = 0;
			long position = stream.Position;
			uint sector = startSector;
			while (sector != 4294967294u)
			{
				if (sector >= fat.Count)
				{
					throw new InvalidEntryException();
				}
				long sectorPosition = compoundFile.ci().a(sector, true);
				// Seeks only when the next sector does not start where the previous read ended.
				if (position != sectorPosition)
				{
					stream.Position = position = sectorPosition;
				}
				int remaining = size - offset;
				if (remaining == 0)
				{
					break;
				}
				// The last sector is read partly; size 1000 with an m() of 512 reads 512 then 488
				// bytes.
				int count = Math.Min(sectorSize, remaining);
				// Reads straight into the backing buffer, which SetLength has already sized to
				// hold size bytes.
				stream.Read(memoryStream.GetBuffer(), offset, count);
				offset += count;
				position += count;
				sector = fat[(int)sector];
			}
			return memoryStream;
		}

		internal void Load(Stream stream)
		{
			using MemoryStream data = ReadChainStream(stream, compoundFile.ci().c(), compoundFile.ci().r());
			Chain = new SectorChain(data, compoundFile.ci().izw);
		}
	}
}
