using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The sectors of a compound file, or the mini sectors of its mini stream, with the allocation
/// table that chains them [MS-CFB 2.3]. A table value is the next sector of a chain, or one of the
/// markers FREESECT (-1), ENDOFCHAIN (-2), FATSECT (-3), DIFSECT (-4).
/// </summary>
internal class SectorChain
{
	internal const int FreeSector = -1;
	internal const int EndOfChain = -2;
	internal const int FatSector = -3;

	private readonly List<int> table = new List<int>();
	private readonly ushort shift;
	private readonly int headerSize;
	private int freeHint;

	/// <summary>
	/// An empty table over sectors of 1 &lt;&lt; shift bytes that start after headerSize bytes.
	/// </summary>
	internal SectorChain(Stream stream, ushort shift, int headerSize)
	{
		this.shift = shift;
		this.headerSize = headerSize;
	}

	/// <summary>
	/// The mini sector table, read from the mini FAT stream.
	/// </summary>
	internal SectorChain(Stream stream, ushort shift, Stream tableStream, int headerSize)
		: this(stream, shift, headerSize)
	{
		byte[] data = new byte[tableStream.Length];
		tableStream.Position = 0L;
		tableStream.Read(data, 0, data.Length);
		this.AddEntries(data, data.Length);
	}

	/// <summary>
	/// The sector table, read from the FAT sectors that the header and the DIFAT list.
	/// </summary>
	internal SectorChain(CompoundFile file, Stream stream, FatTable fat, FileHeader2 header)
		: this(stream, header.SectorShift, header.SectorSize)
	{
		int sectorSize = header.SectorSize;
		byte[] buffer = new byte[sectorSize];
		long sectorsInStream = (stream.Length - sectorSize) / sectorSize;
		int count = Math.Min(header.FatSectorCount, fat.FatEntries.Count);
		for (int i = 0; i < count; i++)
		{
			int sector = fat.FatEntries[i];
			if (sector < 0 || sector >= sectorsInStream)
			{
				break;
			}
			file.ReadSector(buffer, 0, sector, header);
			this.AddEntries(buffer, sectorSize);
		}
	}

	private void AddEntries(byte[] data, int length)
	{
		for (int offset = 0; offset + 4 <= length; offset += 4)
		{
			this.table.Add(BitConverter.ToInt32(data, offset));
		}
	}

	internal int SectorSize
	{
		get { return 1 << this.shift; }
	}

	internal int b()
	{
		return this.SectorSize;
	}

	/// <summary>
	/// The offset of a sector in its stream.
	/// </summary>
	internal long b(int sector)
	{
		return this.headerSize + ((long)sector << this.shift);
	}

	/// <summary>
	/// The sector that follows in its chain, or a negative marker at the end.
	/// </summary>
	internal int f(int sector)
	{
		if (sector < 0 || sector >= this.table.Count)
		{
			return EndOfChain;
		}
		return this.table[sector];
	}

	/// <summary>
	/// Allocates count sectors as a chain after the last sector of a chain (or as a new chain when
	/// last is negative) and returns the first of them.
	/// </summary>
	internal int a(int last, int count)
	{
		int first = EndOfChain;
		for (int i = 0; i < count; i++)
		{
			int sector = this.Allocate(EndOfChain);
			if (last >= 0)
			{
				this.table[last] = sector;
			}
			if (i == 0)
			{
				first = sector;
			}
			last = sector;
		}
		return first;
	}

	/// <summary>
	/// Takes one free sector, marks it with the given value and returns it.
	/// </summary>
	internal int Allocate(int value)
	{
		int sector = this.table.IndexOf(FreeSector, Math.Min(this.freeHint, this.table.Count));
		this.freeHint = sector < 0 ? this.table.Count + 1 : sector + 1;
		if (sector < 0)
		{
			sector = this.table.Count;
			this.table.Add(value);
		}
		else
		{
			this.table[sector] = value;
		}
		return sector;
	}

	/// <summary>
	/// Ends a chain at the given sector and frees the sectors that followed it.
	/// </summary>
	internal void c(int sector)
	{
		if (sector < 0 || sector >= this.table.Count)
		{
			return;
		}
		int next = this.table[sector];
		this.table[sector] = EndOfChain;
		int guard = this.table.Count;
		while (next >= 0 && next < this.table.Count && guard-- > 0)
		{
			int following = this.table[next];
			this.Free(next);
			next = following;
		}
	}

	internal void Free(int sector)
	{
		if (sector >= 0 && sector < this.table.Count)
		{
			this.table[sector] = FreeSector;
			this.freeHint = Math.Min(this.freeHint, sector);
		}
	}

	/// <summary>
	/// Reads the whole chain that starts at the given sector.
	/// </summary>
	internal byte[] a(Stream source, int start, CompoundFile file)
	{
		if (start < 0)
		{
			return null;
		}
		int sectorSize = this.SectorSize;
		MemoryStream result = new MemoryStream();
		byte[] buffer = new byte[sectorSize];
		int guard = this.table.Count + 1;
		for (int sector = start; sector >= 0 && guard-- > 0; sector = this.f(sector))
		{
			long offset = this.b(sector);
			if (offset >= source.Length)
			{
				break;
			}
			source.Position = offset;
			int read = source.Read(buffer, 0, sectorSize);
			result.Write(buffer, 0, read);
		}
		return result.ToArray();
	}

	/// <summary>
	/// Writes the table (the mini FAT) as 32-bit values, padded with free sectors to a whole sector.
	/// </summary>
	internal void a(MemoryStream target, int sectorSize)
	{
		BinaryWriter writer = new BinaryWriter(target);
		int count = this.table.Count;
		int perSector = sectorSize / 4;
		int padded = (count + perSector - 1) / perSector * perSector;
		for (int i = 0; i < padded; i++)
		{
			writer.Write(i < count ? this.table[i] : FreeSector);
		}
		writer.Flush();
	}

	/// <summary>
	/// Places the table in FAT sectors of this chain (with the DIFAT sectors it needs), writes them,
	/// and lists them in the FAT table and the header.
	/// </summary>
	internal void a(Stream stream, FatTable fat, FileHeader2 header)
	{
		foreach (int sector in fat.FatEntries)
		{
			if (sector >= 0 && sector < this.table.Count && this.table[sector] == FatSector)
			{
				this.Free(sector);
			}
		}
		fat.FatEntries.Clear();
		int perSector = this.SectorSize / 4;
		while (true)
		{
			int needed = (this.table.Count + perSector - 1) / perSector;
			if (fat.FatEntries.Count >= needed)
			{
				fat.WriteSectors(fat.FatEntries.Count, this);
				if ((this.table.Count + perSector - 1) / perSector <= fat.FatEntries.Count)
				{
					break;
				}
				continue;
			}
			fat.FatEntries.Add(this.Allocate(FatSector));
		}
		byte[] buffer = new byte[this.SectorSize];
		for (int i = 0; i < fat.FatEntries.Count; i++)
		{
			for (int j = 0; j < perSector; j++)
			{
				int index = i * perSector + j;
				Buffer.BlockCopy(BitConverter.GetBytes(index < this.table.Count ? this.table[index] : FreeSector), 0, buffer, j * 4, 4);
			}
			stream.Position = this.b(fat.FatEntries[i]);
			stream.Write(buffer, 0, buffer.Length);
		}
		header.FatSectorCount = fat.FatEntries.Count;
	}
}
