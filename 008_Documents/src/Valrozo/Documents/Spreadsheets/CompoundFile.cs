using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// The 512-byte header of a compound file (MS-CFB version 3): sector sizes, where the FAT,
    /// the directory, the mini FAT and the DIFAT start and how many sectors they take.
    /// </summary>
    internal class CompoundFileHeader
    {
        internal const uint EndOfChain = 4294967294u;
        internal const uint FreeSector = 4294967295u;
        internal const uint FatSector = 4294967293u;
        internal const uint DifatSector = 4294967292u;
        internal static readonly byte[] Signature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

        /// <summary>The size of one FAT entry.</summary>
        public int izw = 4;

        private int sectorShift = 9;
        private int miniSectorShift = 6;
        private int fatSectorCount;
        private uint directoryStart = EndOfChain;
        private uint miniStreamCutoff = 4096;
        private uint miniFatStart = EndOfChain;
        private int miniFatSectorCount;
        private uint difatStart = EndOfChain;
        private int difatSectorCount;

        public void Read(BinaryReader reader)
        {
            reader.BaseStream.Position = 0;
            byte[] signature = reader.ReadBytes(8);
            for (int i = 0; i < Signature.Length; i++)
            {
                if (signature.Length <= i || signature[i] != Signature[i])
                {
                    throw new InvalidEntryException();
                }
            }
            reader.BaseStream.Position = 30;
            this.sectorShift = reader.ReadUInt16();
            this.miniSectorShift = reader.ReadUInt16();
            reader.BaseStream.Position = 44;
            this.fatSectorCount = reader.ReadInt32();
            this.directoryStart = reader.ReadUInt32();
            reader.ReadUInt32();
            this.miniStreamCutoff = reader.ReadUInt32();
            this.miniFatStart = reader.ReadUInt32();
            this.miniFatSectorCount = reader.ReadInt32();
            this.difatStart = reader.ReadUInt32();
            this.difatSectorCount = reader.ReadInt32();
        }

        /// <summary>Writes the fixed part of the header (the 76 bytes before the DIFAT).</summary>
        public void Write(BinaryWriter writer, Guid classId)
        {
            writer.BaseStream.Position = 0;
            writer.Write(Signature);
            writer.Write(classId.ToByteArray());
            writer.Write((ushort)0x3E);
            writer.Write((ushort)3);
            writer.Write((ushort)0xFFFE);
            writer.Write((ushort)this.sectorShift);
            writer.Write((ushort)this.miniSectorShift);
            writer.Write(new byte[6]);
            writer.Write(0);
            writer.Write(this.fatSectorCount);
            writer.Write(this.directoryStart);
            writer.Write(0);
            writer.Write(this.miniStreamCutoff);
            writer.Write(this.miniFatStart);
            writer.Write(this.miniFatSectorCount);
            writer.Write(this.difatStart);
            writer.Write(this.difatSectorCount);
        }

        /// <summary>The number of FAT sectors.</summary>
        public int p() { return this.fatSectorCount; }

        /// <summary>The first DIFAT extension sector.</summary>
        public uint g() { return this.difatStart; }

        /// <summary>The number of DIFAT extension sectors.</summary>
        public int h() { return this.difatSectorCount; }

        /// <summary>The sector size in bytes.</summary>
        public int m() { return 1 << this.sectorShift; }

        /// <summary>The mini sector size in bytes.</summary>
        public int MiniSectorSize { get { return 1 << this.miniSectorShift; } }

        public uint MiniStreamCutoff { get { return this.miniStreamCutoff; } }

        /// <summary>The sector numbers a DIFAT extension sector holds (the last field links on).</summary>
        public int q() { return this.m() / this.izw - 1; }

        /// <summary>The first mini FAT sector.</summary>
        public uint c() { return this.miniFatStart; }

        /// <summary>The size of the mini FAT in bytes.</summary>
        public int r() { return this.miniFatSectorCount * this.m(); }

        /// <summary>The first directory sector.</summary>
        public uint n() { return this.directoryStart; }

        /// <summary>The file offset of a sector.</summary>
        public long a(uint sector, bool absolute)
        {
            return ((long)sector + 1) * this.m();
        }

        /// <summary>The sector at a file offset.</summary>
        public uint a(long position, bool absolute)
        {
            return (uint)(position / this.m() - 1);
        }

        /// <summary>Fills the rest of the current sector with free-sector entries.</summary>
        public void b(BinaryWriter writer)
        {
            while (writer.BaseStream.Position % this.m() != 0)
            {
                writer.Write(FreeSector);
            }
        }

        internal void SetLayout(int fatSectors, uint directory, uint miniFat, int miniFatSectors, uint difat, int difatSectors)
        {
            this.fatSectorCount = fatSectors;
            this.directoryStart = directory;
            this.miniFatStart = miniFat;
            this.miniFatSectorCount = miniFatSectors;
            this.difatStart = difat;
            this.difatSectorCount = difatSectors;
        }
    }

    /// <summary>
    /// A compound file being read: its header (ci()), its FAT (through cm()), its mini FAT and
    /// its directory.
    /// </summary>
    internal class CompoundFile
    {
        private readonly CompoundFileHeader header = new CompoundFileHeader();
        private readonly SectorStreamManager fat;
        private readonly SectorStreamReader miniFat;
        private readonly PropertySetLoader directory;

        public CompoundFile()
        {
            this.fat = new SectorStreamManager(this);
            this.miniFat = new SectorStreamReader(this);
            this.directory = new PropertySetLoader(this);
        }

        public CompoundFileHeader ci()
        {
            return this.header;
        }

        /// <summary>The FAT: for each sector, the next sector of its chain.</summary>
        public SectorStreamManager cm()
        {
            return this.fat;
        }

        internal SectorChain MiniFat
        {
            get { return this.miniFat.Chain; }
        }

        internal EntryCollection Entries
        {
            get { return this.directory.Entries; }
        }

        /// <summary>Reads header, FAT (the DIFAT names its sectors), mini FAT and directory.</summary>
        public void Load(Stream stream)
        {
            this.header.Read(new BinaryReader(stream, Encoding.Unicode));
            this.fat.Load(stream);
            SectorChain fatSectors = this.fat.Chain;
            MemoryStream table = new MemoryStream();
            byte[] buffer = new byte[this.header.m()];
            for (int i = 0; i < this.header.p() && i < fatSectors.Count; i++)
            {
                stream.Position = this.header.a(fatSectors[i], true);
                int read = stream.Read(buffer, 0, buffer.Length);
                table.Write(buffer, 0, read);
            }
            this.fat.Chain = new SectorChain(table, this.header.izw);
            if (this.header.c() != CompoundFileHeader.EndOfChain)
            {
                this.miniFat.Load(stream);
            }
            this.directory.Load(stream);
        }

        /// <summary>The bytes of a chain of regular sectors.</summary>
        internal byte[] ReadChain(Stream stream, uint start, long size)
        {
            byte[] data = new byte[size];
            SectorChain table = this.fat.Chain;
            int sectorSize = this.header.m();
            long offset = 0;
            int visited = 0;
            for (uint sector = start; sector != CompoundFileHeader.EndOfChain && offset < size; sector = table[(int)sector])
            {
                if (sector >= table.Count || ++visited > table.Count)
                {
                    throw new InvalidEntryException();
                }
                stream.Position = this.header.a(sector, true);
                offset += stream.Read(data, (int)offset, (int)Math.Min(sectorSize, size - offset));
            }
            return data;
        }

        /// <summary>The bytes of a chain of mini sectors within the mini stream.</summary>
        internal byte[] ReadMiniChain(byte[] miniStream, uint start, long size)
        {
            byte[] data = new byte[size];
            SectorChain table = this.miniFat.Chain;
            int sectorSize = this.header.MiniSectorSize;
            long offset = 0;
            int visited = 0;
            for (uint sector = start; sector != CompoundFileHeader.EndOfChain && offset < size; sector = table[(int)sector])
            {
                if (sector >= table.Count || ++visited > table.Count)
                {
                    throw new InvalidEntryException();
                }
                int count = (int)Math.Min(sectorSize, size - offset);
                Array.Copy(miniStream, (long)sector * sectorSize, data, offset, count);
                offset += count;
            }
            return data;
        }
    }

    /// <summary>
    /// Reads a compound file into its storages and streams; Streams is the root storage.
    /// </summary>
    internal class CompoundFileReader : IDisposable
    {
        private StorageDirectory root;

        public StorageDirectory Streams
        {
            get { return this.root; }
        }

        public void Load(Stream stream)
        {
            CompoundFile file = new CompoundFile();
            file.Load(stream);
            DirectoryEntry rootEntry = file.Entries[0];
            byte[] miniStream = rootEntry.StartSector == CompoundFileHeader.EndOfChain || rootEntry.StreamSize == 0
                ? new byte[0]
                : file.ReadChain(stream, rootEntry.StartSector, rootEntry.StreamSize);
            this.root = new StorageDirectory(rootEntry.ClassId);
            this.ReadChildren(file, stream, miniStream, rootEntry.ChildId, this.root);
        }

        /// <summary>Adds the entries of a directory tree (a node and its siblings) to the storage.</summary>
        private void ReadChildren(CompoundFile file, Stream stream, byte[] miniStream, uint id, StorageDirectory storage)
        {
            DirectoryEntry entry = file.Entries.GetAt(id);
            if (entry == null)
            {
                return;
            }
            this.ReadChildren(file, stream, miniStream, entry.LeftSiblingId, storage);
            if (entry.ObjectKind == ObjectKind.Stream)
            {
                byte[] data = entry.StreamSize < file.ci().MiniStreamCutoff
                    ? file.ReadMiniChain(miniStream, entry.StartSector, entry.StreamSize)
                    : file.ReadChain(stream, entry.StartSector, entry.StreamSize);
                storage.AddStream(entry.Name, new CommittableStream(data));
            }
            else if (entry.ObjectKind == ObjectKind.Storage)
            {
                StorageDirectory child = new StorageDirectory(entry.ClassId);
                this.ReadChildren(file, stream, miniStream, entry.ChildId, child);
                storage.AddStorage(entry.Name, child);
            }
            this.ReadChildren(file, stream, miniStream, entry.RightSiblingId, storage);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Writes streams into a new compound file (version 3, 512-byte sectors): streams below the
    /// cutoff go to the mini stream, the others to their own sectors.
    /// </summary>
    internal class CompoundFileWriter : IDisposable
    {
        private readonly StorageDirectory root;
        private readonly CompoundFile file = new CompoundFile();

        public CompoundFileWriter(Guid classId)
        {
            this.root = new StorageDirectory(classId);
        }

        public void AddStream(string name, CommittableStream stream)
        {
            this.root.AddStream(name, stream);
        }

        public void Save(string path)
        {
            using (FileStream stream = File.Create(path))
            {
                this.Save(stream);
            }
        }

        public void Save(Stream output)
        {
            this.root.Apply();
            CompoundFileHeader header = this.file.ci();
            int sectorSize = header.m();
            int miniSize = header.MiniSectorSize;
            List<string> names = new List<string>();
            List<byte[]> contents = new List<byte[]>();
            foreach (KeyValuePair<string, IPrintable> item in this.root)
            {
                CommittableStream stream = item.Value as CommittableStream;
                if (stream != null)
                {
                    names.Add(item.Key);
                    contents.Add(stream.ToArray());
                }
            }

            // Sectors: big streams, mini stream, mini FAT, directory, then FAT and DIFAT.
            List<uint> chainOf = new List<uint>();
            List<uint> fatEntries = new List<uint>();
            MemoryStream miniStream = new MemoryStream();
            List<uint> miniFat = new List<uint>();
            uint[] starts = new uint[contents.Count];
            for (int i = 0; i < contents.Count; i++)
            {
                if (contents[i].Length >= header.MiniStreamCutoff)
                {
                    starts[i] = Allocate(fatEntries, SectorsFor(contents[i].Length, sectorSize));
                }
                else
                {
                    int count = SectorsFor(contents[i].Length, miniSize);
                    starts[i] = count == 0 ? CompoundFileHeader.EndOfChain : Allocate(miniFat, count);
                    miniStream.Write(contents[i], 0, contents[i].Length);
                    miniStream.SetLength((long)miniFat.Count * miniSize);
                    miniStream.Position = miniStream.Length;
                }
            }
            uint miniStreamStart = miniStream.Length == 0 ? CompoundFileHeader.EndOfChain : Allocate(fatEntries, SectorsFor(miniStream.Length, sectorSize));
            byte[] miniFatBytes = ToBytes(miniFat, sectorSize);
            int miniFatSectors = miniFatBytes.Length / sectorSize;
            uint miniFatStart = miniFatSectors == 0 ? CompoundFileHeader.EndOfChain : Allocate(fatEntries, miniFatSectors);
            byte[] directoryBytes = this.DirectoryBytes(names, contents, starts, miniStreamStart, miniStream.Length, sectorSize);
            uint directoryStart = Allocate(fatEntries, directoryBytes.Length / sectorSize);

            int fatSectors = 0;
            int difatSectors = 0;
            while ((long)fatSectors * (sectorSize / 4) < fatEntries.Count + fatSectors + difatSectors)
            {
                fatSectors++;
                difatSectors = fatSectors <= 109 ? 0 : SectorsFor(fatSectors - 109, header.q());
            }
            uint fatStart = (uint)fatEntries.Count;
            for (int i = 0; i < fatSectors; i++)
            {
                fatEntries.Add(CompoundFileHeader.FatSector);
            }
            for (int i = 0; i < difatSectors; i++)
            {
                fatEntries.Add(CompoundFileHeader.DifatSector);
            }

            BinaryWriter writer = new BinaryWriter(output, Encoding.Unicode);
            output.SetLength(0);
            header.SetLayout(fatSectors, directoryStart, miniFatStart, miniFatSectors, CompoundFileHeader.EndOfChain, difatSectors);
            header.Write(writer, this.root.ClassId);
            output.SetLength(sectorSize);
            output.Position = sectorSize;
            for (int i = 0; i < contents.Count; i++)
            {
                if (contents[i].Length >= header.MiniStreamCutoff)
                {
                    WriteSectors(writer, contents[i], sectorSize);
                }
            }
            WriteSectors(writer, miniStream.ToArray(), sectorSize);
            WriteSectors(writer, miniFatBytes, sectorSize);
            WriteSectors(writer, directoryBytes, sectorSize);
            WriteSectors(writer, ToBytes(fatEntries, sectorSize), sectorSize);
            uint difatStart;
            int difatCount;
            this.file.cm().WriteSectors(output, fatStart, fatSectors, out difatStart, out difatCount);
            header.SetLayout(fatSectors, directoryStart, miniFatStart, miniFatSectors, difatStart, difatCount);
            long end = output.Length;
            header.Write(writer, this.root.ClassId);
            writer.Flush();
            output.Position = end;
        }

        private static int SectorsFor(long length, int size)
        {
            return (int)((length + size - 1) / size);
        }

        /// <summary>Appends a chain of the given length to a table and returns its first index.</summary>
        private static uint Allocate(List<uint> table, int count)
        {
            uint start = (uint)table.Count;
            for (int i = 0; i < count; i++)
            {
                table.Add(i == count - 1 ? CompoundFileHeader.EndOfChain : (uint)(table.Count + 1));
            }
            return start;
        }

        private static byte[] ToBytes(List<uint> table, int sectorSize)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            foreach (uint entry in table)
            {
                writer.Write(entry);
            }
            while (stream.Length % sectorSize != 0)
            {
                writer.Write(CompoundFileHeader.FreeSector);
            }
            return stream.ToArray();
        }

        private static void WriteSectors(BinaryWriter writer, byte[] data, int sectorSize)
        {
            writer.Write(data);
            int pad = (int)((sectorSize - data.Length % sectorSize) % sectorSize);
            writer.Write(new byte[pad]);
        }

        /// <summary>
        /// The directory: the root entry, then one entry per stream; the streams hang in name order
        /// as a chain of right siblings under the root.
        /// </summary>
        private byte[] DirectoryBytes(List<string> names, List<byte[]> contents, uint[] starts, uint miniStreamStart, long miniStreamLength, int sectorSize)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream, Encoding.Unicode);
            DirectoryEntry rootEntry = new DirectoryEntry("Root Entry", true, this.root.ClassId);
            rootEntry.StartSector = miniStreamStart;
            rootEntry.StreamSize = miniStreamLength;
            rootEntry.ChildId = names.Count > 0 ? 1u : DirectoryEntry.NoStreamId;
            rootEntry.WriteTo(writer);
            for (int i = 0; i < names.Count; i++)
            {
                DirectoryEntry entry = new DirectoryEntry(names[i], ObjectKind.Stream, contents[i].Length);
                entry.StartSector = starts[i];
                entry.RightSiblingId = i + 1 < names.Count ? (uint)(i + 2) : DirectoryEntry.NoStreamId;
                entry.WriteTo(writer);
            }
            int entriesPerSector = sectorSize / DirectoryEntry.EntrySize;
            while (stream.Length / DirectoryEntry.EntrySize % entriesPerSector != 0)
            {
                new DirectoryEntry().WriteTo(writer);
            }
            return stream.ToArray();
        }

        public void Dispose()
        {
        }
    }
}
