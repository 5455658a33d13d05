/*
 * Reads and writes a sector-based container file whose header, FAT, directory list and sector
 * chains are all held in this object around one base stream. Loading copies the whole input into
 * memory and parses it in order: header, FAT, main chain, directory, then the mini stream named by
 * the root entry. Entry data is routed to the mini stream when it is smaller than the header's
 * cutoff, otherwise to main sectors. Save appends the mini stream, mini FAT and directory as new
 * chains before writing sectors, FAT and header, so every entry write must happen before Save.
 */
using System;
using System.IO;
using System.Web;
using System.Windows.Forms;

/// <summary>
/// Every member reads the fields set by Initialize or Load, so one of them must run first; each
/// constructor does this.
/// </summary>
internal class CompoundFile : StorageBase
{
    /// <summary>
    /// Only the IsDirty property reads or changes this flag.
    /// </summary>
    private bool isDirty;
    private FatTable fat;
    private DirectoryEntryList directory;
    private SectorChain sectors;
    private FileHeader2 header;
    private SectorChain miniSectors;
    /// <summary>
    /// The mini stream, its FAT copy and miniSectors are filled by Load only when the root entry
    /// has a start sector of zero or more; otherwise they stay null until WriteSmallEntry creates
    /// them.
    /// </summary>
    private Stream miniFatStream;
    private RootStorage root;
    private Stream miniStream;
    private Stream baseStream;

    internal CompoundFile()
    {
        baseStream = new MemoryStream();
        Initialize();
    }

    internal CompoundFile(Stream stream)
    {
        Load(stream);
    }

    /// <summary>
    /// With create false the file is read fully into memory and closed, so the base stream is a
    /// MemoryStream; with create true the file is truncated and kept open as the base stream.
    /// </summary>
    internal CompoundFile(string path, bool create)
    {
        if (!create)
        {
            using (Stream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                Load(file);
            return;
        }
        baseStream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
        Initialize();
    }

    internal DirectoryEntry CreateEntry(string name, DirectoryEntry.EntryKind kind)
    {
        // The new index is the list count before adding, so it matches the entry's position once
        // appended; both timestamps get the same value.
        var entry = new DirectoryEntry(name, kind, directory.a().Count);
        directory.a(entry);
        DateTime now = DateTime.Now;
        entry.a(now);
        entry.b(now);
        return entry;
    }

    private void ResizeChain(DirectoryEntry entry, int oldCount, int newCount, SectorChain chain)
    {
        if (oldCount == newCount)
            return;
        // Prefers the sector cached in flq by WriteEntryBytes when it is non-negative; a negative
        // start means the entry has no chain yet, so the newly allocated first sector is stored
        // back.
        int start = entry.flq >= 0 ? entry.flq : entry.a();
        int allocated = ResizeSectorChain(start, oldCount, newCount, chain);
        if (start < 0)
            entry.a(allocated);
    }

    /// <summary>
    /// Returns the value from chain.a only when growing from a negative start sector; in every
    /// other case it returns -1.
    /// </summary>
    private int ResizeSectorChain(int sector, int oldCount, int newCount, SectorChain chain)
    {
        int result = -1;
        if (oldCount < newCount)
        {
            // A negative start skips the walk, so chain.a receives the negative value and starts a
            // new chain.
            int next = sector >= 0 ? chain.f(sector) : sector;
            // Follows chain.f until it yields a negative value, leaving sector on the last one in
            // the chain.
            while (next >= 0)
            {
                sector = next;
                next = chain.f(sector);
            }
            int allocated = chain.a(sector, newCount - oldCount);
            if (sector < 0)
                result = allocated;
            return result;
        }
        // Shrinking steps newCount - 1 times and hands that sector to chain.c; for example, going
        // from 5 to 2 takes one step, and going to 0 passes the start sector itself.
        for (int index = 0; index < newCount - 1; index++)
            sector = chain.f(sector);
        chain.c(sector);
        return result;
    }

    internal static bool IsValidHeader(Stream stream)
    {
        return FileHeader2.IsCompoundFile(stream);
    }

    public override void Dispose()
    {
        // Release only happens while root is set, so a second Dispose does nothing.
        if (root != null)
        {
            root.Dispose();
            root = null;

            baseStream.Dispose();
            baseStream = null;

            header = null;
            sectors = null;
            directory = null;
        }
    }

    internal void Save()
    {
        // root.g() runs first so the entries' state is settled before the mini stream and
        // directory are serialized.
        root.g();
        WriteMiniStream();
        WriteDirectory();
        sectors.a(baseStream, fat, header);
        fat.Save(baseStream, header);
        header.RewriteHeader(baseStream);
        // Rewinding lets CopyTo read a non-memory base stream from its start.
        baseStream.Position = 0L;
    }

    internal Stream OpenEntryStream(DirectoryEntry entry)
    {
        if (entry == null)
            throw new ArgumentNullException("nameOrEntry");
        Stream result = null;
        if (entry.g() == DirectoryEntry.EntryKind.Stream)
        {
            SectorChain chain;
            Stream source;
            // Entries at or above the cutoff, or any entry when no mini chain exists, read from
            // main sectors.
            if (miniSectors == null || entry.m() >= header.MiniStreamCutoff)
            {
                chain = sectors;
                source = baseStream;
            }
            else
            {
                chain = miniSectors;
                source = miniStream;
            }
            byte[] data = chain.a(source, entry.a(), this);
            result = data != null ? new MemoryStream(data) : new MemoryStream();
            long available = data != null ? data.Length : 0L;
            // The length is clipped to the recorded size, dropping sector padding: a 100-byte
            // entry read as one 128-byte mini sector gives a 100-byte stream. Entries of any kind
            // other than Stream give null.
            result.SetLength(Math.Min((long)entry.m(), available));
        }
        return result;
    }

    private void SeekSector(DirectoryEntry entry, long offset, ref int position, ref int sector)
    {
        // Callers pass position as the end offset of the current sector, starting at one sector
        // size.
        int sectorSize = sectors.b();
        if (entry.flq >= 0)
        {
            int remainder = (int)offset % sectorSize;
            // Rounds the offset up to a sector boundary: offset 1000 with 512-byte sectors has
            // remainder 488, so target is 1024.
            long target = remainder > 0 ? offset + sectorSize - remainder : offset;
            if (entry.flp > target)
            {
                System.Diagnostics.Debugger.Break();
            }
            else
            {
                position = entry.flp;
                sector = entry.flq;
            }
        }
        // Advances one sector per step until the sector end passes the offset: from position 512
        // and offset 1000, one step gives 1024.
        while (position <= offset)
        {
            sector = sectors.f(sector);
            position += sectorSize;
        }
    }

    internal static long SectorOffset(int sector, ushort shift)
    {
        // Adding one skips the header sector: sector 0 with shift 9 maps to offset 512.
        return (sector + 1) << shift;
    }

    internal static long SectorOffset(int sector, ushort shift, int headerSize)
    {
        return (sector << shift) + headerSize;
    }

    private void Initialize()
    {
        directory = new DirectoryEntryList();
        root = new RootStorage(this, "", 0);
        // The first 512 bytes are reserved for the header.
        baseStream.SetLength(512L);
        header = new FileHeader2();
        fat = new FatTable();
        DirectoryEntry rootEntry = root.d();
        rootEntry.a(DirectoryEntry.EntryKind.Root);
        // The root entry is added first, making it index 0, which Load and WriteMiniStream read as
        // the root.
        directory.a(rootEntry);
        sectors = new SectorChain(baseStream, header.SectorShift, 512);
    }

    public void Load(Stream stream)
    {
        if (stream != null)
        {
            long start = stream.Position;
            // Only the bytes from the stream's current position to its end are copied.
            int length = (int)(stream.Length - start);
            MemoryStream buffer = new MemoryStream(length);
            buffer.SetLength(length);
            stream.Read(buffer.GetBuffer(), 0, length);
            buffer.Position = 0L;
            baseStream = buffer;
            header = new FileHeader2(baseStream);
            fat = new FatTable(baseStream, header);
            sectors = new SectorChain(this, baseStream, fat, header);
            byte[] directoryData = sectors.a(baseStream, header.FirstDirectorySector, this);
            directory = new DirectoryEntryList(directoryData);
            DirectoryEntry rootEntry = directory.a()[0];
            root = new RootStorage(this, rootEntry);
            int miniStart = rootEntry.a();
            if (miniStart >= 0)
            {
                miniStream = new MemoryStream(sectors.a(baseStream, miniStart, this));
                miniFatStream = new MemoryStream(sectors.a(baseStream, header.FirstMiniFatSector, this));
                miniSectors = new SectorChain(miniStream, header.MiniSectorShift, miniFatStream, 0);
                // After both chains are copied into memory they are passed to sectors.c;
                // WriteMiniStream later builds fresh chains for them.
                sectors.c(miniStart);
                sectors.c(header.FirstMiniFatSector);
            }
        }
        else
            throw new ArgumentNullException("reader");
    }

    internal int ReadEntryUnsupported(DirectoryEntry entry, long offset, byte[] buffer, int index)
    {
        throw new Exception("The method or operation is not implemented.");
    }

    internal void ReadSector(byte[] buffer, int index, int sector, FileHeader2 fileHeader)
    {
        // Reads exactly one sector of SectorSize bytes into buffer at index, from the offset given
        // by SectorOffset.
        ushort shift = fileHeader.SectorShift;
        int size = fileHeader.SectorSize;
        long offset = SectorOffset(sector, shift);
        baseStream.Position = offset;
        baseStream.Read(buffer, index, size);
    }

    internal void FreeEntry(DirectoryEntry entry)
    {
        // A null entry throws ArgumentNullException.
        if (entry != null)
        {
            entry.a(DirectoryEntry.EntryKind.Empty);
            if (entry.g() == DirectoryEntry.EntryKind.Stream)
            {
                sectors.c(entry.a());
                entry.a(-1);
            }
        }
        else
            throw new ArgumentNullException("entry");
    }

    internal void SaveTo(Stream target)
    {
        // Save leaves the base stream at position 0 before the copy.
        Save();
        CopyTo(target);
    }

    internal void SaveToFile(string path)
    {
        using (Stream file = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
            SaveTo(file);
    }

    private void WriteMiniStream()
    {
        if ((miniStream != null) && (miniStream.Length != 0L))
        {
            // The mini stream is sized in main sectors: 1000 bytes with 512-byte sectors needs 2.
            int count = (int)Math.Ceiling(miniStream.Length / (double)header.SectorSize);
            // Starting from -1 with an old count of zero makes ResizeSectorChain return the new
            // chain's first sector.
            int first = ResizeSectorChain(-1, 0, count, sectors);
            WriteChain(baseStream, first, miniStream, sectors);
            DirectoryEntry rootEntry = directory.a()[0];
            // The root entry records where the mini stream starts and how long it is, which Load
            // reads back.
            rootEntry.a(first);
            rootEntry.a((uint)miniStream.Length);
            MemoryStream miniFat = new MemoryStream();
            // The mini FAT is serialized and stored the same way, and the header points to its
            // first sector and count.
            miniSectors.a(miniFat, header.SectorSize);
            count = (int)Math.Ceiling(miniFat.Length / (double)header.SectorSize);
            first = ResizeSectorChain(-1, 0, count, sectors);
            WriteChain(baseStream, first, miniFat, sectors);
            header.FirstMiniFatSector = first;
            header.MiniFatSectorCount = count;
        }
    }

    private void WriteDirectory()
    {
        MemoryStream data = new MemoryStream();
        directory.a(data);
        // The directory always gets a new chain sized by rounding its serialized length up to
        // whole sectors.
        int count = (int)Math.Ceiling(data.Length / (double)header.SectorSize);
        int first = ResizeSectorChain(-1, 0, count, sectors);
        header.FirstDirectorySector = first;
        WriteChain(baseStream, first, data, sectors);
    }

    private void WriteLargeEntry(DirectoryEntry entry, Stream data)
    {
        int sectorSize = header.SectorSize;
        long oldLength = entry.m();
        long newLength = data.Length;
        // Sizes come from the entry's recorded length and the new data length; 5000 bytes with
        // 512-byte sectors needs 10 sectors.
        int oldCount = (int)Math.Ceiling(oldLength / (double)sectorSize);
        int newCount = (int)Math.Ceiling(newLength / (double)sectorSize);
        ResizeChain(entry, oldCount, newCount, sectors);
        WriteChain(baseStream, entry.a(), data, sectors);
    }

    private void WriteSmallEntry(DirectoryEntry entry, Stream data)
    {
        // The mini stream and its chain are created on first use when the loaded file had none.
        if (miniStream == null)
            miniStream = new MemoryStream();
        if (miniSectors == null)
            miniSectors = new SectorChain(miniStream, header.MiniSectorShift, 0);
        int sectorSize = miniSectors.b();
        long oldLength = entry.m();
        long newLength = data.Length;
        int oldCount = (int)Math.Ceiling(oldLength / (double)sectorSize);
        int newCount = (int)Math.Ceiling(newLength / (double)sectorSize);
        ResizeChain(entry, oldCount, newCount, miniSectors);
        WriteChain(miniStream, entry.a(), data, miniSectors);
    }

    internal void WriteEntryData(DirectoryEntry entry, Stream data)
    {
        if (entry != null)
        {
            // Data strictly shorter than the cutoff goes to the mini stream.
            if (data.Length < header.MiniStreamCutoff)
                WriteSmallEntry(entry, data);
            else
                WriteLargeEntry(entry, data);
            // The size is updated only after writing, so the resize uses the old size as its old
            // count.
            entry.a((uint)data.Length);
        }
        else
            throw new ArgumentNullException("entry");
    }

    /// <summary>
    /// Copies the source from position 0 one sector at a time to the offset chain.b gives, stopping
    /// when the source runs out or chain.f gives a negative sector, then restores the source
    /// position.
    /// </summary>
    private void WriteChain(Stream target, int sector, Stream source, SectorChain chain)
    {
        if (source != null)
        {
            long offset = chain.b(sector);
            int sectorSize = chain.b();
            byte[] buffer = new byte[sectorSize];
            long savedPosition = source.Position;
            source.Position = 0L;
            int read;
            while ((read = source.Read(buffer, 0, sectorSize)) > 0)
            {
                target.Position = offset;
                target.Write(buffer, 0, read);
                sector = chain.f(sector);
                if (sector < 0)
                    break;
                offset = chain.b(sector);
            }
            source.Position = savedPosition;
        }
        else
            throw new ArgumentNullException("reader");
    }

    /// <summary>
    /// Always writes through main sectors and only ever grows the chain; the recorded size becomes
    /// the larger of the old size and offset + count.
    /// </summary>
    internal void WriteEntryBytes(DirectoryEntry entry, long offset, byte[] buffer, int index, int count)
    {
        int sectorSize = header.SectorSize;
        long oldLength = entry.m();
        long newLength = offset + count;
        int oldCount = (int)Math.Ceiling(oldLength / (double)sectorSize);
        // Offset 700 and count 400 with 512-byte sectors give newLength 1100, so 3 sectors.
        int newCount = (int)Math.Ceiling(newLength / (double)sectorSize);
        if (newCount > oldCount)
            ResizeChain(entry, oldCount, newCount, sectors);
        int sector = entry.a();
        int chainSectorSize = sectors.b();
        int position = chainSectorSize;
        SeekSector(entry, offset, ref position, ref sector);
        // The sector and position found by the seek are cached in the entry for the next call's
        // SeekSector.
        entry.flq = sector;
        entry.flp = position;
        // In that example, writing starts 188 bytes into the sector: 324 bytes fill it, then 76 go
        // into the next sector.
        int sectorOffset = (int)(offset % chainSectorSize);
        while (count > 0)
        {
            int chunk = Math.Min(count, chainSectorSize - sectorOffset);
            long streamPosition = sectors.b(sector) + sectorOffset;
            baseStream.Position = streamPosition;
            baseStream.Write(buffer, index, chunk);
            sectorOffset = 0;
            index += chunk;
            count -= chunk;
            sector = sectors.f(sector);
        }
        entry.a((uint)Math.Max((long)entry.m(), newLength));
    }

    private void CopyTo(Stream target)
    {
        // MemoryStream.WriteTo writes the whole buffer regardless of Position; other streams are
        // copied from their current position in 32 KB blocks.
        MemoryStream memory = baseStream as MemoryStream;
        if (memory != null)
        {
            memory.WriteTo(target);
        }
        else
        {
            byte[] buffer = new byte[32768];
            int read;
            while ((read = baseStream.Read(buffer, 0, 32768)) > 0)
                target.Write(buffer, 0, read);
        }
    }

    internal Stream BaseStream
    {
        get { return this.baseStream; }
    }

    /// <summary>
    /// Returns the fat field, the same object Save writes.
    /// </summary>
    internal FatTable DirectoryTree
    {
        get { return this.fat; }
    }

    internal bool IsDirty
    {
        get { return this.isDirty; }
        set { this.isDirty = value; }
    }

    internal DirectoryEntryList Entries
    {
        get { return this.directory; }
    }

    internal SectorChain Sectors
    {
        get { return this.sectors; }
    }

    internal FileHeader2 Header
    {
        get { return this.header; }
    }

    internal IResourceTree Root
    {
        get { return this.root; }
    }

    /// <summary>
    /// Returns the same root object as Root.
    /// </summary>
    internal IResourceTree Storage
    {
        get { return this.root; }
    }
}
