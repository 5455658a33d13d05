/*
 * Represents one tar entry on top of a TarHeader: the constructors build a header for the archive
 * root, take an existing header, or create one from a checked name, and the properties read or
 * change header fields, calling Initialize only when a value really changes. Reads are cut to the
 * header's Size by a LimitedStream. Writes reset Size to zero. When the written stream is loaded,
 * Size is measured from the stream position, the data is padded with zeros to a whole block, and a
 * changed data size marks the header New.
 */
using System;
using System.IO;
using Valrozo.Documents.Compression;
using Valrozo.Documents.Compression.Tar;

/// <summary>
/// A file or directory entry item stored in a tar archive.
/// </summary>
internal sealed class ArchiveNode : ArchiveItem
{
    /// <summary>
    /// Set to true only by the root constructor; the other constructors leave it false.
    /// </summary>
    private bool isHidden;

    /// <summary>
    /// Initializes the root directory item of an archive.
    /// </summary>
    /// <param name="parent">Archive that will contain the item.</param>
    public ArchiveNode(TarConstants parent) : base(parent, true)
    {
        // The root header's name is only the platform directory separator, such as "/" on Unix,
        // and it starts as Unchanged.
        this.storage = new TarHeader(Path.DirectorySeparatorChar.ToString());
        this.storage.State = ItemState.Unchanged;
        this.isHidden = true;
    }

    /// <summary>
    /// Initializes an item from an existing header.
    /// </summary>
    /// <param name="parent">Archive that contains the item.</param>
    /// <param name="header">Header describing the item.</param>
    public ArchiveNode(TarConstants parent, TarHeader header) : base(parent, header)
    {
    }

    /// <summary>
    /// Initializes a new item with the specified parameters.
    /// </summary>
    /// <param name="parent">Archive that will contain the item.</param>
    /// <param name="fullName">Full name of the item.</param>
    /// <param name="update">Passed on to the base item.</param>
    /// <exception cref="System.ArgumentException">Exception occurs when the name is empty.</exception>
    /// <exception cref="System.ArgumentNullException">Exception occurs when the name is a null reference (<b>nothing</b> in Visual Basic).</exception>
    public ArchiveNode(TarConstants parent, string fullName, bool update) : base(parent, update)
    {
        // Null is tested before Length, so a null name gives ArgumentNullException instead of a
        // NullReferenceException.
        if (fullName == null)
        {
            throw new ArgumentNullException("fullName");
        }
        if (fullName.Length == 0)
        {
            throw new ArgumentException("The fullName cannot be empty.", "fullName");
        }

        this.storage = new TarHeader(fullName);
    }

    protected override bool IsNameFree(string name, string other)
    {
        return this.Header.IsSingleSegment(name, other);
    }

    protected override void OnStreamLoaded(ArchiveStream archiveStream, Stream stream)
    {
        // Size is the number of bytes written after the header, e.g. position 1536 minus offset 0
        // minus header length 512 gives 1024.
        this.Header.Size = stream.Position - this.Storage.Handle().Offset() - this.Storage.Handle().HeaderLength();
        // If BlockSize were 512, a Size of 700 leaves 188, so 324 zero bytes follow; a Size of
        // 1024 leaves 0, and the outer modulo keeps padding at 0 instead of a full block.
        int padding = (TarConstants.BlockSize - (int)(this.Header.Size % TarConstants.BlockSize)) % TarConstants.BlockSize;
        if (padding > 0)
        {
            byte[] zeros = new byte[padding];
            stream.Write(zeros, 0, padding);
        }

        // Marking the item New only when the measured size differs from DataSize lets an item
        // whose size did not change keep its state.
        if (this.Header.DataSize != this.Header.Size)
        {
            this.Header.DataSize = this.Header.Size;
            this.Storage.State = ItemState.New;
        }

        // The base handler runs after Size, padding and DataSize are set, so it sees the final
        // values.
        base.OnStreamLoaded(archiveStream, stream);
    }

    protected override void OnCreate()
    {
        // DateTime.MinValue counts as "not set" and is replaced with the local time at creation.
        if (this.Header.ModifiedTime == DateTime.MinValue)
        {
            this.Header.ModifiedTime = DateTime.Now;
        }

        base.OnCreate();
    }

    protected override void OnDelete()
    {
        // Both sizes are cleared before the base delete runs.
        this.Header.Size = 0L;
        this.Header.DataSize = 0L;

        base.OnDelete();
    }

    protected override Stream WrapReadStream(Stream stream)
    {
        // Reads start at offset 0 of the given stream and stop after Header.Size bytes.
        LimitedStream allocation = new LimitedStream(stream, 0L, this.Header.Size);
        return base.WrapReadStream(allocation);
    }

    protected override Stream WrapWriteStream(Stream stream)
    {
        // No length is given here; the real Size is set later in OnStreamLoaded from the stream
        // position.
        this.Header.Size = 0L;
        LimitedStream allocation = new LimitedStream(stream, -1L);
        return base.WrapWriteStream(allocation);
    }

    public override Stream OpenWrite(CompressionJob job)
    {
        // Header-only entry types cannot take data, so opening them for writing throws before the
        // base is reached.
        if (this.Header.HasNoContent)
        {
            throw new CompressedItemException("This is a header-only type of item. OpenWrite is not allowed.", (CompressedItem)null);
        }

        return base.OpenWrite(job);
    }

    public int UserId
    {
        get
        {
            // Read-only; returns the header's Checksum field.
            return this.Header.Checksum;
        }
    }

    public int GroupId
    {
        get
        {
            // Maps to the header's DeviceMajorNumber.
            return this.Header.DeviceMajorNumber;
        }

        set
        {
            // Like the other setters, this skips Initialize when the value is unchanged.
            if (this.Header.DeviceMajorNumber != value)
            {
                this.Header.DeviceMajorNumber = value;
                this.Initialize();
            }
        }
    }

    public int Size
    {
        get
        {
            // Maps to DeviceMinorNumber; the byte length of the data is FileSize, which reads
            // Header.Size.
            return this.Header.DeviceMinorNumber;
        }

        set
        {
            if (this.Header.DeviceMinorNumber != value)
            {
                this.Header.DeviceMinorNumber = value;
                this.Initialize();
            }
        }
    }

    public int DeviceMajor
    {
        get
        {
            // Maps to the header's GroupId.
            return this.Header.GroupId;
        }

        set
        {
            if (this.Header.GroupId != value)
            {
                this.Header.GroupId = value;
                this.Initialize();
            }
        }
    }

    public string UserName
    {
        get
        {
            // Maps to GroupName.
            return this.Header.GroupName;
        }

        set
        {
            // Null is stored as an empty string, so setting null over an empty name does not call
            // Initialize.
            if (value == null)
            {
                value = string.Empty;
            }

            if (this.Header.GroupName != value)
            {
                this.Header.GroupName = value;
                this.Initialize();
            }
        }
    }

    public TarHeaderType EntryType
    {
        get
        {
            return this.Header.EntryType;
        }
    }

    public override bool CanOpen
    {
        get
        {
            // True only for directory entries.
            return this.Header.IsDirectory;
        }
    }

    public override bool IsHidden
    {
        get
        {
            return this.isHidden;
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
            if (this.Header.ModifiedTime != value)
            {
                this.Header.ModifiedTime = value;
                this.Initialize();
            }
        }
    }

    public string GroupName
    {
        get
        {
            // Maps to the header's LinkName.
            return this.Header.LinkName;
        }

        set
        {
            if (value == null)
            {
                value = string.Empty;
            }

            if (this.Header.LinkName != value)
            {
                this.Header.LinkName = value;
                this.Initialize();
            }
        }
    }

    public TarPermissions Permissions
    {
        get
        {
            return this.Header.Permissions;
        }

        set
        {
            if (this.Header.Permissions != value)
            {
                this.Header.Permissions = value;
                this.Initialize();
            }
        }
    }

    public long FileSize
    {
        get
        {
            return this.Header.Size;
        }
    }

    public TarHeader Header
    {
        get
        {
            // Uses an "as" cast, so this is null when Storage is not a TarHeader, and every
            // property that dereferences it would then throw.
            return this.Storage as TarHeader;
        }
    }

    public int DeviceMinor
    {
        get
        {
            // Maps to the header's UserId.
            return this.Header.UserId;
        }

        set
        {
            if (this.Header.UserId != value)
            {
                this.Header.UserId = value;
                this.Initialize();
            }
        }
    }

    public string LinkName
    {
        get
        {
            // Maps to the header's UserName.
            return this.Header.UserName;
        }

        set
        {
            if (value == null)
            {
                value = string.Empty;
            }

            if (this.Header.UserName != value)
            {
                this.Header.UserName = value;
                this.Initialize();
            }
        }
    }
}
