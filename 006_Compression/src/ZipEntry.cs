/*
 * Holds the metadata of one ZIP entry as a mutable record: name, comment, sizes, checksums,
 * timestamps, attribute words and general-purpose flags. Several properties are views over a
 * shared bit field rather than fields of their own. Level, IsEncrypted and HasDataDescriptor read
 * and change generalPurposeFlags, DosAttributes and IsDirectory work on externalAttributes, and
 * IsTextFile on internalAttributes. The three timestamp setters are gated by TimesEnabled, and
 * DosTime is computed from CreationTime on each read.
 */
using System;
using System.IO;
using Valrozo.Documents.Compression;
using Valrozo.Documents.Compression.Zip;

internal class ZipEntry
{
    /// <summary>
    /// When false, the CreationTime, ModifiedTime and LastWriteTime setters drop writes, and values
    /// already stored are kept.
    /// </summary>
    private bool timesEnabled;
    private long dataOffset;
    private CompressionMethod2 compressionMethod;
    private uint crc32;
    private System.DateTime lastWriteTime;
    private uint headerCrc;
    private ZipEncryptionMethod encryptionMethod;
    private int bufferSize;
    private ExternalAttributeFlags externalAttributes;
    private ExtraFieldCollection extraFields;
    private string comment;
    private string fileName;
    private GeneralPurposeFlag generalPurposeFlags;
    private InternalAttributeFlags internalAttributes;
    private System.DateTime modifiedTime;
    private System.DateTime creationTime;
    private long compressedSize;
    private int nameLength;
    private ushort versionNeeded;
    private long uncompressedSize;
    private ZipVersion compressionSettings;
    private ZipVersion decompressionSettings;

    /// <summary>
    /// The defaults are no timestamps (all DateTime.MinValue), an empty name and comment, an empty
    /// extra-field collection, times enabled and a buffer size of 256. compressionMethod is left at
    /// its enum's zero value.
    /// </summary>
    public ZipEntry()
    {
        this.compressionSettings = ZipVersion.Default;
        this.decompressionSettings = ZipVersion.Minimum;
        this.generalPurposeFlags = GeneralPurposeFlag.Default;
        this.creationTime = System.DateTime.MinValue;
        this.modifiedTime = System.DateTime.MinValue;
        this.lastWriteTime = System.DateTime.MinValue;
        this.fileName = string.Empty;
        this.comment = string.Empty;
        this.extraFields = new ExtraFieldCollection();
        this.timesEnabled = true;
        this.encryptionMethod = ZipEncryptionMethod.Compatible;
        this.bufferSize = 256;
    }
    /// <summary>
    /// Starts from the parameterless defaults, then takes only the file name from entry.f(), and
    /// every other value keeps its default.
    /// </summary>
    public ZipEntry(EntryReader entry) : this()
    {
        this.fileName = entry.f();
    }

    /// <summary>
    /// Turning this off does not clear stored times; it only blocks later assignments.
    /// </summary>
    public bool TimesEnabled
    {
        get
        {
            return this.timesEnabled;
        }
        set
        {
            this.timesEnabled = value;
        }
    }
    public long DataOffset
    {
        get
        {
            return this.dataOffset;
        }
        set
        {
            this.dataOffset = value;
        }
    }
    public CompressionLevel Level
    {
        get
        {
            // Stored wins over any compression bits left in the flags, so a stored entry always
            // reports None.
            if (this.compressionMethod == CompressionMethod2.Stored)
                return CompressionLevel.None;
            // Only the bits under the SuperFastCompression mask are compared. Fast and SuperFast
            // both read back as Lowest, and no matching bits means Normal.
            switch (this.generalPurposeFlags & GeneralPurposeFlag.SuperFastCompression)
            {
                case GeneralPurposeFlag.MaximumCompression:
                    return CompressionLevel.Highest;
                case GeneralPurposeFlag.FastCompression:
                    return CompressionLevel.Lowest;
                case GeneralPurposeFlag.SuperFastCompression:
                    return CompressionLevel.Lowest;
                default:
                    return CompressionLevel.Normal;
            }
        }
        set
        {
            // The compression bits are cleared first, so the 6 to 8 range can return early with no
            // bits set, which the getter reads as Normal.
            this.generalPurposeFlags &= (~GeneralPurposeFlag.SuperFastCompression);
            // The ranges use the integer value and are checked after Highest. For example, 3 sets
            // FastCompression (read back as Lowest), 7 leaves the bits clear (Normal), any other
            // positive value sets SuperFastCompression, and 0 or less makes the method Stored.
            // This setter never assigns any method other than Stored.
            int level = (int)value;
            if (value == CompressionLevel.Highest)
                this.generalPurposeFlags |= (GeneralPurposeFlag.MaximumCompression);
            else if (level >= 6 && level < 9)
                return;
            else if (level >= 1 && level < 6)
                this.generalPurposeFlags |= (GeneralPurposeFlag.FastCompression);
            else if (level > 0)
                this.generalPurposeFlags |= (GeneralPurposeFlag.SuperFastCompression);
            else
                this.compressionMethod = CompressionMethod2.Stored;
        }
    }
    public CompressionMethod2 CompressionMethod
    {
        get
        {
            return this.compressionMethod;
        }
        set
        {
            this.compressionMethod = value;
        }
    }
    public uint Crc32
    {
        get
        {
            return this.crc32;
        }
        set
        {
            this.crc32 = value;
        }
    }
    public System.DateTime LastWriteTime
    {
        get
        {
            return this.lastWriteTime;
        }
        set
        {
            // Writes are ignored while TimesEnabled is false, and the same gate guards
            // ModifiedTime and CreationTime.
            if (!this.TimesEnabled)
                return;
            this.lastWriteTime = value;
        }
    }
    public bool IsEncrypted
    {
        get
        {
            return ((this.generalPurposeFlags & GeneralPurposeFlag.Encrypted) != 0);
        }
        // Only the Encrypted bit is toggled, and the other general-purpose bits, such as the
        // compression bits, stay as they are.
        set
        {
            if (value)
                this.generalPurposeFlags |= (GeneralPurposeFlag.Encrypted);
            else
                this.generalPurposeFlags &= (~(GeneralPurposeFlag.Encrypted));
        }
    }
    /// <summary>
    /// Encodes CreationTime and returns only the time half, discarding the date half that Encode
    /// produces.
    /// </summary>
    public ushort DosTime
    {
        get
        {
            ushort date = 0, time = 0;
            DosDateTime.Encode(this.creationTime, out date, out time);
            return time;
        }
    }
    public ZipEncryptionMethod EncryptionMethod
    {
        get
        {
            return this.encryptionMethod;
        }
        set
        {
            this.encryptionMethod = value;
        }
    }
    public int BufferSize
    {
        get
        {
            return this.bufferSize;
        }
        set
        {
            this.bufferSize = value;
        }
    }
    /// <summary>
    /// Replaces the whole attribute word, including the upper bits that the DosAttributes setter
    /// preserves.
    /// </summary>
    public ExternalAttributeFlags Attributes
    {
        get
        {
            return this.externalAttributes;
        }
        set
        {
            this.externalAttributes = value;
        }
    }
    /// <summary>
    /// This property is get-only: the collection is created once in the constructor and callers
    /// change it in place.
    /// </summary>
    public ExtraFieldCollection ExtraFields
    {
        get
        {
            return this.extraFields;
        }
    }
    public System.IO.FileAttributes DosAttributes
    {
        get
        {
            // Each of the six mapped attributes is tested on its own, and bits outside them are
            // not reported.
            System.IO.FileAttributes returnValue = 0;
            if ((this.externalAttributes & ExternalAttributeFlags.ReadOnly) != 0)
                returnValue |= System.IO.FileAttributes.ReadOnly;
            if ((this.externalAttributes & ExternalAttributeFlags.Hidden) != 0)
                returnValue |= System.IO.FileAttributes.Hidden;
            if ((this.externalAttributes & ExternalAttributeFlags.System) != 0)
                returnValue |= System.IO.FileAttributes.System;
            if ((this.externalAttributes & ExternalAttributeFlags.Directory) != 0)
                returnValue |= System.IO.FileAttributes.Directory;
            if ((this.externalAttributes & ExternalAttributeFlags.Archive) != 0)
                returnValue |= System.IO.FileAttributes.Archive;
            if ((this.externalAttributes & ExternalAttributeFlags.Compressed) != 0)
                returnValue |= System.IO.FileAttributes.Compressed;
            // With none of the six set, Normal is returned instead of an empty value.
            if ((int)returnValue == 0)
                return System.IO.FileAttributes.Normal;
            return returnValue;
        }
        set
        {
            // The value is rebuilt from nothing, so any of the six attributes missing from value
            // is cleared, and Normal maps to no bits at all.
            ExternalAttributeFlags attributes = ExternalAttributeFlags.None;
            if ((value & FileAttributes.ReadOnly) != 0)
                attributes |= ExternalAttributeFlags.ReadOnly;
            if ((value & FileAttributes.Hidden) != 0)
                attributes |= ExternalAttributeFlags.Hidden;
            if ((value & FileAttributes.System) != 0)
                attributes |= ExternalAttributeFlags.System;
            if ((value & FileAttributes.Directory) != 0)
                attributes |= ExternalAttributeFlags.Directory;
            if ((value & FileAttributes.Archive) != 0)
                attributes |= ExternalAttributeFlags.Archive;
            if ((value & FileAttributes.Compressed) != 0)
                attributes |= ExternalAttributeFlags.Compressed;
            // Keeps the upper 16 bits of the old word and replaces the rest with the mapped flags.
            // For example, an old word of 0xABCD0021 set to ReadOnly keeps 0xABCD0000 and ORs in
            // the ReadOnly flag.
            this.externalAttributes = (ExternalAttributeFlags)(((uint)this.externalAttributes & 0xFFFF0000) | ((uint)attributes));
        }
    }
    public string Comment
    {
        get
        {
            return this.comment;
        }
        set
        {
            this.comment = value;
        }
    }
    public string FileName
    {
        get
        {
            return this.fileName;
        }
        set
        {
            this.fileName = value;
        }
    }
    /// <summary>
    /// Replaces the whole flag word, so it overrides Level, IsEncrypted and HasDataDescriptor in
    /// one step.
    /// </summary>
    public GeneralPurposeFlag GeneralPurposeFlags
    {
        get
        {
            return this.generalPurposeFlags;
        }
        set
        {
            this.generalPurposeFlags = value;
        }
    }
    public bool HasDataDescriptor
    {
        get
        {
            return ((this.generalPurposeFlags & GeneralPurposeFlag.DataDescriptor) != 0);
        }
        // Touches only the DataDescriptor bit, leaving the compression and encryption bits as they
        // were.
        set
        {
            if (value)
                this.generalPurposeFlags |= (GeneralPurposeFlag.DataDescriptor);
            else
                this.generalPurposeFlags &= (~(GeneralPurposeFlag.DataDescriptor));
        }
    }
    public InternalAttributeFlags InternalAttributes
    {
        get
        {
            return this.internalAttributes;
        }
        set
        {
            this.internalAttributes = value;
        }
    }
    /// <summary>
    /// Shares the Directory bit with DosAttributes and Attributes, so a change through one is seen
    /// by the others.
    /// </summary>
    public bool IsDirectory
    {
        get
        {
            return ((this.externalAttributes & ExternalAttributeFlags.Directory) != 0);
        }
        set
        {
            if (value)
                this.externalAttributes |= (ExternalAttributeFlags.Directory);
            else
                this.externalAttributes &= (~(ExternalAttributeFlags.Directory));
        }
    }
    public bool IsTextFile
    {
        get
        {
            return ((this.internalAttributes & InternalAttributeFlags.Text) != 0);
        }
        // Only the Text bit of the internal attributes changes.
        set
        {
            if (value)
                this.internalAttributes |= (InternalAttributeFlags.Text);
            else
                this.internalAttributes &= (~(InternalAttributeFlags.Text));
        }
    }
    public System.DateTime ModifiedTime
    {
        get
        {
            return this.modifiedTime;
        }
        set
        {
            if (!this.TimesEnabled)
                return;
            this.modifiedTime = value;
        }
    }
    /// <summary>
    /// DosTime is computed from this value on every read.
    /// </summary>
    public System.DateTime CreationTime
    {
        get
        {
            return this.creationTime;
        }
        set
        {
            if (!this.TimesEnabled)
                return;
            this.creationTime = value;
        }
    }
    /// <summary>
    /// Stored separately from Crc32, and nothing in this class keeps the two in step.
    /// </summary>
    public uint HeaderCrc
    {
        get
        {
            return this.headerCrc;
        }
        set
        {
            this.headerCrc = value;
        }
    }
    /// <summary>
    /// A plain store with no range check; the same holds for UncompressedSize.
    /// </summary>
    public long CompressedSize
    {
        get
        {
            return this.compressedSize;
        }
        set
        {
            this.compressedSize = value;
        }
    }
    /// <summary>
    /// Kept apart from FileName, so assigning FileName does not update this length.
    /// </summary>
    public int NameLength
    {
        get
        {
            return this.nameLength;
        }
        set
        {
            this.nameLength = value;
        }
    }
    public ushort VersionNeeded
    {
        get
        {
            return this.versionNeeded;
        }
    }
    public long UncompressedSize
    {
        get
        {
            return this.uncompressedSize;
        }
        set
        {
            this.uncompressedSize = value;
        }
    }
    /// <summary>
    /// Independent of DecompressionSettings: the constructor starts this at ZipVersion.Default and
    /// the other at ZipVersion.Minimum.
    /// </summary>
    public ZipVersion CompressionSettings
    {
        get
        {
            return this.compressionSettings;
        }
        set
        {
            this.compressionSettings = value;
        }
    }
    public ZipVersion DecompressionSettings
    {
        get
        {
            return this.decompressionSettings;
        }
        set
        {
            this.decompressionSettings = value;
        }
    }
}
