using System;
using System.IO;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// The 512-byte header of a compound file (MS-CFB): versions, sector sizes, the counts and
	/// first sectors of the allocation table, directory, mini allocation table and table
	/// extension (DIFAT), then the first 109 allocation-table sector numbers.
	/// </summary>
	internal class CompoundFileHeader
	{
		internal static readonly byte[] Signature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

		internal const uint EndOfChain = 0xFFFFFFFE;

		internal const uint FreeSector = 0xFFFFFFFF;

		internal const uint FatSector = 0xFFFFFFFD;

		internal const uint DifatSector = 0xFFFFFFFC;

		/// <summary>The size of one allocation-table entry.</summary>
		public readonly int izw = 4;

		internal ushort MinorVersion = 0x3E;

		internal ushort MajorVersion = 3;

		internal ushort SectorShift = 9;

		internal ushort MiniSectorShift = 6;

		internal int DirectorySectorCount;

		internal int FatSectorCount;

		internal uint FirstDirectorySector = EndOfChain;

		internal uint MiniStreamCutoff = 4096;

		internal uint FirstMiniFatSector = EndOfChain;

		internal int MiniFatSectorCount;

		internal uint FirstDifatSector = EndOfChain;

		internal int DifatSectorCount;

		/// <summary>
		/// Reads the fields up to the DIFAT array; anything but a compound file signature throws.
		/// </summary>
		internal void Read(Stream stream)
		{
			stream.Position = 0L;
			BinaryReader reader = new BinaryReader(stream);
			byte[] signature = reader.ReadBytes(8);
			if (signature.Length < 8)
			{
				throw new InvalidEntryException();
			}
			for (int i = 0; i < 8; i++)
			{
				if (signature[i] != Signature[i])
				{
					throw new StorageException("Not a compound file.");
				}
			}
			reader.ReadBytes(16);
			MinorVersion = reader.ReadUInt16();
			MajorVersion = reader.ReadUInt16();
			reader.ReadUInt16();
			SectorShift = reader.ReadUInt16();
			MiniSectorShift = reader.ReadUInt16();
			if (SectorShift != 9 && SectorShift != 12)
			{
				throw new InvalidEntryException();
			}
			reader.ReadBytes(6);
			DirectorySectorCount = reader.ReadInt32();
			FatSectorCount = reader.ReadInt32();
			FirstDirectorySector = reader.ReadUInt32();
			reader.ReadUInt32();
			MiniStreamCutoff = reader.ReadUInt32();
			FirstMiniFatSector = reader.ReadUInt32();
			MiniFatSectorCount = reader.ReadInt32();
			FirstDifatSector = reader.ReadUInt32();
			DifatSectorCount = reader.ReadInt32();
		}

		/// <summary>
		/// Writes the fields up to the DIFAT array at the start of the stream (76 bytes).
		/// </summary>
		internal void Write(Stream stream)
		{
			stream.Position = 0L;
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(Signature);
			writer.Write(new byte[16]);
			writer.Write(MinorVersion);
			writer.Write(MajorVersion);
			writer.Write((ushort)0xFFFE);
			writer.Write(SectorShift);
			writer.Write(MiniSectorShift);
			writer.Write(new byte[6]);
			writer.Write(DirectorySectorCount);
			writer.Write(FatSectorCount);
			writer.Write(FirstDirectorySector);
			writer.Write(0u);
			writer.Write(MiniStreamCutoff);
			writer.Write(FirstMiniFatSector);
			writer.Write(MiniFatSectorCount);
			writer.Write(FirstDifatSector);
			writer.Write(DifatSectorCount);
			writer.Flush();
		}

		/// <summary>The sector size in bytes: 512, or 4096 in version 4 files.</summary>
		public int m()
		{
			return 1 << SectorShift;
		}

		internal int MiniSectorSize
		{
			get { return 1 << MiniSectorShift; }
		}

		/// <summary>The number of allocation-table sectors.</summary>
		public int p()
		{
			return FatSectorCount;
		}

		/// <summary>The first table extension (DIFAT) sector.</summary>
		public uint g()
		{
			return FirstDifatSector;
		}

		/// <summary>The number of table extension (DIFAT) sectors.</summary>
		public int h()
		{
			return DifatSectorCount;
		}

		/// <summary>
		/// The sector numbers a table extension sector holds; its last entry links to the next one.
		/// </summary>
		public int q()
		{
			return m() / izw - 1;
		}

		/// <summary>The first sector of the mini allocation table.</summary>
		public uint c()
		{
			return FirstMiniFatSector;
		}

		/// <summary>The size of the mini allocation table in bytes.</summary>
		public int r()
		{
			return MiniFatSectorCount * m();
		}

		/// <summary>The first directory sector.</summary>
		public uint n()
		{
			return FirstDirectorySector;
		}

		/// <summary>
		/// The file offset of a sector; with afterHeader the header takes the place of sector -1,
		/// as in every compound file.
		/// </summary>
		public long a(uint sector, bool afterHeader)
		{
			return ((long)sector + (afterHeader ? 1 : 0)) * m();
		}

		/// <summary>The sector that holds a file offset (the inverse of a(sector, afterHeader)).</summary>
		public uint a(long position, bool afterHeader)
		{
			return (uint)(position / m() - (afterHeader ? 1 : 0));
		}

		/// <summary>
		/// Fills the rest of the current sector with free-sector entries (0xFF bytes).
		/// </summary>
		public void b(BinaryWriter writer)
		{
			writer.Flush();
			long remainder = writer.BaseStream.Position % m();
			if (remainder != 0)
			{
				byte[] fill = new byte[m() - remainder];
				for (int i = 0; i < fill.Length; i++)
				{
					fill[i] = 0xFF;
				}
				writer.Write(fill);
			}
			writer.Flush();
		}
	}
}
