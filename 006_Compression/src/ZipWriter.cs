/*
 * Writes a zip archive onto one output stream, one entry at a time. BeginEntry closes any open
 * entry and writes a local header with zeroed CRC and sizes. It then opens a chain on the output:
 * optional encryption, then compression, then a CRC stream except under WinZipAes. Write pushes
 * uncompressed bytes through that chain, and the next BeginEntry or Finish appends a data
 * descriptor with the real CRC and sizes. Each ZipEntry stays in a list until Finish builds the
 * central directory, ZIP64 end record, locator and end record from it. Offsets and sizes are all
 * taken from the output's Position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Valrozo.Documents.Compression;
using Valrozo.Documents.Compression.Zip;

/// <summary>
/// Represents a zip writer. Supports encryption and bzip2 algorithms.
/// </summary>
/// <remarks>
/// By default compression method is Deflate64 and compression level is Normal.
/// Default encryption method is Compatible (i.e. ZipCrypto).
/// This class can work with non-seekable streams.
/// </remarks>
internal class ZipWriter : IDisposable
{
    /// <summary>
    /// Taken from the current reader in BeginEntry; a null or empty value means the entry's data
    /// are not encrypted.
    /// </summary>
    private string password;

    /// <summary>
    /// Reader of the entry being written, handed to progress handlers as the source of each report.
    /// </summary>
    private EntryReader currentReader;

    /// <summary>
    /// Output position where the central directory starts, recorded by WriteCentralDirectory and
    /// written into both end records.
    /// </summary>
    private long centralDirectoryOffset;

    /// <summary>
    /// Total bytes of all central directory records; reset to zero at the start of
    /// WriteCentralDirectory and summed per entry.
    /// </summary>
    private long centralDirectorySize;

    /// <summary>
    /// CRC stage of the entry chain; stays unused for WinZipAes entries, whose descriptor carries a
    /// zero CRC.
    /// </summary>
    private ChecksumStream checksumStream;

    CompressionLevel compressionLevel = CompressionLevel.Normal;

    CompressionMethod compressionMethod = CompressionMethod.Deflated64;

    /// <summary>
    /// Compression stage of the entry chain, wrapping either the output itself or an encryption
    /// stream over it.
    /// </summary>
    private CompressedStream compressedStream;

    /// <summary>
    /// Compressed byte count of the current entry, measured as output position after closing the
    /// chain minus dataStart.
    /// </summary>
    long compressedSize;

    /// <summary>
    /// Entry being written; the next BeginEntry or Finish completes it by writing its data
    /// descriptor.
    /// </summary>
    private ZipEntry currentEntry;

    private ZipEncryptionMethod encryptionMethod = ZipEncryptionMethod.Compatible;

    /// <summary>
    /// Every entry begun so far, in output order; the central directory lists them in this order
    /// and both end records count them.
    /// </summary>
    private List<ZipEntry> entries;

    /// <summary>
    /// Output stream, wrapped when it cannot seek because offsets are read from Position; set to
    /// null by CloseStreams.
    /// </summary>
    private Stream baseStream;

    /// <summary>
    /// Output position just after the current local header, i.e. the first byte of the entry's
    /// compressed data.
    /// </summary>
    private long dataStart;

    /// <summary>
    /// Uncompressed bytes passed to Write for the current entry; reset by BeginEntry.
    /// </summary>
    private long uncompressedSize;

    /// <summary>
    /// Set at the end of Finish so that later calls, including the one from Dispose, return at
    /// once.
    /// </summary>
    private bool finished;

    /// <summary>
    /// Ready after construction, WritingEntry while an entry chain is open, EntryClosed once its
    /// descriptor is under way, Finished in Finish.
    /// </summary>
    WriterState state;
    /// <summary>
    /// Outermost stream of the current entry chain, the one Write feeds; either the CRC stream or,
    /// for WinZipAes, the compression stream.
    /// </summary>
    Stream entryStream;

    EventHandler<ProgressEventArgs> progress;

    /// <summary>
    /// Initializes a new instance of the <see cref="ZipWriter" /> class, using the specified stream as the backing store.
    /// </summary>
    /// <param name="stream">The stream into which the archive will be written.</param>
    /// <exception cref="System.ArgumentNullException">stream is null.</exception>
    public ZipWriter(Stream stream)
    {
        entries = new List<ZipEntry>();
        // A non-seekable stream is wrapped so Position can be read for header offsets, data sizes
        // and the central directory offset.
        if (stream != null)
        {
            if (!stream.CanSeek)
                stream = new SeekEmulatingStream(stream);
        }
        else
            throw new ArgumentNullException("Inner stream can't be null.");

        baseStream = stream;
        uncompressedSize = 0L;
        centralDirectorySize = 0L;
        state = WriterState.Ready;
    }

    /// <summary>
    /// Adds a handler without a lock: it retries if another thread changed the delegate between the
    /// read and the compare-exchange.
    /// </summary>
    public void AddProgress(EventHandler<ProgressEventArgs> handler)
    {
        EventHandler<ProgressEventArgs> current = progress;
        EventHandler<ProgressEventArgs> original;
        do
        {
            original = current;
            EventHandler<ProgressEventArgs> combined = (EventHandler<ProgressEventArgs>)Delegate.Combine(original, handler);
            current = Interlocked.CompareExchange(ref progress, combined, original);
        }
        while (current != original);
    }

    /// <summary>
    /// Removes a handler with the same retry loop as AddProgress; removing a handler that is not
    /// present leaves the list as it was.
    /// </summary>
    public void RemoveProgress(EventHandler<ProgressEventArgs> handler)
    {
        EventHandler<ProgressEventArgs> current = progress;
        EventHandler<ProgressEventArgs> original;
        do
        {
            original = current;
            EventHandler<ProgressEventArgs> remaining = (EventHandler<ProgressEventArgs>)Delegate.Remove(original, handler);
            current = Interlocked.CompareExchange(ref progress, remaining, original);
        }
        while (current != original);
    }

    /// <summary>
    /// Each stage is released in its own try block so a failure in one still lets the others close,
    /// from compression outward to the output. The output is only flushed, never disposed, so it
    /// stays open for its owner.
    /// </summary>
    internal void CloseStreams()
    {
        try
        {
            if (compressedStream != null)
                compressedStream.Dispose();
        }
        catch (Exception)
        {
        }
        compressedStream = null;

        try
        {
            if (checksumStream != null)
                checksumStream.Dispose();
        }
        catch (Exception)
        {
        }
        checksumStream = null;

        try
        {
            if (entryStream != null)
                entryStream.Dispose();
        }
        catch (Exception)
        {
        }
        entryStream = null;

        try
        {
            if (baseStream != null)
                baseStream.Flush();
        }
        catch (Exception)
        {
        }
        baseStream = null;
    }

    /// <summary>Writes the central directory and end records and closes the archive.</summary>
    public void Finish()
    {
        if (finished)
            return;

        // An entry still open has no data descriptor yet; it must be written before the central
        // directory, which needs its CRC and sizes.
        if (state == WriterState.WritingEntry)
        {
            state = WriterState.EntryClosed;
            WriteDataDescriptor(currentEntry);
        }

        // Order matters: the central directory sets its offset and size, which the ZIP64 end
        // record and the end record both copy.
        state = WriterState.Finished;
        WriteCentralDirectory();
        ulong num = WriteZip64EndRecord();
        // The ZIP64 end record is always written, so its locator is too: readers find the record
        // only through the locator, and without it they count the record as stray bytes.
        WriteZip64Locator(num);

        WriteEndRecord();
        CloseStreams();
        entries.Clear();
        finished = true;
    }

    /// <summary>
    /// Writes the actual central directory and end record and closes the zip file
    /// and releases all resources used by the writer.
    /// </summary>
    public void Dispose()
    {
        // Finish errors are swallowed here, so a caller needing to detect a failed archive should
        // call Finish before disposing.
        try
        {
            Finish();
        }
        catch (Exception)
        {
        }
        finally
        {
            entries = null;
            currentReader = null;
            currentEntry = null;
            password = null;
        }
    }

    /// <summary>
    /// Builds the WinZip AES extra field, declaring 7 data bytes: two shorts, the strength byte and
    /// the real compression method. Strength comes from (BufferSize - 64) / 64; BeginEntry sets
    /// BufferSize to 256, giving (256 - 64) / 64 = 3. Only sizes 128 to 319 pass the 1..3 check.
    /// </summary>
    internal byte[] BuildAesExtraField(ZipEntry item)
    {
        MemoryStream mStream = new MemoryStream();
        BinaryWriter writer;
        try
        {
            writer = new BinaryWriter(mStream);
            try
            {
                try
                {
                    writer.Write((ushort)39169);
                    writer.Write((short)7);
                    writer.Write((short)2);
                    writer.Write((short)17729);
                    int num = (item.BufferSize - 64) / 64;
                    if (num < 1 || num > 3)
                        throw new ZipException2("Unexpected encryption strength while writing AES extra header.");
                    writer.Write((byte)num);
                    // The real compression method goes here because the header's method field
                    // holds a fixed value for these entries.
                    writer.Write((short)(ushort)item.CompressionMethod);
                }
                catch (Exception ex)
                {
                    throw new ZipException2("Error while writing AES extra fields.", ex);
                }
            }
            finally
            {
                writer.Close();
            }
            return mStream.ToArray();
        }
        finally
        {
            mStream.Dispose();
        }
    }

    /// <summary>
    /// Concatenates the AES field, when the entry uses WinZipAes with a non-empty password, and the
    /// ZIP64 field, which may be empty; the result can be zero bytes long.
    /// </summary>
    internal byte[] BuildExtraData(ZipEntry item, bool central)
    {
        byte[] AEExtra = null;
        MemoryStream mStream = new MemoryStream();
        BinaryWriter binaryWriter;
        try
        {
            binaryWriter = new BinaryWriter(mStream);
            try
            {
                if (item.IsEncrypted
                    && item.EncryptionMethod == ZipEncryptionMethod.WinZipAes
                    && !string.IsNullOrEmpty(password))
                {
                    AEExtra = BuildAesExtraField(item);
                    if (AEExtra.Length > 0)
                        binaryWriter.Write(AEExtra, 0, AEExtra.Length);
                }

                AEExtra = BuildZip64ExtraField(item, central);
                if (AEExtra.Length > 0)
                    binaryWriter.Write(AEExtra, 0, AEExtra.Length);
            }
            finally
            {
                binaryWriter.Close();
            }
            return mStream.ToArray();
        }
        finally
        {
            mStream.Dispose();
        }
    }

    /// <summary>
    /// Builds the local header written before an entry's data; it also sets the entry's version,
    /// creation time, CRC and size properties.
    /// </summary>
    internal byte[] BuildLocalHeader(ZipEntry item)
    {
        string name = LittleEndianBytes.NormalizeName(item.FileName);
        MemoryStream mStream = new MemoryStream();
        BinaryWriter binaryWriter;
        try
        {
            binaryWriter = new BinaryWriter((Stream)mStream);
            try
            {
                try
                {
                    ZipVersion versionUsedToExtract = ZipVersion.Current;
                    binaryWriter.Write(67324752u);
                    binaryWriter.Write((ushort)versionUsedToExtract);
                    binaryWriter.Write((ushort)item.GeneralPurposeFlags);
                    // Both version fields are set here so the central directory record, built
                    // later from the same entry, repeats them.
                    item.DecompressionSettings = versionUsedToExtract;
                    item.CompressionSettings = versionUsedToExtract;
                    if (item.IsEncrypted && item.EncryptionMethod == ZipEncryptionMethod.WinZipAes)
                        binaryWriter.Write((ushort)99);
                    else
                        binaryWriter.Write((ushort)item.CompressionMethod);

                    // Stamped with today's date, and the same value is stored on the entry so the
                    // central record and the Compatible encryption stream reuse it.
                    ushort time = 0;
                    ushort date = 0;
                    DateTime today = DateTime.Today;
                    DosDateTime.Encode(today, out date, out time);
                    binaryWriter.Write(time);
                    binaryWriter.Write(date);
                    item.CreationTime = today;
                    // CRC and both sizes are written as zero because BeginEntry always sets the
                    // DataDescriptor flag; the real values follow the data.
                    binaryWriter.Write(0u);
                    item.Crc32 = 0u;
                    binaryWriter.Write(0u);
                    binaryWriter.Write(0u);
                    // With both properties zeroed, the ZIP64 field built next for this local
                    // header is always empty.
                    item.DataOffset = 0L;
                    item.UncompressedSize = 0L;

                    byte[] bytes1 = Encoding.Default.GetBytes(name);
                    byte[] AEExtra = BuildExtraData(item, false);
                    binaryWriter.Write((ushort)bytes1.Length);
                    binaryWriter.Write((ushort)AEExtra.Length);
                    if (bytes1.Length > 0)
                        binaryWriter.Write(bytes1);
                    if (AEExtra.Length > 0)
                        binaryWriter.Write(AEExtra, 0, AEExtra.Length);
                }
                catch (Exception ex)
                {
                    throw new ZipException2("Error while writing LocalHeader.", ex);
                }
            }
            finally
            {
                binaryWriter.Close();
            }
            return mStream.ToArray();
        }
        finally
        {
            mStream.Dispose();
        }
    }

    /// <summary>
    /// Builds the ZIP64 extra field from the entry's properties, as the code writes them:
    /// UncompressedSize, then DataOffset (compressed size after WriteDataDescriptor), then, in
    /// central records only, CompressedSize (the local header offset) and HeaderCrc. Each value is
    /// added only if it reaches the 32-bit or 16-bit maximum.
    /// </summary>
    internal byte[] BuildZip64ExtraField(ZipEntry item, bool central)
    {
        byte[] numArray = null;
        MemoryStream memoryStream = new MemoryStream();
        BinaryWriter binaryWriter;
        try
        {
            binaryWriter = new BinaryWriter((Stream)memoryStream);
            try
            {
                try
                {
                    bool flag1 = item.UncompressedSize >= 4294967295L;
                    bool flag2 = item.DataOffset >= 4294967295L;
                    // In a local header both sizes go together: if only one reaches the limit,
                    // both are written.
                    if (!central && flag1 != flag2)
                        flag2 = flag1 = true;
                    bool flag3 = central && item.CompressedSize >= 4294967295L;
                    bool flag4 = central && item.HeaderCrc >= 65535u;

                    // Example: a central record with only UncompressedSize of 5,000,000,000 gives
                    // 8 data bytes, so the field is 12 bytes with its header. Four-byte HeaderCrc
                    // is the only short member.
                    int num5 = (flag1 ? 8 : 0) + (flag2 ? 8 : 0) + (flag3 ? 8 : 0) + (flag4 ? 4 : 0);
                    if (num5 == 0)
                        return new byte[0];

                    binaryWriter.Write((short)1);
                    binaryWriter.Write((ushort)num5);
                    if (flag1)
                        binaryWriter.Write((ulong)item.UncompressedSize);
                    if (flag2)
                        binaryWriter.Write((ulong)item.DataOffset);
                    if (flag3)
                        binaryWriter.Write((ulong)item.CompressedSize);
                    if (flag4)
                        binaryWriter.Write(item.HeaderCrc);
                }
                catch (Exception ex)
                {
                    throw new ZipException2("Error while writing AES extra fields.", ex);
                }
            }
            finally
            {
                binaryWriter.Close();
            }
            numArray = memoryStream.ToArray();
        }
        finally
        {
            memoryStream.Dispose();
        }
        return numArray;
    }

    /// <summary>
    /// Opens the chain for the current entry; needs BuildLocalHeader to have set CreationTime,
    /// which the Compatible case uses as encryption input.
    /// </summary>
    internal void OpenEntryStream(ZipEntry item)
    {
        Stream source = null;
        if (!string.IsNullOrEmpty(password))
        {
            ZipEncryptionMethod zipEncryptionMethod = item.EncryptionMethod;
            switch (zipEncryptionMethod)
            {
                case ZipEncryptionMethod.Compatible:
                    ushort date = 0;
                    ushort time = 0;
                    DosDateTime.Encode(item.CreationTime, out date, out time);
                    // The DOS time of the creation time, not the date, is passed to the encryption
                    // stream.
                    source = new AesStream(baseStream, password, (long)time, true);
                    ((AesStream)source).HasDataDescriptor = true;
                    break;
                case ZipEncryptionMethod.WinZipAes:
                    source = new CountingStream(baseStream);
                    source = new ZipAesStream(source, password, item.BufferSize, true);
                    break;
                default:
                    throw new ZipException2("Unsupported encryption method: " + item.EncryptionMethod);
            }
        }
        else
            source = baseStream;

        compressedStream = new CompressedStream(source, compressionMethod, compressionLevel);
        // WinZipAes entries skip the CRC stage: Write feeds the compression stream directly and
        // WriteDataDescriptor stores a zero CRC.
        if (item.IsEncrypted && item.EncryptionMethod == ZipEncryptionMethod.WinZipAes)
        {
            entryStream = compressedStream;
            compressedStream.Transient = false;
            return;
        }

        compressedStream.Transient = true;
        checksumStream = new ChecksumStream((Stream)compressedStream, ChecksumPolicy.Compute);
        entryStream = checksumStream;
    }

    /// <summary>
    /// Handlers get the current reader and the running uncompressed byte count of the entry, not
    /// the total for the archive.
    /// </summary>
    internal void ReportProgress(long progressSize)
    {
        EventHandler<ProgressEventArgs> progressHandler;
        if (progress != null)
        {
            progressHandler = progress;
            progressHandler.Invoke(this, new ProgressEventArgs(currentReader, progressSize));
        }
    }

    /// <summary>
    /// Writes one record per entry in list order and sums their lengths; all entries must already
    /// have descriptors, so Finish closes any open entry first.
    /// </summary>
    internal void WriteCentralDirectory()
    {
        centralDirectoryOffset = baseStream.Position;
        centralDirectorySize = 0L;
        foreach (ZipEntry item in entries)
        {
            string local = LittleEndianBytes.NormalizeName(item.FileName);
            byte[] bytes = Encoding.Default.GetBytes(local);
            byte[] AEExtra = BuildExtraData(item, true);
            byte[] bytes2 = Encoding.Default.GetBytes(item.Comment);
            byte[] centralDirectoryBlock = null;
            MemoryStream memoryStream = new MemoryStream();
            try
            {
                BinaryWriter binaryWriter = new BinaryWriter((Stream)memoryStream);
                try
                {
                    try
                    {
                        binaryWriter.Write(33639248u);
                        binaryWriter.Write((ushort)item.CompressionSettings);
                        binaryWriter.Write((ushort)item.DecompressionSettings);
                        binaryWriter.Write((ushort)item.GeneralPurposeFlags);
                        if (item.IsEncrypted && item.EncryptionMethod == ZipEncryptionMethod.WinZipAes)
                            binaryWriter.Write((ushort)99);
                        else
                            binaryWriter.Write((ushort)item.CompressionMethod);

                        ushort time = 0;
                        ushort date = 0;
                        DosDateTime.Encode(item.CreationTime, out date, out time);
                        binaryWriter.Write(time);
                        binaryWriter.Write(date);
                        binaryWriter.Write(item.Crc32);
                        // Slot order follows the record layout, not the property names: DataOffset
                        // holds the compressed size and CompressedSize (below) holds the local
                        // header offset.
                        binaryWriter.Write(LittleEndianBytes.From(item.DataOffset));
                        binaryWriter.Write(LittleEndianBytes.From(item.UncompressedSize));
                        binaryWriter.Write((ushort)bytes.Length);
                        binaryWriter.Write((ushort)AEExtra.Length);
                        binaryWriter.Write((ushort)bytes2.Length);
                        // HeaderCrc goes between the comment length and the internal attributes;
                        // the ZIP64 field carries it in full once it reaches 65535.
                        binaryWriter.Write(LittleEndianBytes.From(item.HeaderCrc));
                        binaryWriter.Write((ushort)item.InternalAttributes);
                        binaryWriter.Write((uint)item.Attributes);
                        binaryWriter.Write(LittleEndianBytes.From(item.CompressedSize));
                        if (bytes.Length > 0)
                            binaryWriter.Write(bytes);
                        if (AEExtra.Length > 0)
                            binaryWriter.Write(AEExtra);
                        if (bytes2.Length > 0)
                            binaryWriter.Write(bytes2);
                    }
                    catch (Exception ex)
                    {
                        throw new ZipException2("Error while writing central header.", ex);
                    }
                }
                finally
                {
                    binaryWriter.Close();
                }
                centralDirectoryBlock = memoryStream.ToArray();
            }
            finally
            {
                memoryStream.Dispose();
            }

            // Each record is built in memory first, so its length can be added to
            // centralDirectorySize after writing.
            baseStream.Write(centralDirectoryBlock, 0, centralDirectoryBlock.Length);
            centralDirectorySize += centralDirectoryBlock.Length;
        }
    }

    /// <summary>
    /// BeginEntry must have run first, since only OpenEntryStream sets entryStream. The count is
    /// added before writing, so a report of 300 after writes of 100 and 200 means 300 bytes given
    /// in total.
    /// </summary>
    public void Write(byte[] buffer, int offset, int count)
    {
        uncompressedSize += count;
        entryStream.Write(buffer, offset, count);
        ReportProgress(uncompressedSize);
    }

    /// <summary>
    /// Closes the entry chain, measures its output and appends the data descriptor; the caller sets
    /// the state.
    /// </summary>
    internal void WriteDataDescriptor(ZipEntry item)
    {
        entryStream.Dispose();
        entryStream = null;
        // Example: header ends at 1,000, output reaches 5,096 after closing, so compressed size is
        // 4,096, stored in DataOffset for the central record.
        compressedSize = baseStream.Position - dataStart;
        item.DataOffset = compressedSize;
        item.UncompressedSize = uncompressedSize;
        state = WriterState.EntryClosed;
        byte[] numArray1 = null;
        MemoryStream memoryStream = new MemoryStream();
        try
        {
            BinaryWriter binaryWriter = new BinaryWriter((Stream)memoryStream);
            try
            {
                binaryWriter.Write(134695760u);
                if (item.IsEncrypted && item.EncryptionMethod == ZipEncryptionMethod.WinZipAes)
                {
                    binaryWriter.Write(0u);
                    item.Crc32 = 0u;
                }
                else
                {
                    // Read after entryStream was disposed; the CRC stream is that same object for
                    // non-AES entries.
                    binaryWriter.Write(checksumStream.Checksum);
                    item.Crc32 = (uint)checksumStream.Checksum;
                }

                // Sizes switch to 8 bytes each if either reaches the 32-bit maximum, making the
                // descriptor 24 bytes instead of 16.
                if (compressedSize >= 4294967295L || uncompressedSize >= 4294967295L)
                {
                    binaryWriter.Write((ulong)compressedSize);
                    binaryWriter.Write((ulong)uncompressedSize);
                }
                else
                {
                    binaryWriter.Write((uint)compressedSize);
                    binaryWriter.Write((uint)uncompressedSize);
                }
            }
            finally
            {
                binaryWriter.Close();
            }
            numArray1 = memoryStream.ToArray();
        }
        finally
        {
            memoryStream.Dispose();
        }
        baseStream.Write(numArray1, 0, numArray1.Length);
    }

    /// <summary>
    /// Starts a new entry from the reader, closing any open one first. Settings are taken from the
    /// reader on each call, so entries may differ in method, level, encryption and password.
    /// Folders and empty names are rejected.
    /// </summary>
    public void BeginEntry(EntryReader reader)
    {
        if (reader.IsDirectory)
            throw new ZipException2("ZipWriter does not support writing folder items.");

        if (state == WriterState.WritingEntry)
        {
            state = WriterState.EntryClosed;
            WriteDataDescriptor(currentEntry);
            state = WriterState.Ready;
        }

        compressionMethod = reader.CompressionMethod;
        compressionLevel = reader.CompressionLevel;
        encryptionMethod = reader.EncryptionMethod;
        password = reader.Password;
        if (string.IsNullOrEmpty(reader.FileName))
            throw new ArgumentNullException("FileName can't be null or empty.");

        currentReader = reader;
        currentEntry = new ZipEntry(reader);
        compressedSize = 0L;
        uncompressedSize = 0L;
        // Both compression-speed bits are cleared first, whatever the constructed entry had, and
        // then set again from the level.
        currentEntry.GeneralPurposeFlags &= ~(GeneralPurposeFlag.MaximumCompression | GeneralPurposeFlag.FastCompression);
        // Level 6 through 8 sets no speed bits. Levels 1 through 5 set FastCompression, 9 and
        // above set both bits, and Highest is tested first.
        if (!currentEntry.IsEncrypted && encryptionMethod != ZipEncryptionMethod.WinZipAes)
        {
            if (compressionLevel == CompressionLevel.Highest)
                currentEntry.GeneralPurposeFlags |= GeneralPurposeFlag.MaximumCompression;
            else if ((int)compressionLevel >= 1 && (int)compressionLevel < 6)
                currentEntry.GeneralPurposeFlags |= GeneralPurposeFlag.FastCompression;
            else if ((int)compressionLevel >= 9)
                currentEntry.GeneralPurposeFlags |= GeneralPurposeFlag.MaximumCompression | GeneralPurposeFlag.FastCompression;
        }

        // Always set, since sizes and CRC are only known after the data and go in the descriptor
        // rather than the local header.
        currentEntry.GeneralPurposeFlags |= GeneralPurposeFlag.DataDescriptor;
        if (!string.IsNullOrEmpty(password))
            currentEntry.GeneralPurposeFlags |= GeneralPurposeFlag.Encrypted;

        currentEntry.EncryptionMethod = encryptionMethod;
        currentEntry.BufferSize = 256;
        switch (compressionMethod)
        {
            case CompressionMethod.Stored:
                throw new ZipException2("Compression method Stored is not supported by " + GetType());
            case CompressionMethod.Deflated:
                currentEntry.CompressionMethod = CompressionMethod2.Deflated;
                break;
            case CompressionMethod.Deflated64:
                currentEntry.CompressionMethod = CompressionMethod2.Deflated64;
                break;
            case CompressionMethod.BZip2:
                currentEntry.CompressionMethod = CompressionMethod2.BZip2;
                break;
            case CompressionMethod.BWT:
                currentEntry.CompressionMethod = CompressionMethod2.Bwt;
                break;
            default:
                throw new ZipException2("Compression method " + compressionMethod + " is not supported by " + GetType());
        }

        // The output position before the header is the entry's local header offset, kept in
        // CompressedSize for the central directory.
        baseStream.Flush();
        currentEntry.CompressedSize = baseStream.Position;
        byte[] header = BuildLocalHeader(currentEntry);
        baseStream.Write(header, 0, header.Length);
        dataStart = baseStream.Position;
        // Opened after the header so the chain's first bytes land right at dataStart.
        OpenEntryStream(currentEntry);
        entries.Add(currentEntry);
        state = WriterState.WritingEntry;
    }

    /// <summary>
    /// Writes the ZIP64 end record at the current position and returns that position for the
    /// locator. The 44 is the byte count after the size field: 2 + 2 + 4 + 4 + 8 + 8 + 8 + 8.
    /// </summary>
    internal ulong WriteZip64EndRecord()
    {
        byte[] numArray1 = null;
        ulong num = 0ul;
        MemoryStream memoryStream = new MemoryStream();
        try
        {
            BinaryWriter binaryWriter = new BinaryWriter((Stream)memoryStream);
            try
            {
                num = (ulong)baseStream.Position;
                binaryWriter.Write(101075792u);
                binaryWriter.Write(44ul);
                binaryWriter.Write((ushort)45);
                binaryWriter.Write((ushort)45);
                binaryWriter.Write(0u);
                binaryWriter.Write(0u);
                binaryWriter.Write((ulong)entries.Count);
                binaryWriter.Write((ulong)entries.Count);
                binaryWriter.Write((ulong)centralDirectorySize);
                binaryWriter.Write((ulong)centralDirectoryOffset);
            }
            finally
            {
                binaryWriter.Close();
            }
            numArray1 = memoryStream.ToArray();
        }
        finally
        {
            memoryStream.Dispose();
        }
        baseStream.Write(numArray1, 0, numArray1.Length);
        return num;
    }

    /// <summary>
    /// Records the ZIP64 end record's offset, passed in as unc, with disk number 0 and a total of 1
    /// disk.
    /// </summary>
    internal void WriteZip64Locator(ulong unc)
    {
        byte[] numArray1 = null;
        MemoryStream memoryStream = new MemoryStream();
        try
        {
            BinaryWriter binaryWriter = new BinaryWriter((Stream)memoryStream);
            try
            {
                binaryWriter.Write(117853008u);
                binaryWriter.Write(0u);
                binaryWriter.Write(unc);
                binaryWriter.Write(1u);
            }
            finally
            {
                binaryWriter.Close();
            }
            numArray1 = memoryStream.ToArray();
        }
        finally
        {
            memoryStream.Dispose();
        }
        baseStream.Write(numArray1, 0, numArray1.Length);
    }

    /// <summary>
    /// Writes the classic end record; the entry counts are cast to 16 bits, while the ZIP64 record
    /// holds them in 64 bits.
    /// </summary>
    internal void WriteEndRecord()
    {
        byte[] numArray1 = null;
        MemoryStream memoryStream = new MemoryStream();
        try
        {
            BinaryWriter binaryWriter = new BinaryWriter((Stream)memoryStream);
            try
            {
                binaryWriter.Write(101010256u);
                binaryWriter.Write((ushort)0);
                binaryWriter.Write((ushort)0);
                binaryWriter.Write((ushort)entries.Count);
                binaryWriter.Write((ushort)entries.Count);
                binaryWriter.Write(LittleEndianBytes.From(centralDirectorySize));
                binaryWriter.Write(LittleEndianBytes.From(centralDirectoryOffset));
                // Zero comment length: the archive gets no comment.
                binaryWriter.Write((ushort)0);
            }
            finally
            {
                binaryWriter.Close();
            }
            numArray1 = memoryStream.ToArray();
        }
        finally
        {
            memoryStream.Dispose();
        }
        baseStream.Write(numArray1, 0, numArray1.Length);
        currentEntry = null;
    }
}
