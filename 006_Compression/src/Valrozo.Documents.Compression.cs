/*
 * Represents one GZip-style archive entry whose header is a GZipItem held as the base class's
 * storage. Reads are decompressed and then checked against the CRC32 kept in the header. Writes
 * are Deflate-compressed at normal level and wrapped for CRC32, while OnEntryLoaded adds up the
 * uncompressed byte count. When the stream has been loaded, the CRC32 and size are appended as a
 * trailer. Setters that change a header field call Initialize only when the value actually
 * differs.
 */
using System;
using System.IO;

internal sealed class EntryAccessor : ArchiveItem
{
  private bool isHidden;
  /// <summary>
  /// Root entry: named by the directory separator, marked Unchanged, and the only constructor that
  /// sets isHidden to true.
  /// </summary>
  public EntryAccessor(ArchiveHandler2 owner) : base(owner, true)
  {
    this.storage = new GZipItem(Path.DirectorySeparatorChar.ToString());
    this.storage.State = ItemState.Unchanged;
    this.isHidden = true;
  }

  public EntryAccessor(ArchiveHandler2 owner, GZipItem source) : base(owner, (StorageItem) source)
  {
  }

  public EntryAccessor(ArchiveHandler2 owner, string fullName, bool isFolder) : base(owner, isFolder)
  {
    if (fullName == null)
      throw new ArgumentNullException(nameof (fullName));
    if (fullName.Length == 0)
      throw new ArgumentException("The full name cannot be empty.", nameof (fullName));
    this.storage = new GZipItem(fullName);
  }

  protected override bool IsNameFree(string parentPath, string name)
  {
    // Returns true once the combined length of parentPath and name reaches 2048 characters.
    return parentPath.Length + name.Length >= 2048;
  }

  protected override void OnStreamLoaded(ArchiveStream archiveStream, Stream output)
  {
    ChecksumStream checksumStream = archiveStream.GetInnerStream() as ChecksumStream;
    // The compressed stream has ended its data, an empty one too, so the checksum and size
    // trailer follows.
    this.Header.Checksum = (uint) checksumStream.GetChecksum();
    byte[] bytes1 = BitConverter.GetBytes(this.Header.Checksum);
    output.Write(bytes1, 0, bytes1.Length);
    // Only the low 32 bits of the size are written, so a size of 4294967301 is written as 5.
    byte[] bytes2 = BitConverter.GetBytes((uint) ((long) this.Header.UncompressedSize & (long) uint.MaxValue));
    output.Write(bytes2, 0, bytes2.Length);
    base.OnStreamLoaded(archiveStream, output);
  }

  protected override void OnCreate()
  {
    // Keeps a time that was already set and only fills in the current local time when it is still
    // DateTime.MinValue.
    if (this.Header.ModifiedTime == DateTime.MinValue)
      this.Header.ModifiedTime = DateTime.Now;
    this.Header.UncompressedSize = 0L;
    base.OnCreate();
  }

  protected override void OnDelete()
  {
    this.Header.UncompressedSize = 0L;
    base.OnDelete();
  }

  protected override Stream WrapReadStream(Stream stream)
  {
    // The read chain runs from the raw stream through decompression, then a CRC32 check seeded
    // with the header checksum, then the base wrapper.
    return base.WrapReadStream((Stream) new ChecksumStream((Stream) new global::Valrozo.Documents.Compression.CompressedStream(stream), ChecksumPolicy.Crc32, (int) this.Header.Checksum));
  }

  protected override Stream WrapWriteStream(Stream stream)
  {
    // Size and checksum are reset first so that OnEntryLoaded and the trailer start counting from
    // zero.
    this.Header.UncompressedSize = 0L;
    this.Header.Checksum = 0U;
    return base.WrapWriteStream((Stream) new ChecksumStream((Stream) new SeekEmulatingStream((Stream) new global::Valrozo.Documents.Compression.CompressedStream(stream, global::Valrozo.Documents.Compression.CompressionMethod.Deflated, global::Valrozo.Documents.Compression.CompressionLevel.Normal)
    {
      Transient = true
    }), ChecksumPolicy.Crc32));
  }

  protected override void OnEntryLoaded(ArchiveStream archiveStream, BufferSegment segment)
  {
    GZipItem header = this.Header;
    // Adds each segment's Count, so segments of 100 and 50 bytes give a size of 150.
    header.UncompressedSize = header.UncompressedSize + segment.Count;
    base.OnEntryLoaded(archiveStream, segment);
  }

  public string Name
  {
    get
    {
      return this.Header.Comment;
    }
  }

  public void GetParentPath(string value)
  {
    if (value == null)
      value = string.Empty;
    // Null is treated as empty, so setting either null or "" when the value is already empty skips
    // Initialize.
    if (this.Header.Comment != value)
    {
      this.Header.Comment = value;
      this.Initialize();
    }
  }

  public byte[] Extra
  {
    get
    {
      return this.Header.ExtraField;
    }
  }

  public GZipItem Header
  {
    get
    {
      return this.Storage as GZipItem;
    }
  }

  public override bool CanOpen
  {
    get
    {
      return this.IsHidden;
    }
  }

  public override bool IsHidden
  {
    get
    {
      return this.isHidden;
    }
  }

  public bool IsEncrypted
  {
    get
    {
      return this.Header.IsText;
    }
    set
    {
      if (value != this.Header.IsText)
      {
        this.Header.IsText = value;
        this.Initialize();
      }
    }
  }

  public DateTime ModifiedTime
  {
    get
    {
      return this.Header.ModifiedTime;
    }
    set
    {
      DateTime previous = this.Header.ModifiedTime;
      this.Header.ModifiedTime = value;
      // The comparison runs after the assignment, so Initialize runs only when the stored time
      // really changed.
      if (this.Header.ModifiedTime != previous)
        this.Initialize();
    }
  }

  public long Size
  {
    get
    {
      return this.Header.UncompressedSize;
    }
  }
}
