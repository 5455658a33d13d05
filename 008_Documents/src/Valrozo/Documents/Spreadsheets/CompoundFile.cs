using System;
using System.Collections.Generic;
using System.IO;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// A compound file as read: its header (ci), its allocation table (cm), the mini allocation
	/// table and the directory entries, and the data of each stream by its entry.
	/// </summary>
	internal class CompoundFile
	{
		private CompoundFileHeader header;

		private SectorStreamManager allocationTable;

		private SectorStreamReader miniAllocationTable;

		private PropertySetLoader directory;

		private Stream source;

		private byte[] miniStream;

		public CompoundFile()
		{
			header = new CompoundFileHeader();
			allocationTable = new SectorStreamManager(this);
		}

		public CompoundFileHeader ci()
		{
			return header;
		}

		public SectorStreamManager cm()
		{
			return allocationTable;
		}

		internal PropertySetLoader Directory
		{
			get { return directory; }
		}

		/// <summary>
		/// Reads the header, the allocation table (from the sectors the header and the extension
		/// sectors name), the mini allocation table and the directory.
		/// </summary>
		internal void Load(Stream stream)
		{
			source = stream;
			miniStream = null;
			header.Read(stream);
			allocationTable.Load(stream);
			SectorChain sectors = allocationTable.Chain;
			int count = Math.Min(header.p(), sectors.Count);
			MemoryStream table = new MemoryStream(count * header.m());
			byte[] buffer = new byte[header.m()];
			for (int i = 0; i < count; i++)
			{
				stream.Position = header.a(sectors[i], true);
				ReadFully(stream, buffer, buffer.Length);
				table.Write(buffer, 0, buffer.Length);
			}
			allocationTable.Chain = new SectorChain(table, header.izw);
			miniAllocationTable = new SectorStreamReader(this);
			miniAllocationTable.Load(stream);
			directory = new PropertySetLoader(this);
			directory.Load(stream);
		}

		/// <summary>
		/// The data of a stream entry: from the mini stream when it is smaller than the cutoff,
		/// else from its chain of sectors.
		/// </summary>
		internal byte[] ReadStream(DirectoryEntry entry)
		{
			long size = entry.StreamSize;
			if (entry.ObjectKind != ObjectKind.Root && size < header.MiniStreamCutoff)
			{
				if (miniStream == null)
				{
					miniStream = ReadChain(directory.RootEntry.StartSector, directory.RootEntry.StreamSize, allocationTable.Chain, header.m(), sector => header.a(sector, true), source);
				}
				MemoryStream mini = new MemoryStream(miniStream, false);
				return ReadChain(entry.StartSector, size, miniAllocationTable.Chain, header.MiniSectorSize, sector => (long)sector * header.MiniSectorSize, mini);
			}
			return ReadChain(entry.StartSector, size, allocationTable.Chain, header.m(), sector => header.a(sector, true), source);
		}

		private static byte[] ReadChain(uint start, long size, SectorChain table, int sectorSize, Func<uint, long> offset, Stream stream)
		{
			if (size < 0 || size > stream.Length)
			{
				throw new InvalidEntryException();
			}
			byte[] data = new byte[size];
			int done = 0;
			int visited = 0;
			uint sector = start;
			while (done < size && sector != CompoundFileHeader.EndOfChain)
			{
				// Out-of-range numbers and cycles end the read with an error.
				if (sector >= table.Count || ++visited > table.Count)
				{
					throw new InvalidEntryException();
				}
				stream.Position = offset(sector);
				done += ReadFully(stream, data, done, (int)Math.Min(sectorSize, size - done));
				sector = table[(int)sector];
			}
			return data;
		}

		private static int ReadFully(Stream stream, byte[] buffer, int count)
		{
			return ReadFully(stream, buffer, 0, count);
		}

		private static int ReadFully(Stream stream, byte[] buffer, int offset, int count)
		{
			int total = 0;
			while (total < count)
			{
				int read = stream.Read(buffer, offset + total, count - total);
				if (read <= 0)
				{
					throw new InvalidEntryException();
				}
				total += read;
			}
			return total;
		}
	}
}
