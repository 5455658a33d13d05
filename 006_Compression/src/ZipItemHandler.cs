/*
 * Tracks one entry of a zip archive: where its data lives, who may read or write it, and how it is
 * saved. Data comes from a temp file or from the archive itself. OpenForRead layers optional
 * decryption, decompression and checksum checks over that data, and OpenForWrite layers
 * compression and optional encryption over a temp file. Stream Closed handlers undo the reader
 * count and writer flag and balance the archive's BeginRead and BeginWrite calls. On save,
 * ExtractTo writes the local header and raw data, WriteHeaderAndRewind completes that header or
 * adds a data descriptor, and WriteFileHeader then adds the central header and directory totals.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using Valrozo.Documents.Compression;
using Valrozo.Documents.Compression.Zip;
#endregion

internal sealed class ZipItemHandler {

    #region Constants

    /// <summary>
    /// OpenData compares this with the four bytes read at the entry's HeaderOffset, converted by
    /// BitConverter.ToInt32; any other value throws InvalidZipArchiveException before the local
    /// header is parsed.
    /// </summary>
    private const int LocalHeaderSignature = 0x04034B50;
    #endregion

    #region Fields

    /// <summary>
    /// Keyed by each child's full Name. Rename casts this to Dictionary&lt;String,
    /// ZipItemHandler&gt;, so only that type may be stored here; both constructors create one, and
    /// ReplaceWith copies another handler's instance.
    /// </summary>
    public IDictionary Children;
    /// <summary>
    /// Starts at 0 and grows by one on each ResolveUniqueName call; the value 1 is what triggers
    /// building uniqueNameFormat.
    /// </summary>
    private int uniqueNameCounter;
    private String uniqueNameFormat;
    /// <summary>
    /// While false, OpenForRead, OpenForWrite and OpenCompressionWriteStream throw
    /// CompressedItemNotFoundException. PrepareTempFile, SetIdle and the entry constructor set it
    /// true; DeleteTempFile sets it false.
    /// </summary>
    private bool isIdle;
    private bool isFile;
    private IZipEntry entry;
    /// <summary>
    /// Holds the read sharing allowed by the most recent reader. It is reset to true whenever any
    /// read stream closes.
    /// </summary>
    private bool readSharingAllowed;
    /// <summary>
    /// Set for the whole life of the stream returned by OpenForWrite; it blocks new readers and
    /// writers until OnWriteStreamClosed clears it.
    /// </summary>
    private bool isOpenForWriting;
    /// <summary>
    /// Raised in OpenForRead and lowered in OnReadStreamClosed. Any nonzero value blocks
    /// OpenForWrite and ReplaceWith.
    /// </summary>
    private int readerCount;
    /// <summary>
    /// When set, OpenData reads the entry's bytes from this file instead of from the archive. It is
    /// deleted after ExtractTo succeeds and by DeleteTempFile.
    /// </summary>
    private CompressedFile tempFile;
    private ZipArchive archive;
    #endregion

    #region Construction

    /// <summary>
    /// Builds a handler for a new entry. isIdle starts true only for a one-character path, so most
    /// new entries cannot be opened until PrepareTempFile or SetIdle runs. A path ending in
    /// Path.DirectorySeparatorChar, such as "a\b\" where that character is a backslash, makes
    /// isFile false.
    /// </summary>
    public ZipItemHandler(ZipArchive archive, String zipPath) {
        this.isFile = true;
        this.Children = new Dictionary<String, ZipItemHandler>();
        this.readSharingAllowed = true;
        this.uniqueNameFormat = String.Empty;

        this.archive = archive;
        this.entry = new IZipEntry(zipPath);

        this.isIdle = zipPath.Length == 1;
        if (zipPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            this.isFile = false;
    }
    /// <summary>
    /// Wraps an entry that already exists in the archive, so it starts idle and readable; isFile
    /// stays true even for a folder entry.
    /// </summary>
    public ZipItemHandler(ZipArchive archive, IZipEntry entry) {
        this.isFile = true;
        this.Children = new Dictionary<String, ZipItemHandler>();
        this.readSharingAllowed = true;
        this.uniqueNameFormat = String.Empty;

        this.archive = archive;
        this.entry = entry;

        this.isIdle = true;
    }
    #endregion

    #region Methods
    #region Public

    /// <summary>
    /// A child with the same Name is replaced rather than rejected. When an idle child joins a
    /// handler that is not idle, SetIdle(true) makes this handler and its ancestors idle too.
    /// </summary>
    public void AttachChild(ZipItemHandler childHandler) {
        if (this.Children.Contains(childHandler.Name))
            this.Children.Remove(childHandler.Name);
        this.Children.Add(childHandler.Name, childHandler);

        if (!this.isIdle && childHandler.IsIdle)
            this.SetIdle(true);
    }

    /// <summary>
    /// Times are set only when CreationTime is still DateTime.MinValue, which is the case for a new
    /// entry. Folders never get a temp file, but IsFile is set true for them. isIdle is assigned
    /// directly here, so unlike SetIdle this does not mark the parents idle.
    /// </summary>
    public void PrepareTempFile() {
        DateTime now = DateTime.Now;
        if (this.CreationTime == DateTime.MinValue) {
            this.CreationTime = now;
            this.LastWriteTime = now;
            this.LastModified = now;
        }
        if (this.tempFile == null && !this.IsFolder)
            this.tempFile = this.archive.TempStorage.CreateFile();
        if (this.IsFolder)
            this.IsFile = true;

        this.archive.SetState(ArchiveState.Modified);
        this.isIdle = true;
    }

    /// <summary>
    /// A failing Delete is ignored; tempFile then keeps its old value. The handler becomes not
    /// idle, so later opens throw CompressedItemNotFoundException.
    /// </summary>
    public void DeleteTempFile() {
        try {
            if (this.tempFile != null) {
                this.tempFile.Delete();
                this.tempFile = null;
            }
        } catch { }
        this.archive.SetState(ArchiveState.Modified);
        this.isIdle = false;
    }

    /// <summary>
    /// Example: on the first call "report.txt" gives the format "report({0}).txt", because the
    /// doubled braces survive String.Format as a literal {0}, and the name becomes "report(1).txt".
    /// The second call reuses the stored format and gives "report(2).txt". A name without an
    /// extension, such as "data", becomes "data(1)".
    /// </summary>
    public void ResolveUniqueName() {
        int counter = ++this.uniqueNameCounter;
        if (counter == 1) {
            String name = this.entry.Name;
            String extension = Path.GetExtension(name);
            if (extension.Length > 0)
                name = name.Substring(0, name.Length - extension.Length);
            this.uniqueNameFormat = String.Format("{0}({{0}}){1}", name, extension);
        }
        this.entry.Name = String.Format(this.uniqueNameFormat, this.uniqueNameCounter.ToString());
    }

    /// <summary>
    /// Copies the entry's raw stored bytes, still compressed and encrypted, from the archive into a
    /// new temp file. A handler that already has a temp file is left unchanged.
    /// </summary>
    public void MoveToTempStorage(CompressionJob job) {
        if (this.IsFolder)
            throw new StorageException("Cannot move a folder's data to temp storage.");
        if (this.tempFile != null)
            return;

        CompressedFile file = this.archive.TempStorage.CreateFile();
        ZipFileItem item = job as ZipFileItem;
        if (item != null)
            item.BeginProgress(this.Size);
        try {
            using (Stream inStream = this.OpenData(job)) {
                using (Stream outStream = file.OpenWriteStream(job.Worker, job.Result, true)) {
                    Byte[] buffer = new Byte[8192];
                    int read = 0;
                    int lastRead = 0;
                    // Progress lags one buffer behind: each chunk is reported on the next pass.
                    // With full reads of 20000 bytes, 8192 and 8192 are reported and the last 3616
                    // are covered by CompleteProgress.
                    while ((read = inStream.Read(buffer, 0, buffer.Length)) > 0) {
                        if (item != null && lastRead > 0)
                            item.ReportProgress(lastRead);
                        lastRead = read;
                        outStream.Write(buffer, 0, read);
                    }
                }
            }
            if (item != null)
                item.CompleteProgress();
            // Assigned only after the copy completes. On failure the partial file is deleted and
            // the handler keeps reading from the archive.
            this.tempFile = file;
        } catch {
            file.Delete();
            throw;
        }
    }

    /// <summary>
    /// The not-idle check runs outside the wrapping try, so its exception is not converted into
    /// CompressedFileIOException. The sharing rules are: a writer excludes all readers; with
    /// readers already open, a new reader is refused when the last reader denied read sharing or
    /// when the caller asks for FileShare.None.
    /// </summary>
    public Stream OpenForRead(CompressionJob job, FileShare fileShare, String password) {
        if (!this.IsIdle)
            throw new CompressedItemNotFoundException((CompressedItem)null);
        try {
            if (this.isOpenForWriting)
                throw new CompressionIOException("The file is currently opened for writing.", (CompressedItem)null, null);
            if (this.readerCount != 0) {
                if (!this.readSharingAllowed)
                    throw new CompressionIOException("The file is already opened for reading, and FileShare.Read is denied.", (CompressedItem)null, null);
                if (fileShare == FileShare.None)
                    throw new CompressionIOException("The file is currently opened for reading.", (CompressedItem)null, null);
            }

            Stream stream = null;
            // Every path must balance this call. The catch below calls EndRead if opening fails,
            // and otherwise OnReadStreamClosed calls it when the ArchiveStream closes.
            this.archive.BeginRead(job);
            try {
                stream = this.OpenData(job);
                try {
                    this.readerCount++;
                    // The latest opener's FileShare replaces any earlier setting, so one reader
                    // asking for FileShare.Read again allows further readers.
                    this.readSharingAllowed = (fileShare & FileShare.Read) != 0;
                    ArchiveStream archiveStream = new ArchiveStream(stream, this.entry);
                    archiveStream.Closed += new ErrorHandler(this.OnReadStreamClosed);
                    stream = archiveStream;
                } catch {
                    stream.Close();
                    throw;
                }
            } catch {
                this.archive.EndRead(job);
                throw;
            }

            // The stream is built inside out: raw data, then the ArchiveStream close hook, then
            // decryption, decompression and checksum verification. If any layer fails, the
            // outermost layer built so far is closed.
            try {
                bool verifyChecksum = true;

                #region Stream decryption

                if (this.IsEncrypted) {
                    // password is dereferenced here, so a null password fails before this check.
                    // An empty password raises InvalidDecryptionPasswordException.
                    if (password.Length == 0)
                        throw new InvalidDecryptionPasswordException("The decryption password is empty.", this.archive.ArchiveFile);
                    switch (this.entry.EncryptionMethod) {
                        case ZipEncryptionMethod.Compatible: {
                                ulong verifier;
                                // The verifier depends on HasDataDescriptor. With a descriptor it
                                // is the entry's DosTime; without one it is the checksum's upper
                                // 16 bits, so 0x1234ABCD yields 0x1234.
                                if (this.entry.HasDataDescriptor)
                                    verifier = this.entry.DosTime;
                                else
                                    verifier = this.Checksum >> 16;
                                stream = new AesStream(stream, password, (long)verifier, false);
                            }
                            break;
                        case ZipEncryptionMethod.WinZipAes:
                            stream = new ZipAesStream(stream, password, this.entry.KeySize, false);
                            // WinZipAes entries skip CRC checking. OnDataWritten likewise never
                            // accumulates a checksum for them.
                            verifyChecksum = false;
                            break;
                        default:
                            throw new StorageException("Unexpected encryption method.");
                    }
                }
                #endregion
                #region Decompression

                try {
                    stream = new CompressedStream(stream, this.Method, this.Level);
                } catch (ArgumentException exception) {
                    // CompressedStream signals an unsupported method with ArgumentException, which
                    // is reported here as a damaged archive.
                    throw new InvalidZipArchiveException("The file is compressed with an unknown compression method.", this.archive.ArchiveFile, exception);
                }
                #endregion

                if (verifyChecksum)
                    return new ChecksumStream(stream, ChecksumPolicy.Verify, (int)this.Checksum);
                return stream;
            } catch {
                stream.Close();
                throw;
            }
        } catch (CompressionException exception) {
            throw new CompressedFileIOException("An exception occurred in the compression engine.", this.archive.ArchiveFile, exception);
        } catch (IOException exception) {
            throw new CompressedFileIOException((CompressedFile)null, exception);
        }
    }

    /// <summary>
    /// Requires an idle file handler with no open readers or writer, so writing is exclusive. The
    /// returned stream writes through compression and optional encryption into the temp file, and
    /// its DataWritten event rebuilds the checksum and uncompressed size.
    /// </summary>
    public Stream OpenForWrite(
        FileShare fileShare,
        CompressionMethod compressionMethod,
        CompressionLevel compressionLevel,
        String password,
        ZipEncryptionMethod zipEncryptionMethod,
        int aesKeyLength) {
        if (this.IsFolder)
            throw new StorageException("An unexpected attempt was made to open a folder for writing.", (CompressedItem)this.archive.ArchiveFile);
        if (!this.IsIdle)
            throw new CompressedItemNotFoundException((CompressedItem)null);
        if (this.isOpenForWriting)
            throw new CompressionIOException("The file is currently opened for writing.", (CompressedItem)null, null);
        if (this.readerCount > 0)
            throw new CompressionIOException("The file is currently opened for reading.", (CompressedItem)null, null);

        Stream dataStream = null;
        ArchiveStream archiveStream = null;
        CompressedFile incompleteZipFile = null;
        CompressionJob job = null;
        try {
            // The writing flag is set before any fallible step and is cleared in
            // OnWriteStreamClosed, or in the handler below if opening fails after it is set.
            this.isOpenForWriting = true;
            if (this.tempFile == null)
                this.tempFile = incompleteZipFile = this.archive.TempStorage.CreateFile();

            job = ArchiveEvents.Instance.CreateJob(this, null);
            // This BeginWrite is balanced by the inner catch if the stream cannot be built, and
            // otherwise by OnWriteStreamClosed.
            this.archive.BeginWrite(job);
            try {
                dataStream = this.tempFile.OpenWrite(true, fileShare);
                archiveStream = new ArchiveStream(
                    this.OpenCompressionWriteStream(
                        dataStream,
                        compressionMethod,
                        compressionLevel,
                        password,
                        zipEncryptionMethod,
                        aesKeyLength),
                    this.entry);
                archiveStream.DataWritten += new ErrorCallback(this.OnDataWritten);
                archiveStream.Closed += new ErrorHandler(this.OnWriteStreamClosed);
            } catch {
                this.archive.EndWrite(job);
                throw;
            }

            #region Reset the file header data.

            // Sizes and checksum restart at zero because OnDataWritten adds to them as data
            // arrives. HasDataDescriptor is set because the final sizes are unknown until the
            // stream closes; WriteHeaderAndRewind may clear it later.
            this.entry.UncompressedSize = 0L;
            this.entry.CompressedSize = 0L;
            this.entry.Checksum = 0u;

            this.entry.Method = (CompressionMethod2)compressionMethod;
            this.entry.Level = compressionLevel;
            // This matches OpenCompressionWriteStream, which encrypts only when the password is
            // non-empty.
            this.entry.IsEncrypted = !String.IsNullOrEmpty(password);
            this.entry.EncryptionMethod = zipEncryptionMethod;
            this.entry.KeySize = aesKeyLength;
            this.entry.HasDataDescriptor = true;
            #endregion

            return archiveStream;
        } catch (Exception exception) {
            if (archiveStream != null)
                archiveStream.Close();
            if (dataStream != null)
                dataStream.Close();
            if (incompleteZipFile != null) {
                try {
                    incompleteZipFile.Delete();
                } catch { }
                this.tempFile = null;
            }
            this.isOpenForWriting = false;

            // I/O failures are rewrapped with the archive file, and any other exception is
            // rethrown unchanged.
            if (exception is CompressionIOException || exception is System.IO.IOException)
                throw new CompressedFileIOException(this.archive.ArchiveFile, exception);
            throw;
        }
    }
    /// <summary>
    /// Stacks optional encryption and then compression over outStream, so data is compressed before
    /// it is encrypted, which is the reverse of the read order in OpenForRead. On failure the
    /// compression stream is closed if it exists, and otherwise outStream is.
    /// </summary>
    private Stream OpenCompressionWriteStream(
        Stream outStream,
        CompressionMethod compressionMethod,
        CompressionLevel compressionLevel,
        String password,
        ZipEncryptionMethod zipEncryptionMethod,
        int aesKeyLength) {
        CompressedStream compressedStream = null;

        if (!this.IsIdle)
            throw new CompressedItemNotFoundException((CompressedItem)null);
        Stream encryptionStream = outStream;
        try {
            if (!String.IsNullOrEmpty(password)) {
                switch (zipEncryptionMethod) {
                    case ZipEncryptionMethod.Compatible:
                        encryptionStream = new AesStream(
                            outStream,
                            password,
                            (long)this.entry.EncryptionCheckValue,
                            true);
                        break;
                    case ZipEncryptionMethod.WinZipAes:
                        encryptionStream = new ZipAesStream(
                            outStream,
                            password,
                            aesKeyLength,
                            true);
                        break;
                    default:
                        throw new StorageException("Unexpected encryption method.");
                }
            }
            // An unknown method is not translated here as it is on the read side. Only a
            // CompressionException is rewrapped below.
            compressedStream = new CompressedStream(encryptionStream, compressionMethod, compressionLevel);
        } catch (Exception exception) {
            if (compressedStream != null)
                compressedStream.Close();
            else if (outStream != null)
                outStream.Close();

            if (exception is CompressionException)
                throw new CompressedFileIOException("An exception occurred in the compression engine.", this.archive.ArchiveFile, exception);
            throw;
        }
        return compressedStream;
    }

    /// <summary>
    /// Only a fresh handler may take over another's place: it must have no children, be idle, be
    /// unopened, have no temp file, and not be a folder with isFile false. The original must not be
    /// open or hold a temp file. Only the Children map is carried over.
    /// </summary>
    public void ReplaceWith(ZipItemHandler originalHandler) {
        if (this.Children.Count > 0 ||
            !this.isIdle ||
            (this.IsFolder && !this.isFile) ||
            this.isOpenForWriting ||
            this.readerCount > 0 ||
            this.tempFile != null)
            throw new StorageException("Only a newly created ZipItemHandler can replace another ZipItemHandler.");
        if (originalHandler.isOpenForWriting ||
            originalHandler.readerCount > 0 ||
            originalHandler.tempFile != null)
            throw new StorageException("Only an idle ZipItemHandler can get replaced.");

        this.Children = originalHandler.Children;
    }

    /// <summary>
    /// Adds one central header and updates the running end-of-directory totals. For example, if
    /// three headers fit on disk 0 and the fourth ends on disk 1, EntriesOnDisk is reset to 0 and
    /// then becomes 1, while EntryCount becomes 4.
    /// </summary>
    public void WriteFileHeader(OutputStream stream, CentralHeaderWriter endHeader) {
        if (stream == null)
            throw new ArgumentNullException("stream");
        if (endHeader == null)
            throw new ArgumentNullException("endHeader");

        int length = 0;
        // The disk is read before the header is written, so the else branch detects a move to a
        // new disk.
        uint disk = this.archive.CurrentDisk;
        long offset = this.entry.WriteCentralHeader(stream, out length);
        // The first entry records where the central directory starts, using the disk current after
        // its header was written.
        if (endHeader.EntryCount == 0UL) {
            endHeader.DirectoryOffset = offset;
            endHeader.DirectoryDisk = this.archive.CurrentDisk;
        } else if (this.archive.CurrentDisk != disk)
            endHeader.EntriesOnDisk = 0UL;

        endHeader.DirectorySize = endHeader.DirectorySize + (ulong)length;
        endHeader.EntriesOnDisk = endHeader.EntriesOnDisk + 1UL;
        endHeader.EntryCount = endHeader.EntryCount + 1UL;
    }

    /// <summary>
    /// Copies the stored bytes without decoding them, so compressed and encrypted data reach
    /// outStream unchanged. The progress total is the temp file's size when one exists, and
    /// otherwise the entry's compressed size.
    /// </summary>
    public void CopyEntryDataTo(CompressionJob job, Stream outStream) {
        Stream inStream = null;
        Stream countingStream = null;
        ZipFileItem item = job as ZipFileItem;
        try {
            Byte[] buffer = new Byte[8192];
            int read = 0;
            inStream = this.OpenData(job);
            countingStream = new CountingStream(outStream);

            if (item != null) {
                if (this.tempFile != null)
                    item.BeginProgress(this.tempFile.Size);
                else
                    item.BeginProgress(this.Size);
            }

            try {
                if (item != null)
                    item.AddProgress(0L);
                while ((read = inStream.Read(buffer, 0, buffer.Length)) > 0) {
                    countingStream.Write(buffer, 0, read);
                    if (item != null)
                        item.AddProgress(read);
                }
            } catch {
                // Progress is cancelled before the error propagates. The streams are still closed
                // by the finally block.
                if (item != null)
                    item.CancelProgress();
                throw;
            }
        } finally {
            if (inStream != null)
                inStream.Close();
            if (countingStream != null)
                countingStream.Close();
        }
    }

    /// <summary>
    /// Does nothing for entries without a data descriptor. Otherwise it either appends the
    /// descriptor or seeks back and rewrites the local header with the final sizes and checksum.
    /// </summary>
    public void WriteHeaderAndRewind(OutputStream stream) {
        if (!this.entry.HasDataDescriptor)
            return;

        // A descriptor is written when the output cannot seek, when the local header is on another
        // disk, or when Compatible encryption is used. For Compatible encryption, OpenForRead
        // picks its verifier from HasDataDescriptor, so the flag must stay as it was when the data
        // was encrypted.
        if (!stream.CanSeek ||
            this.archive.CurrentDisk != this.entry.DiskNumber ||
            (this.IsEncrypted && this.EncryptionMethod == ZipEncryptionMethod.Compatible)) {
            this.entry.HasDataDescriptor = true;
            int descriptorLength = 0;
            this.entry.WriteDataDescriptor(stream, out descriptorLength);
            return;
        }

        this.entry.HasDataDescriptor = false;
        // The end position is saved so the next entry continues after this entry's data, not after
        // the rewritten header.
        long position = stream.Position;
        stream.Seek(this.entry.HeaderOffset, SeekOrigin.Begin);
        int headerLength = 0;
        this.entry.WriteLocalHeader(stream, out headerLength);
        stream.Seek(position, SeekOrigin.Begin);
    }

    public void ExtractTo(CompressionJob job, OutputStream stream) {
        if (stream == null)
            throw new ArgumentNullException("stream");
        bool written = false;
        try {
            try {
                // After this step only Compatible-encrypted files can still have a data
                // descriptor. For all other entries WriteHeaderAndRewind returns at once, and the
                // local header below is final.
                if (this.IsFolder)
                    this.entry.HasDataDescriptor = false;
                else if (!this.IsEncrypted || this.EncryptionMethod != ZipEncryptionMethod.Compatible)
                    this.entry.HasDataDescriptor = false;

                // Walks backward from Count-1 down to 1, so removals never shift indexes still to
                // visit; with Count 3 it visits 2 and then 1. A field is kept only if it is a
                // Zip64ExtraField or its HeaderId is registered in ZipArchive.ExtraFieldTypes.
                int index = this.entry.ExtraFields.Count;
                while (--index > 0) {
                    ZipExtraField field = this.entry.ExtraFields.GetAt(index);
                    if (!(field is Zip64ExtraField) && ZipArchive.ExtraFieldTypes.Find(field.HeaderId) == null)
                        this.entry.ExtraFields.RemoveAt(index);
                }

                int headerLength = 0;
                long headerOffset = this.entry.WriteLocalHeader(stream, out headerLength);
                // The new offset and disk are used by OpenData on later reads and checked by
                // WriteHeaderAndRewind.
                this.entry.HeaderOffset = headerOffset;
                this.entry.DiskNumber = this.archive.CurrentDisk;

                if (!this.IsFolder) {
                    this.CopyEntryDataTo(job, stream);
                    this.WriteHeaderAndRewind(stream);
                }
                written = true;
            } catch (CompressionIOException exception) {
                throw new CompressedFileIOException(this.archive.ArchiveFile, exception);
            } catch (IOException exception) {
                throw new CompressedFileIOException(this.archive.ArchiveFile, exception);
            }
        } finally {
            // The temp file is discarded only after writing succeeded. After this, reads come
            // from the archive at the new HeaderOffset.
            try {
                // The temp file is discarded only after a full write. A failed Delete is ignored
                // and leaves tempFile set.
                if (written && this.tempFile != null) {
                    this.tempFile.Delete();
                    this.tempFile = null;
                }
            } catch { }
        }
    }

    /// <summary>
    /// Setting the handler idle first makes its parent idle, recursing up until an ancestor is
    /// already idle. Setting it false does not affect the parents.
    /// </summary>
    public void SetIdle(bool value) {
        if (!this.isIdle && value)
            this.archive.GetHandler(ZipArchive.GetParentPath(this.Name)).SetIdle(true);
        this.isIdle = value;
    }

    /// <summary>
    /// Runs under the archive write lock and throws CompressedItemExistsException if the target
    /// name is taken. Children are renamed recursively by replacing the old prefix; for example,
    /// with oldName "a/" and value "b/", a child "a/x.txt" becomes "b/x.txt".
    /// </summary>
    public void Rename(String value) {
        String oldName = this.Name;
        if (value == oldName)
            return;

        CompressionJob job = ArchiveEvents.Instance.CreateJob(this, null);
        this.archive.BeginWrite(job);
        try {
            if (this.archive.Contains(value))
                throw new CompressedItemExistsException((CompressedItem)null);

            // Iterates over a copy, because the recursive renames change handler maps that the
            // loop must not enumerate live.
            IDictionary children = new Dictionary<String, ZipItemHandler>((Dictionary<String, ZipItemHandler>)this.Children);
            this.archive.RemoveHandler(oldName);
            this.archive.RemoveHandler(value);
            this.entry.Name = value;
            this.archive.AddHandler(this);

            foreach (ZipItemHandler child in children.Values) {
                String relativePath = child.Name.Substring(oldName.Length);
                child.Rename(value + relativePath);
            }

            this.archive.GetHandler(ZipArchive.GetParentPath(oldName)).Children.Remove(oldName);
            // The archive is marked modified only when this handler is idle. The same rule applies
            // in the property setters below.
            if (this.IsIdle)
                this.archive.SetState(ArchiveState.Modified);
        } finally {
            this.archive.EndWrite(job);
        }
    }
    #endregion
    #region Private

    /// <summary>
    /// Returns the entry's raw stored bytes. From the archive, the result is a LimitedStream
    /// positioned after the local header and bounded by the compressed Size; that stream comes from
    /// OpenArchiveStream and is closed here only if setup fails.
    /// </summary>
    private Stream OpenData(CompressionJob job) {
        Stream result = null;
        try {
            Stream stream = null;
            if (this.tempFile != null)
                stream = this.tempFile.OpenRead();
            else {
                // The needed disk is requested only when it differs from the archive's current
                // disk.
                if (this.archive.CurrentDisk != this.entry.DiskNumber)
                    this.archive.RequestDisk(job as ZipFileItem, this.entry.DiskNumber, DiskAccess.Read);

                OutputStream archiveStream = this.archive.OpenArchiveStream(job);
                try {
                    archiveStream.Seek(this.entry.HeaderOffset, SeekOrigin.Begin);
                    Byte[] buffer = new Byte[4];
                    archiveStream.Read(buffer, 0, buffer.Length);
                    if (BitConverter.ToInt32(buffer, 0) != LocalHeaderSignature)
                        throw new InvalidZipArchiveException("Could not find a local header where one was expected in the zip file.", this.archive.ArchiveFile);

                    BinaryReader reader = new BinaryReader(new CountingStream(archiveStream));
                    try {
                        // A local header that disagrees with the central one is passed to
                        // job.HandleFailure only when LocalHeaderCheck is 0; otherwise reading
                        // continues.
                        if (!this.entry.ReadLocalHeader(reader) && this.archive.LocalHeaderCheck == 0)
                            job.HandleFailure(new InvalidZipArchiveException("The information contained in the local header does not match the information of the central header.", this.archive.ArchiveFile));
                    } finally {
                        reader.Close();
                    }

                    archiveStream.Prefetch(this.Size);
                    stream = new LimitedStream(archiveStream, this.Size);
                } catch {
                    archiveStream.Close();
                    throw;
                }
            }
            result = stream;
        } catch (CompressionIOException exception) {
            throw new CompressedFileIOException(this.archive.ArchiveFile, exception);
        } catch (IOException exception) {
            throw new CompressedFileIOException(this.archive.ArchiveFile, exception);
        }
        return result;
    }

    /// <summary>
    /// Undoes one OpenForRead: it drops the handler, lowers the count, allows read sharing again
    /// and ends the archive read started there.
    /// </summary>
    private void OnReadStreamClosed(object sender, ContentProvider e) {
        ArchiveStream stream = sender as ArchiveStream;
        stream.Closed -= new ErrorHandler(this.OnReadStreamClosed);
        this.readerCount--;
        this.readSharingAllowed = true;

        CompressionJob job = ArchiveEvents.Instance.CreateJob(this, null);
        this.archive.EndRead(job);
    }

    /// <summary>
    /// Finishes a write. The compressed size is taken from the temp file; an empty result is stored
    /// as Stored, with level None and no encryption. The writer flag is then cleared and the write
    /// lock is released.
    /// </summary>
    private void OnWriteStreamClosed(object sender, ContentProvider e) {
        ArchiveStream stream = sender as ArchiveStream;
        stream.DataWritten -= new ErrorCallback(this.OnDataWritten);
        stream.Closed -= new ErrorHandler(this.OnWriteStreamClosed);

        this.entry.CompressedSize = this.tempFile.Size;
        if (this.entry.CompressedSize == 0L) {
            this.entry.Method = CompressionMethod2.Stored;
            this.entry.Level = CompressionLevel.None;
            this.entry.IsEncrypted = false;
        }
        // Compatible-encrypted entries keep their times, as in the CreationTime setter, which
        // ignores changes while such an entry has a data descriptor.
        if (!this.entry.IsEncrypted || this.entry.EncryptionMethod != ZipEncryptionMethod.Compatible) {
            this.entry.CreationTime = DateTime.Now;
            this.entry.LastModified = this.entry.CreationTime;
        }

        this.archive.SetState(ArchiveState.Modified);
        this.isOpenForWriting = false;

        CompressionJob job = ArchiveEvents.Instance.CreateJob(this, null);
        this.archive.EndWrite(job);
    }

    /// <summary>
    /// segment.State is the entry passed to the ArchiveStream. Each segment adds its byte count to
    /// UncompressedSize and, except for WinZipAes, extends the running checksum that OpenForRead
    /// later verifies.
    /// </summary>
    private void OnDataWritten(object sender, BufferSegment segment) {
        IZipEntry dataEntry = (IZipEntry)segment.State;
        if (!dataEntry.IsEncrypted || dataEntry.EncryptionMethod != ZipEncryptionMethod.WinZipAes)
            dataEntry.Checksum = ChecksumStream.Compute(segment.Buffer, segment.Offset, segment.Count, dataEntry.Checksum);
        dataEntry.UncompressedSize = dataEntry.UncompressedSize + segment.Count;
    }
    #endregion
    #endregion

    #region Properties
    #region Public

    public ICollection ChildItems {
        get { return this.Children.Values; }
    }

    /// <summary>
    /// This is the compressed size. OpenData uses it to bound and prefetch data read from the
    /// archive, and progress reporting uses it as the total.
    /// </summary>
    public Int64 Size {
        get { return this.entry.CompressedSize; }
        set { this.entry.CompressedSize = value; }
    }

    public CompressionLevel Level {
        get { return this.entry.Level; }
        set { this.entry.Level = value; }
    }

    public CompressionMethod Method {
        get { return (CompressionMethod)this.entry.Method; }
        set { this.entry.Method = (CompressionMethod2)value; }
    }

    public UInt32 Checksum {
        get { return this.entry.Checksum; }
        set { this.entry.Checksum = value; }
    }

    public DateTime LastAccessTime {
        get { return this.entry.LastAccessTime; }
    }

    public DateTime LastWriteTime {
        set {
            if (this.entry.LastAccessTime == value)
                return;
            CompressionJob job = ArchiveEvents.Instance.CreateJob(this, null);
            this.archive.BeginWrite(job);
            try {
                this.entry.LastAccessTime = value;
                if (this.IsFolder)
                    this.IsFile = true;
                if (this.IsIdle)
                    this.archive.SetState(ArchiveState.Modified);
            } finally {
                this.archive.EndWrite(job);
            }
        }
    }

    public UInt32 LocalHeaderOffset {
        get { return this.entry.DiskNumber; }
    }

    public Boolean IsEncrypted {
        get { return this.entry.IsEncrypted; }
    }

    public ZipEncryptionMethod EncryptionMethod {
        get { return this.entry.EncryptionMethod; }
    }

    public Int32 EncryptionKeySize {
        get { return this.entry.KeySize; }
    }

    public Boolean IsIdle {
        get { return this.isIdle; }
    }

    public ExtraFieldCollection ExtraFields {
        get { return this.entry.ExtraFields; }
    }

    /// <summary>
    /// The Directory flag must agree with IsFolder, so a file and a folder cannot switch kinds. An
    /// unchanged value returns before the write lock is taken.
    /// </summary>
    public FileAttributes Attributes {
        get { return this.entry.Attributes; }
        set {
            if ((value & FileAttributes.Directory) != 0) {
                if (!this.IsFolder)
                    throw new ArgumentException("A file can't be turn into a folder.");
            } else if (this.IsFolder)
                throw new ArgumentException("A folder can't be turned into a file.");

            if (this.entry.Attributes == value)
                return;
            CompressionJob job = ArchiveEvents.Instance.CreateJob(this, null);
            this.archive.BeginWrite(job);
            try {
                this.entry.Attributes = value;
                if (this.IsFolder)
                    this.IsFile = true;
                if (this.IsIdle)
                    this.archive.SetState(ArchiveState.Modified);
            } finally {
                this.archive.EndWrite(job);
            }
        }
    }

    public String Comment {
        get { return this.entry.Comment; }
        set {
            if (this.entry.Comment == value)
                return;
            CompressionJob job = ArchiveEvents.Instance.CreateJob(this, null);
            this.archive.BeginWrite(job);
            try {
                this.entry.Comment = value;
                if (this.IsFolder)
                    this.IsFile = true;
                if (this.IsIdle)
                    this.archive.SetState(ArchiveState.Modified);
            } finally {
                this.archive.EndWrite(job);
            }
        }
    }

    public Boolean IsFile {
        get { return this.isFile; }
        set { this.isFile = value; }
    }

    public String Name {
        get { return this.entry.Name; }
    }

    public Boolean IsFolder {
        get { return this.entry.IsFolder; }
    }

    public DateTime LastModified {
        get { return this.entry.LastModified; }
        set {
            if (this.entry.LastModified == value)
                return;
            CompressionJob job = ArchiveEvents.Instance.CreateJob(this, null);
            this.archive.BeginWrite(job);
            try {
                this.entry.LastModified = value;
                if (this.IsFolder)
                    this.IsFile = true;
                if (this.IsIdle)
                    this.archive.SetState(ArchiveState.Modified);
            } finally {
                this.archive.EndWrite(job);
            }
        }
    }

    /// <summary>
    /// Ignored for non-folder entries that use Compatible encryption and have a data descriptor,
    /// which is the same exclusion applied when OnWriteStreamClosed updates times.
    /// </summary>
    public DateTime CreationTime {
        get { return this.entry.CreationTime; }
        set {
            if (!this.IsFolder &&
                this.IsEncrypted &&
                this.EncryptionMethod == ZipEncryptionMethod.Compatible &&
                this.entry.HasDataDescriptor)
                return;
            if (this.entry.CreationTime == value)
                return;
            CompressionJob job = ArchiveEvents.Instance.CreateJob(this, null);
            this.archive.BeginWrite(job);
            try {
                this.entry.CreationTime = value;
                if (this.IsFolder)
                    this.IsFile = true;
                if (this.IsIdle)
                    this.archive.SetState(ArchiveState.Modified);
            } finally {
                this.archive.EndWrite(job);
            }
        }
    }

    public Int64 HeaderLength {
        get { return this.entry.UncompressedSize; }
        set { this.entry.UncompressedSize = value; }
    }

    /// <summary>
    /// True while the entry's bytes come from a temp file rather than from the archive.
    /// </summary>
    public Boolean HasTempFile {
        get { return !(this.tempFile == null); }
    }

    public ZipArchive Archive {
        get { return this.archive; }
    }
    #endregion
    #endregion
}
