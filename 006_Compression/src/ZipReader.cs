/*
 * Reads a ZIP archive front to back from a stream, one local header at a time, and stops when it
 * reaches the central directory. OnWrite copies every chunk the wrapping ArchiveStream reports
 * into buffer. The header parsers pull bytes through ReadFromBuffer, taking them from that buffer
 * first and from innerStream after it, with bufferPosition as the shared cursor. OpenNextEntry
 * parses a local header, builds the decrypting and decompressing stream chain in OpenEntryStream,
 * and returns an EntryReader. The caller then drains the entry with Read, whose final zero-length
 * read finds the next signature, reads any data descriptor and checks the CRC. Directory entries
 * are skipped, and reaching the central directory closes the streams so that OpenNextEntry returns
 * null.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using Valrozo.Documents.Compression;
using Valrozo.Documents.Compression.Zip;

class ZipReader : IDisposable
{
    /// <summary>
    /// Computes the CRC of the decompressed bytes; it stays null for WinZip AES entries, whose CRC
    /// Read does not check.
    /// </summary>
    private ChecksumStream checksumStream;

    private CompressedStream compressedStream;

    /// <summary>
    /// Entry whose local header was parsed last; Read, OnWrite and the event arguments all consult
    /// it.
    /// </summary>
    private ZipEntry currentEntry;

    /// <summary>
    /// Reader handed to the caller for currentEntry; OpenNextEntry uses its IsDirectory to decide
    /// whether a fresh signature must be read.
    /// </summary>
    private EntryReader currentReader;

    /// <summary>
    /// Current password; a PasswordRequested handler can replace it, and the replacement is then
    /// tried first for later entries.
    /// </summary>
    private string password;

    /// <summary>
    /// The ArchiveStream built in the constructor; once CloseStreams sets it to null, the reader
    /// cannot read again.
    /// </summary>
    private Stream innerStream;

    /// <summary>
    /// Running total of bytes reported to OnWrite; ReadLocalHeader subtracts buffer.Length from it
    /// and adds bufferPosition to get the stream offset of the read cursor.
    /// </summary>
    private long totalBytesRead;

    /// <summary>
    /// Copy of the most recently reported data; it starts empty, so the first OnWrite call replaces
    /// it.
    /// </summary>
    private byte[] buffer;

    /// <summary>
    /// Cursor into buffer shared by ReadFromBuffer, GetRemainingStream, SeekCentralDirectory and
    /// OnWrite; when it is at or past buffer.Length, reads go straight to innerStream.
    /// </summary>
    private int bufferPosition;

    /// <summary>
    /// Eight-byte work area for the integer readers, large enough for ReadUInt64; it is shared, so
    /// those calls must not overlap.
    /// </summary>
    private byte[] scratch;

    /// <summary>
    /// Outermost stream of the current entry: checksumStream, or compressedStream for WinZip AES
    /// entries.
    /// </summary>
    private Stream entryStream;

    /// <summary>
    /// Decompressed bytes Read has handed out for the current entry; it is reset after the CRC
    /// check, and ReadZip64Sizes also uses it to choose 64-bit sizes.
    /// </summary>
    private long entryBytesRead;

    /// <summary>
    /// Drives OpenNextEntry and Read: only EntryData lets Read return data, and
    /// SeekCentralDirectory sets it from the signature it finds.
    /// </summary>
    private ReaderState state;

    private EventHandler<EntryEventArgs> entryCompleted;

    private EventHandler<PasswordRequestEventArgs> passwordRequested;

    /// <summary>
    /// Adds a handler without a lock: it combines with the delegate it read and swaps the result in
    /// only if the field still holds that delegate, retrying when another thread changed it in
    /// between.
    /// </summary>
    public void AddEntryCompleted(EventHandler<EntryEventArgs> value)
    {
        EventHandler<EntryEventArgs> previous;
        EventHandler<EntryEventArgs> current = this.entryCompleted;
        do
        {
            previous = current;
            EventHandler<EntryEventArgs> combined = (EventHandler<EntryEventArgs>)Delegate.Combine(previous, value);
            current = Interlocked.CompareExchange<EventHandler<EntryEventArgs>>(ref this.entryCompleted, combined, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// Same compare-and-swap retry as AddEntryCompleted, but removing instead of combining;
    /// removing a handler that isn't attached leaves the list unchanged.
    /// </summary>
    public void RemoveEntryCompleted(EventHandler<EntryEventArgs> value)
    {
        EventHandler<EntryEventArgs> previous;
        EventHandler<EntryEventArgs> current = this.entryCompleted;
        do
        {
            previous = current;
            EventHandler<EntryEventArgs> removed = (EventHandler<EntryEventArgs>)Delegate.Remove(previous, value);
            current = Interlocked.CompareExchange<EventHandler<EntryEventArgs>>(ref this.entryCompleted, removed, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// Same lock-free retry loop, for the handlers RequestPassword calls when a password is needed.
    /// </summary>
    public void AddPasswordRequested(EventHandler<PasswordRequestEventArgs> value)
    {
        EventHandler<PasswordRequestEventArgs> previous;
        EventHandler<PasswordRequestEventArgs> current = this.passwordRequested;
        do
        {
            previous = current;
            EventHandler<PasswordRequestEventArgs> combined = (EventHandler<PasswordRequestEventArgs>)Delegate.Combine(previous, value);
            current = Interlocked.CompareExchange<EventHandler<PasswordRequestEventArgs>>(ref this.passwordRequested, combined, previous);
        }
        while (current != previous);
    }

    public void RemovePasswordRequested(EventHandler<PasswordRequestEventArgs> value)
    {
        EventHandler<PasswordRequestEventArgs> previous;
        EventHandler<PasswordRequestEventArgs> current = this.passwordRequested;
        do
        {
            previous = current;
            EventHandler<PasswordRequestEventArgs> removed = (EventHandler<PasswordRequestEventArgs>)Delegate.Remove(previous, value);
            current = Interlocked.CompareExchange<EventHandler<PasswordRequestEventArgs>>(ref this.passwordRequested, removed, previous);
        }
        while (current != previous);
    }

    /// <summary>
    /// With an empty password, OpenEntryStream asks PasswordRequested straight away for any
    /// encrypted entry.
    /// </summary>
    public ZipReader(Stream innerStream) : this(innerStream, string.Empty)
    {
    }

    public ZipReader(Stream innerStream, string password)
    {
        // Starts empty so that the first segment OnWrite receives replaces it instead of being
        // merged into it.
        this.buffer = new byte[0];
        this.scratch = new byte[8];

        if (innerStream == null)
            throw new ArgumentNullException("innerStream", "Inner stream can't be null.");

        // Non-seekable sources are wrapped in SeekEmulatingStream; seekable ones are used as
        // given.
        if (!innerStream.CanSeek)
        {
            innerStream = new SeekEmulatingStream(innerStream);
        }
        ArchiveStream archiveStream = new ArchiveStream(innerStream, null);
        archiveStream.NotifyEnabled = true;

        // Registering OnWrite here means each data segment the archive stream reports is copied
        // into buffer and counted in totalBytesRead.
        archiveStream.AddDataWrite(new DataWriteHandler(this.OnWrite));
        this.innerStream = archiveStream;
        // This state makes the first OpenNextEntry call read a header signature.
        this.state = ReaderState.HeaderExpected;
        this.password = password;
    }

    /// <summary>
    /// Closes the stream chain from the outside in, each step in its own try so that one failing
    /// Close doesn't leave the others open; a field is set to null only when its Close succeeds.
    /// </summary>
    internal void CloseStreams()
    {
        try
        {
            if (this.compressedStream != null)
            {
                this.compressedStream.Close();
                this.compressedStream = null;
            }
        }
        catch (Exception)
        {
        }
        try
        {
            if (this.checksumStream != null)
            {
                this.checksumStream.Close();
                this.checksumStream = null;
            }
        }
        catch (Exception)
        {
        }
        try
        {
            if (this.entryStream != null)
            {
                this.entryStream.Close();
                this.entryStream = null;
            }
        }
        catch (Exception)
        {
        }
        try
        {
            if (this.innerStream != null)
            {
                this.innerStream.Close();
                this.innerStream = null;
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Each Dispose sits in its own try, with a finally that clears the field, so a stream that
    /// throws is still dropped and the remaining streams are still disposed.
    /// </summary>
    public void Dispose()
    {
        try
        {
            try
            {
                if (this.entryStream != null)
                {
                    this.entryStream.Dispose();
                }
            }
            catch
            {
            }
        }
        finally
        {
            this.entryStream = null;
        }
        try
        {
            try
            {
                if (this.compressedStream != null)
                {
                    this.compressedStream.Dispose();
                }
            }
            catch
            {
            }
        }
        finally
        {
            this.compressedStream = null;
        }
        try
        {
            try
            {
                if (this.checksumStream != null)
                {
                    this.checksumStream.Dispose();
                }
            }
            catch
            {
            }
        }
        finally
        {
            this.checksumStream = null;
        }

        this.innerStream = null;
        this.buffer = null;
        this.scratch = null;
        this.password = null;
        this.currentReader = null;
        this.currentEntry = null;
    }

    /// <summary>
    /// Parses the local header fields that follow the four-byte signature, in the order read below.
    /// </summary>
    internal void ReadLocalHeader(ZipEntry entry)
    {
        // When no compressed size is set, the stream offset of the header start is stored in
        // CompressedSize: the cursor offset totalBytesRead - buffer.Length + bufferPosition, minus
        // the four signature bytes. For example, 1000 - 400 + 50 = 650, which gives 646.
        if (entry.CompressedSize == 0L)
        {
            long position = this.totalBytesRead - this.buffer.Length + this.bufferPosition;
            if (position > 0L)
            {
                position -= 4L;
                entry.CompressedSize = position;
            }
        }
        entry.DecompressionSettings = (ZipVersion)this.ReadUInt16();
        entry.GeneralPurposeFlags = (GeneralPurposeFlag)this.ReadUInt16();
        entry.CompressionMethod = (CompressionMethod2)this.ReadUInt16();
        ushort time = this.ReadUInt16();
        ushort date = this.ReadUInt16();
        // A date and time that DosDateTime can't convert leave CreationTime at DateTime.MinValue
        // instead of failing the header.
        entry.CreationTime = DateTime.MinValue;
        try
        {
            entry.CreationTime = DosDateTime.ToDateTime(date, time);
        }
        catch
        {
        }
        entry.Crc32 = this.ReadUInt32();
        // The 32-bit field after the CRC is kept in DataOffset; OpenEntryStream uses it as the
        // byte limit of the entry data, and 0 means no limit is known.
        entry.DataOffset = (long)this.ReadUInt32();
        entry.UncompressedSize = (long)this.ReadUInt32();
        ushort nameLength = this.ReadUInt16();
        ushort extraLength = this.ReadUInt16();
        // Adds the header's total length: the 4 signature bytes plus the 26 bytes of fixed fields
        // read above make 30, followed by the name and the extra field. A name of 8 bytes with no
        // extra field adds 38.
        entry.NameLength = entry.NameLength + (30 + nameLength + extraLength);
        entry.FileName = string.Empty;
        if (nameLength > 0)
        {
            byte[] array = this.ReadBytes((int)nameLength);
            if (array.Length == (int)nameLength)
            {
                // Name bytes are decoded with the platform default encoding, and forward slashes
                // become the local separator, which is the character OpenEntryStream tests for
                // directories.
                entry.FileName = Encoding.Default.GetString(array, 0, array.Length).Replace('/', Path.DirectorySeparatorChar);
            }
            else
            {
                throw new ZipException(string.Concat(new object[]
                {
                    "Error while reading file name from local header. Read bytes: ",
                    array.Length,
                    ", expected file name length: ",
                    nameLength
                }));
            }
        }
        // Both parsers scan the same extra bytes for their own tag; the AES parser runs last, so
        // its compression method overrides the header's.
        if (extraLength > 0)
        {
            byte[] array2 = this.ReadBytes((int)extraLength);
            if (array2.Length == (int)extraLength)
            {
                // Only the 32-bit placeholder 0xFFFFFFFF sends a size to the Zip64 extra field.
                if (entry.DataOffset == 0xFFFFFFFFL || entry.UncompressedSize == 0xFFFFFFFFL)
                {
                    this.ReadZip64ExtraField(entry, array2);
                }
                this.ReadAesExtraField(entry, array2);
            }
            else
            {
                throw new ZipException(string.Concat(new object[]
                {
                    "Error while reading extra fields from local header. Read bytes: ",
                    array2.Length,
                    ", expected extra field length: ",
                    extraLength
                }));
            }
        }
    }

    /// <summary>
    /// Returns a stream that first yields the unread tail of buffer and then innerStream, so bytes
    /// already copied into buffer aren't skipped. A buffer of length 512 at position 100 gives a
    /// 412-byte prefix; with nothing left in buffer, innerStream itself is returned.
    /// </summary>
    internal Stream GetRemainingStream()
    {
        if (this.buffer.Length > this.bufferPosition)
        {
            byte[] array = new byte[this.buffer.Length - this.bufferPosition];
            Buffer.BlockCopy(this.buffer, this.bufferPosition, array, 0, array.Length);
            return new PrefixedStream(array, this.innerStream);
        }
        return this.innerStream;
    }

    /// <summary>
    /// Maps the entry's method, then stacks the remaining data, an optional length limit, optional
    /// decryption, decompression and, except for WinZip AES, CRC calculation.
    /// </summary>
    internal void OpenEntryStream(ZipEntry entry)
    {
        CompressionMethod method = CompressionMethod.Deflated;
        CompressionMethod2 entryMethod = entry.CompressionMethod;
        // Codes above 12 are accepted only for Bwt; at or below 12, only Stored, Deflated,
        // Deflated64 and BZip2 are accepted, and any other code throws.
        if ((ushort)entryMethod > 12)
        {
            if (entryMethod != CompressionMethod2.Bwt)
            {
                throw new ZipException(string.Concat(new object[]
                {
                    "CompressionMethod ",
                    entry.CompressionMethod,
                    " not supported by ZipReader."
                }));
            }
            method = CompressionMethod.BWT;
        }
        else
        {
            switch (entryMethod)
            {
                case CompressionMethod2.Stored:
                    // A Stored file with DataOffset 0 throws, because its data length is unknown;
                    // directories, whose names end with the separator, pass.
                    if (!entry.FileName.EndsWith(Path.DirectorySeparatorChar.ToString()) && entry.DataOffset == 0L)
                    {
                        throw new ZipException(string.Concat(new object[]
                        {
                            "Compression method Stored is not supported by ",
                            base.GetType(),
                            " when LocalHeader does not contains CompressedSize field (item ",
                            entry.FileName,
                            ")"
                        }));
                    }
                    method = CompressionMethod.Stored;
                    break;
                case CompressionMethod2.Deflated:
                    method = CompressionMethod.Deflated;
                    break;
                case CompressionMethod2.Deflated64:
                    method = CompressionMethod.Deflated64;
                    break;
                case CompressionMethod2.BZip2:
                    method = CompressionMethod.BZip2;
                    break;
                default:
                    throw new ZipException(string.Concat(new object[]
                    {
                        "CompressionMethod ",
                        entry.CompressionMethod,
                        " not supported by ZipReader."
                    }));
            }
        }

        Stream stream = this.GetRemainingStream();
        // A nonzero DataOffset caps the readable bytes at that length; with 0 the stream is left
        // unbounded.
        if (entry.DataOffset != 0L)
        {
            stream = new LimitedStream(new CountingStream(stream), entry.DataOffset);
        }

        if (entry.IsEncrypted)
        {
            // Starts as failed when no password is set, which sends control straight to the
            // password request at the bottom of the loop.
            bool failed = string.IsNullOrEmpty(this.password);
            while (true)
            {
                if (!failed)
                {
                    switch (entry.EncryptionMethod)
                    {
                        case ZipEncryptionMethod.Compatible:
                        {
                            long checkValue;
                            // The check value comes from VersionNeeded when a data descriptor
                            // follows, and otherwise from the CRC's high 16 bits; for example,
                            // Crc32 0x12345678 gives 0x1234.
                            if (entry.HasDataDescriptor)
                            {
                                checkValue = entry.VersionNeeded;
                            }
                            else
                            {
                                checkValue = entry.Crc32 >> 16;
                            }
                            AesStream aesStream = null;
                            try
                            {
                                aesStream = new AesStream(stream, this.password, checkValue, false);
                            }
                            catch (DecryptionException)
                            {
                                // The second try uses DosTime as the check value, over a source
                                // stream rebuilt from GetRemainingStream with the same length
                                // limit.
                                try
                                {
                                    checkValue = entry.DosTime;
                                    stream = this.GetRemainingStream();
                                    if (entry.DataOffset != 0L)
                                    {
                                        stream = new LimitedStream(new CountingStream(stream), entry.DataOffset);
                                    }
                                    aesStream = new AesStream(stream, this.password, checkValue, false);
                                }
                                catch (DecryptionException)
                                {
                                    failed = true;
                                }
                            }
                            finally
                            {
                                // On success the AES stream becomes the source and bufferPosition
                                // moves 12 bytes ahead.
                                if (!failed)
                                {
                                    aesStream.Transient = true;
                                    stream = aesStream;
                                    aesStream = null;
                                    this.bufferPosition += 12;
                                }
                            }
                            break;
                        }
                        case ZipEncryptionMethod.WinZipAes:
                            try
                            {
                                stream = new CountingStream(stream);
                                // BufferSize holds the key size that ReadAesExtraField derived
                                // from the strength byte; on success bufferPosition moves 18 bytes
                                // ahead.
                                stream = new ZipAesStream(stream, this.password, entry.BufferSize, false);
                                this.bufferPosition += 18;
                            }
                            catch (InvalidDecryptionPasswordException)
                            {
                                failed = true;
                            }
                            break;
                        default:
                            throw new ZipException(string.Concat("Unknown encryption method: ", entry.EncryptionMethod));
                    }
                }
                if (!failed)
                {
                    break;
                }

                // With no handler attached, RequestPassword leaves cancel true and the read aborts
                // here.
                string newPassword = null;
                bool cancel = true;
                this.RequestPassword(ref newPassword, ref cancel);
                if (cancel)
                {
                    throw new ZipException("Password exception. ZipReader process aborted.");
                }
                // The new password is kept for later entries and the stream is rebuilt; an empty
                // answer sends the loop back to asking again without trying it.
                this.password = newPassword;
                stream = this.GetRemainingStream();
                if (entry.DataOffset != 0L)
                {
                    stream = new LimitedStream(new CountingStream(stream), entry.DataOffset);
                }
                failed = string.IsNullOrEmpty(this.password);
            }
        }

        this.compressedStream = new CompressedStream(stream, method, entry.Level);
        this.compressedStream.Transient = true;
        // WinZip AES entries skip the ChecksumStream, which is why Read checks no CRC for them.
        if (entry.IsEncrypted && entry.EncryptionMethod == ZipEncryptionMethod.WinZipAes)
        {
            this.entryStream = this.compressedStream;
            return;
        }
        this.checksumStream = new ChecksumStream(this.compressedStream, ChecksumPolicy.Calculate);
        this.entryStream = this.checksumStream;
    }

    /// <summary>
    /// Read calls this after each chunk, including the final zero-byte read; the arguments are
    /// built only when a handler is attached, and the total size is passed only when
    /// UncompressedSize is nonzero.
    /// </summary>
    internal void RaiseEntryCompleted()
    {
        EntryEventArgs args = null;
        if (this.entryCompleted != null)
        {
            if (this.currentEntry.UncompressedSize == 0L)
            {
                args = new EntryEventArgs(this.currentReader, this.entryBytesRead);
            }
            else
            {
                args = new EntryEventArgs(this.currentReader, this.entryBytesRead, this.currentEntry.UncompressedSize);
            }
            this.entryCompleted(this, args);
        }
        args = null;
    }

    /// <summary>
    /// With no handlers, cancel becomes true and newPassword keeps the caller's value; otherwise
    /// both are taken from the shared arguments after every handler has run.
    /// </summary>
    internal void RequestPassword(ref string newPassword, ref bool cancel)
    {
        EventHandler<PasswordRequestEventArgs> handler = this.passwordRequested;
        PasswordRequestEventArgs args = new PasswordRequestEventArgs(this.currentReader);
        if (handler != null)
        {
            handler(this, args);
            newPassword = args.Password;
            cancel = args.Cancel;
            return;
        }
        cancel = true;
    }

    /// <summary>
    /// Serves bytes from buffer first and from innerStream once buffer is used up, moving
    /// bufferPosition on as it goes. If buffer is exhausted, everything comes from innerStream; if
    /// it holds enough, all count bytes are copied from it. If it holds only part, say length 10,
    /// position 6 and count 8, it copies 4 bytes and asks innerStream for the other 4. The result
    /// can be smaller than count when innerStream returns fewer bytes.
    /// </summary>
    internal int ReadFromBuffer(byte[] data, int offset, int count)
    {
        int result;
        if (this.buffer == null || this.buffer.Length <= this.bufferPosition)
        {
            result = this.innerStream.Read(data, offset, count);
            this.bufferPosition += result;
            return result;
        }
        int available = this.buffer.Length - this.bufferPosition;
        if (available >= count)
        {
            Buffer.BlockCopy(this.buffer, this.bufferPosition, data, 0, count);
            result = count;
            this.bufferPosition += count;
            return result;
        }
        Buffer.BlockCopy(this.buffer, this.bufferPosition, data, 0, available);
        result = available;
        this.bufferPosition += available;
        int remaining = count - available;
        result += this.innerStream.Read(data, available, remaining);
        this.bufferPosition += remaining;
        return result;
    }

    /// <summary>
    /// Looks for the AES extra field by its tag; without one, the entry is left unchanged. After
    /// the tag, the code expects a two-byte size of exactly 7, then version (2 bytes), vendor ID
    /// (2), strength (1) and the real compression method (2), seven bytes in all.
    /// </summary>
    internal void ReadAesExtraField(ZipEntry entry, byte[] extra)
    {
        using (MemoryStream stream = new MemoryStream(extra))
        {
            ZipBinaryReader reader = new ZipBinaryReader(stream);
            if (!reader.FindSignature((ushort)39169))
            {
                return;
            }
            if (BitConverter.ToUInt16(extra, (int)stream.Position) != 7)
            {
                throw new ZipException("The AES extra header's reported size is too small.");
            }
            short version = BitConverter.ToInt16(extra, (int)stream.Position + 2);
            short vendorId = BitConverter.ToInt16(extra, (int)stream.Position + 4);
            byte strength = extra[(int)stream.Position + 6];
            short method = BitConverter.ToInt16(extra, (int)stream.Position + 7);
            if (version != 1 && version != 2)
            {
                throw new ZipException("Unknown AES extra header version.", null);
            }
            if (vendorId != 17729)
            {
                throw new ZipException("Unknown AES extra header vendor ID.", null);
            }
            if (strength < 1 || strength > 3)
            {
                throw new ZipException("The AES extra header contains an invalid strength value.");
            }
            // Key size in bits from the strength byte: 1 gives 128, 2 gives 192 and 3 gives 256.
            int keySize = strength * 64 + 64;
            // The real method replaces the header's, so OpenEntryStream decompresses with it, and
            // the entry is marked as WinZip AES.
            entry.CompressionMethod = (CompressionMethod2)(ushort)method;
            entry.EncryptionMethod = ZipEncryptionMethod.WinZipAes;
            entry.BufferSize = keySize;
        }
    }

    internal byte[] ReadBytes(int count)
    {
        byte[] array = new byte[count];
        this.ReadFromBuffer(array, 0, count);
        return array;
    }

    /// <summary>
    /// Returns 0 without reading unless an entry is open (state EntryData), so reads between
    /// entries or after the last one yield nothing.
    /// </summary>
    public int Read(byte[] data, int offset, int count)
    {
        int read = 0;
        if (this.state != ReaderState.EntryData)
        {
            return read;
        }
        read = this.entryStream.Read(data, offset, count);
        this.entryBytesRead += (long)read;
        // Each nonzero chunk raises EntryCompleted with the running byte count, as a progress
        // report.
        if (read != 0)
        {
            this.RaiseEntryCompleted();
            return read;
        }
        // A zero-byte read ends the entry: the event fires one last time, the stream chain is
        // closed, and the next header is located.
        this.RaiseEntryCompleted();
        try
        {
            this.entryStream.Close();
        }
        catch
        {
        }
        this.state = ReaderState.DataDescriptor;
        // SeekCentralDirectory returns the buffer position of the signature it found and sets
        // state from it; after a LocalHeader result, OpenNextEntry parses the header without
        // reading a signature again.
        this.bufferPosition = this.SeekCentralDirectory(this.currentEntry);
        if (this.currentEntry.HasDataDescriptor)
        {
            // Only a data descriptor signature leaves state at DataDescriptor; any other result
            // here means the expected descriptor is missing.
            if (this.state != ReaderState.DataDescriptor)
            {
                throw new ZipException("DataDescriptorHeader signature was expected but not found.");
            }
            // The descriptor's CRC and sizes replace the header values, so the CRC check below
            // compares against the descriptor.
            this.ReadZip64Sizes(this.currentEntry);
            this.state = ReaderState.HeaderExpected;
        }
        // The CRC is checked for every entry except WinZip AES ones, which have no checksumStream.
        if (!this.currentEntry.IsEncrypted || this.currentEntry.EncryptionMethod != ZipEncryptionMethod.WinZipAes)
        {
            if (this.checksumStream.Crc != (long)((ulong)this.currentEntry.Crc32))
            {
                throw new ZipException("The calculated CRC does not match the CRC written in the data descriptor header for item " + this.currentEntry.FileName + ".");
            }
        }
        this.entryBytesRead = 0L;
        return read;
    }

    /// <summary>
    /// Reads the CRC, then the compressed and uncompressed sizes as 32-bit values, unless
    /// UncompressedSize, DataOffset or entryBytesRead has reached 4294967295; in that case both
    /// sizes are read as 64-bit. For example, entryBytesRead of 5,000,000,000, or a header size of
    /// exactly 0xFFFFFFFF, selects 64-bit sizes.
    /// </summary>
    internal void ReadZip64Sizes(ZipEntry entry)
    {
        uint crc = this.ReadUInt32();
        long compressedSize;
        long uncompressedSize;
        if (entry.UncompressedSize < 4294967295L)
        {
            if (entry.DataOffset < 4294967295L)
            {
                if (this.entryBytesRead < 4294967295L)
                {
                    compressedSize = (long)this.ReadUInt32();
                    uncompressedSize = (long)this.ReadUInt32();
                }
                else
                {
                    compressedSize = (long)this.ReadUInt64();
                    uncompressedSize = (long)this.ReadUInt64();
                }
            }
            else
            {
                compressedSize = (long)this.ReadUInt64();
                uncompressedSize = (long)this.ReadUInt64();
            }
        }
        else
        {
            compressedSize = (long)this.ReadUInt64();
            uncompressedSize = (long)this.ReadUInt64();
        }
        entry.Crc32 = crc;
        entry.DataOffset = compressedSize;
        entry.UncompressedSize = uncompressedSize;
    }

    /// <summary>
    /// Loops until it can return a non-directory entry, or returns null once the central directory
    /// is reached; directory entries are opened and passed over.
    /// </summary>
    public EntryReader OpenNextEntry()
    {
        while (true)
        {
            // On the first call state is HeaderExpected, so the || stops before currentReader,
            // which is still null; after a directory entry, a fresh signature is read as well.
            if (this.state == ReaderState.HeaderExpected || this.currentReader.IsDirectory)
            {
                // A data descriptor signature at this point falls into the default case and
                // throws.
                switch (this.ReadHeaderSignature())
                {
                    case HeaderKind.LocalHeader:
                        this.state = ReaderState.LocalHeader;
                        break;
                    case HeaderKind.CentralDirectory:
                        this.state = ReaderState.CentralDirectory;
                        // Closing the streams clears innerStream, so the reader can't continue
                        // after this.
                        this.CloseStreams();
                        return null;
                    default:
                        throw new ZipException("Unable to find file LocalHeader or CentralDirectory signature of zip file.");
                }
            }
            else if (this.state == ReaderState.CentralDirectory)
            {
                this.CloseStreams();
                return null;
            }

            // From here on, currentEntry and currentReader describe the new entry, and OnWrite and
            // the event arguments use them.
            this.currentEntry = new ZipEntry();
            this.ReadLocalHeader(this.currentEntry);
            this.currentReader = new EntryReader(this.currentEntry);
            this.currentReader.Password = this.password;
            this.OpenEntryStream(this.currentEntry);
            this.state = ReaderState.EntryData;
            // An encrypted directory must be followed by a data descriptor, which is read here so
            // that the next pass of the loop starts at a header.
            if (this.currentReader.IsDirectory && this.currentEntry.IsEncrypted)
            {
                if (this.ReadHeaderSignature() != HeaderKind.DataDescriptor)
                {
                    throw new ZipException("TODODOC Unable to read DataDescriptor for encrypted folder");
                }
                this.state = ReaderState.DataDescriptor;
                this.ReadZip64Sizes(this.currentEntry);
                this.state = ReaderState.HeaderExpected;
            }
            if (!this.currentReader.IsDirectory)
            {
                return this.currentReader;
            }
        }
    }

    /// <summary>
    /// Finds the signature that follows the current entry's data, returns its position in buffer
    /// and sets state to match. It looks for a data descriptor when the entry has one, otherwise
    /// for a local header. When no local header is found, it falls back to the central directory
    /// signature.
    /// </summary>
    internal int SeekCentralDirectory(ZipEntry entry)
    {
        int position = 0;
        bool found = false;
        uint signature = 0u;
        if (entry.HasDataDescriptor)
        {
            signature = 134695760u;
        }
        else
        {
            signature = 67324752u;
        }
        // With no known data length, buffer is searched from the cursor onward first; the fallback
        // search restarts at the beginning of buffer.
        if (entry.DataOffset == 0L)
        {
            using (MemoryStream stream = new MemoryStream(this.buffer))
            {
                stream.Seek((long)this.bufferPosition, SeekOrigin.Begin);
                ZipBinaryReader reader = new ZipBinaryReader(stream);
                if (reader.FindSignature(signature))
                {
                    position = (int)stream.Position;
                    found = true;
                }
                else if (signature == 67324752u)
                {
                    signature = 33639248u;
                    stream.Seek(0L, SeekOrigin.Begin);
                    if (reader.FindSignature(signature))
                    {
                        position = (int)stream.Position;
                        found = true;
                    }
                    else
                    {
                        // Restored so that the second search below again looks for a local header
                        // first.
                        signature = 67324752u;
                    }
                }
            }
        }
        // If nothing was found yet, or the data length was known, four bytes are read from
        // innerStream and buffer is searched again from its beginning.
        if (!found)
        {
            this.innerStream.Read(this.scratch, 0, 4);
            using (MemoryStream stream = new MemoryStream(this.buffer))
            {
                ZipBinaryReader reader = new ZipBinaryReader(stream);
                if (reader.FindSignature(signature))
                {
                    position = (int)stream.Position;
                    found = true;
                }
                else if (signature == 67324752u)
                {
                    signature = 33639248u;
                    stream.Seek(0L, SeekOrigin.Begin);
                    if (reader.FindSignature(signature))
                    {
                        position = (int)stream.Position;
                        found = true;
                    }
                    else
                    {
                        signature = 67324752u;
                    }
                }
            }
            if (!found)
            {
                // The exception shows the signature sought, in hex, and the name of the entry it
                // followed.
                throw new ZipException(string.Concat(new object[]
                {
                    "Unable to find Zip header: ",
                    signature.ToString("X"),
                    " (after item ",
                    this.currentEntry.FileName,
                    ")"
                }));
            }
        }
        // Maps the signature found onto state, which Read and OpenNextEntry depend on.
        if (signature == 33639248u)
        {
            this.state = ReaderState.CentralDirectory;
            return position;
        }
        if (signature == 67324752u)
        {
            this.state = ReaderState.LocalHeader;
            return position;
        }
        if (signature == 134695760u)
        {
            this.state = ReaderState.DataDescriptor;
            return position;
        }
        throw new ZipException("Unexpected ZipReader state.");
    }

    /// <summary>
    /// Reads four bytes, converts them with BitConverter and maps the value to a header kind; any
    /// other value throws.
    /// </summary>
    internal HeaderKind ReadHeaderSignature()
    {
        byte[] array = new byte[4];
        this.ReadFromBuffer(array, 0, 4);
        uint num = BitConverter.ToUInt32(array, 0);
        if (num == 33639248u)
        {
            return HeaderKind.CentralDirectory;
        }
        if (num == 67324752u)
        {
            return HeaderKind.LocalHeader;
        }
        if (num == 134695760u)
        {
            return HeaderKind.DataDescriptor;
        }
        throw new ZipException("No zip header signature found.");
    }

    internal ushort ReadUInt16()
    {
        this.ReadFromBuffer(this.scratch, 0, 2);
        // Assembles the bytes in little-endian order by hand; for example, 0x34 then 0x12 gives
        // 0x1234.
        return (ushort)((uint)this.scratch[0] | (uint)this.scratch[1] << 8);
    }

    internal uint ReadUInt32()
    {
        this.ReadFromBuffer(this.scratch, 0, 4);
        return (uint)((int)this.scratch[0] | (int)this.scratch[1] << 8 | (int)this.scratch[2] << 16 | (int)this.scratch[3] << 24);
    }

    /// <summary>
    /// Combines two little-endian 32-bit halves, with the later four bytes as the high half.
    /// </summary>
    internal ulong ReadUInt64()
    {
        this.ReadFromBuffer(this.scratch, 0, 8);
        uint low = (uint)((int)this.scratch[0] | (int)this.scratch[1] << 8 | (int)this.scratch[2] << 16 | (int)this.scratch[3] << 24);
        uint high = (uint)((int)this.scratch[4] | (int)this.scratch[5] << 8 | (int)this.scratch[6] << 16 | (int)this.scratch[7] << 24);
        return (ulong)high << 32 | (ulong)low;
    }

    /// <summary>
    /// Finds the Zip64 tag in the extra bytes and reads the two-byte size after it; the first 8
    /// data bytes go to UncompressedSize and the next 8 to DataOffset. Each step checks the
    /// remaining size, so a size of 8 sets UncompressedSize and then throws, while 16 or more
    /// passes.
    /// </summary>
    internal void ReadZip64ExtraField(ZipEntry entry, byte[] extra)
    {
        using (MemoryStream stream = new MemoryStream(extra))
        {
            ZipBinaryReader reader = new ZipBinaryReader(stream);
            if (!reader.FindSignature((short)1))
            {
                return;
            }
            int offset = (int)stream.Position + 2;
            uint size = BitConverter.ToUInt16(extra, (int)stream.Position);
            if (size < 8u)
            {
                throw new ZipException("The Zip64 extra header's reported size is too small.");
            }
            // When a data descriptor follows, the values aren't taken from here; ReadZip64Sizes
            // sets them once the data has been read.
            if (!entry.HasDataDescriptor)
            {
                entry.UncompressedSize = (long)BitConverter.ToUInt64(extra, offset);
            }
            size -= 8u;
            offset += 8;
            if (size < 8u)
            {
                throw new ZipException("The Zip64 extra header's reported size is too small.");
            }
            if (!entry.HasDataDescriptor)
            {
                entry.DataOffset = (long)BitConverter.ToUInt64(extra, offset);
            }
        }
    }

    /// <summary>
    /// Copies each reported segment into buffer while keeping the unread bytes from bufferPosition
    /// onward. totalBytesRead grows by every count before the empty check.
    /// </summary>
    internal void OnWrite(object sender, BufferSegment segment)
    {
        int offset = 0;
        this.totalBytesRead += (long)segment.Count;
        if (segment.Count <= 0)
        {
            return;
        }
        offset = segment.Offset;
        if (this.currentEntry != null && this.currentEntry.IsEncrypted && this.currentEntry.EncryptionMethod == ZipEncryptionMethod.WinZipAes && !string.IsNullOrEmpty(this.password))
        {
            // For WinZip AES entries with a password, the offset is moved back by 10 before the
            // merge test.
            offset -= 10;
        }
        // A segment smaller than buffer, with a nonzero offset, is merged. If the cursor is still
        // within the first segment.Count bytes, a larger buffer holds the unread tail followed by
        // the segment: length 100, position 30 and a 50-byte segment give 70 + 50 = 120 bytes,
        // with the cursor at 0.
        if (this.buffer != null && segment.Count < this.buffer.Length && offset != 0)
        {
            if (this.bufferPosition < segment.Count)
            {
                byte[] array = new byte[this.buffer.Length + segment.Count - this.bufferPosition];
                Buffer.BlockCopy(this.buffer, this.bufferPosition, array, 0, this.buffer.Length - this.bufferPosition);
                Buffer.BlockCopy(segment.Buffer, segment.Offset, array, this.buffer.Length - this.bufferPosition, segment.Count);
                this.buffer = array;
                this.bufferPosition = 0;
                return;
            }
            // Otherwise buffer keeps its length: its first segment.Count bytes are dropped, the
            // rest shifts left and the segment fills the end. With length 100, position 60 and a
            // 40-byte segment, position 20 then points at the same byte as before.
            Buffer.BlockCopy(this.buffer, segment.Count, this.buffer, 0, this.buffer.Length - segment.Count);
            Buffer.BlockCopy(segment.Buffer, segment.Offset, this.buffer, this.buffer.Length - segment.Count, segment.Count);
            this.bufferPosition -= segment.Count;
            return;
        }
        // Any other segment, including the first one while buffer is empty, replaces buffer's
        // contents and discards any unread bytes; the array is reallocated only when its length
        // differs.
        if (this.buffer == null || this.buffer.Length != segment.Count)
        {
            this.buffer = new byte[segment.Count];
        }
        Buffer.BlockCopy(segment.Buffer, segment.Offset, this.buffer, 0, segment.Count);
        this.bufferPosition = 0;
    }
}
