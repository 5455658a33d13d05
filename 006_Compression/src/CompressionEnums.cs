using System;

/// <summary>
/// State of a storage item in its folder. Unchanged, Normal and Attached are one value, the
/// default, which means the stored bytes are current.
/// </summary>
internal enum ItemState
{
	Unchanged = 0,
	Normal = 0,
	Attached = 0,
	New = 1,
	Deleted = 2,
	Detached = 3
}

/// <summary>
/// How a <see cref="ChecksumStream"/> treats the CRC-32 it computes: Crc32 and Verify compare it
/// with the expected value at the end of the data, Calculate and Compute only compute it.
/// </summary>
internal enum ChecksumPolicy
{
	Crc32,
	Verify,
	Calculate,
	Compute
}

/// <summary>
/// Flush values of the zlib interface.
/// </summary>
internal enum FlushMode
{
	None = 0,
	NoFlush = 0,
	Sync = 2,
	SyncFlush = 2,
	Finish = 4
}

/// <summary>
/// Return codes of the zlib interface.
/// </summary>
internal enum InflateResult
{
	Ok = 0,
	StreamEnd = 1,
	DataError = -3,
	BufferError = -5
}

internal enum CompressionStrategy
{
	Default = 0,
	a = 0
}

/// <summary>
/// Compression method identifiers of zip headers.
/// </summary>
internal enum CompressionMethod2 : ushort
{
	Stored = 0,
	Deflated = 8,
	Deflated64 = 9,
	BZip2 = 12,
	Bwt = 13
}

[Flags]
internal enum GZipFlags : byte
{
	Text = 1,
	HeaderCrc = 2,
	ExtraField = 4,
	FileName = 8,
	Comment = 16
}

/// <summary>
/// Operating system byte of a gzip header (RFC 1952).
/// </summary>
internal enum GZipOperatingSystem : byte
{
	Fat = 0,
	Unix = 3,
	Ntfs = 11,
	Unknown = 255
}

/// <summary>
/// Extra flags byte of a gzip header (RFC 1952).
/// </summary>
internal enum GZipCompressionLevel : byte
{
	Default = 0,
	Maximum = 2,
	Fastest = 4
}

/// <summary>
/// Type flag of a tar header.
/// </summary>
internal enum TarHeaderType
{
	File = '0',
	LinkFile = '1',
	SymbolicLink = '2',
	CharacterSpecialDevice = '3',
	BlockSpecialDevice = '4',
	Directory = '5',
	FIFOSpecialFile = '6'
}

/// <summary>
/// Mode bits of a tar header.
/// </summary>
[Flags]
internal enum TarPermissions
{
	ExecuteByOther = 0x1,
	WriteByOther = 0x2,
	ReadByOther = 0x4,
	ExecuteByGroup = 0x8,
	WriteByGroup = 0x10,
	ReadByGroup = 0x20,
	ExecuteByOwner = 0x40,
	WriteByOwner = 0x80,
	ReadByOwner = 0x100
}

[Flags]
internal enum FilterMode
{
	Files = 1,
	Directories = 2,
	All = 3,
	Default = 3,
	a = 3,
	b = 1
}

internal enum FilterResult
{
	Matched,
	NoMatch,
	Excluded,
	Unsupported,
	a = Unsupported
}

internal enum ZipEncryptionMethod
{
	Compatible,
	WinZipAes
}

[Flags]
internal enum GeneralPurposeFlag : ushort
{
	Default = 0,
	Encrypted = 1,
	MaximumCompression = 2,
	FastCompression = 4,
	SuperFastCompression = 6,
	DataDescriptor = 8
}

[Flags]
internal enum ExternalAttributeFlags : uint
{
	None = 0,
	ReadOnly = 1,
	Hidden = 2,
	System = 4,
	Directory = 0x10,
	Archive = 0x20,
	Compressed = 0x800
}

[Flags]
internal enum InternalAttributeFlags
{
	Text = 1
}

internal enum ZipVersion : ushort
{
	Minimum = 10,
	Default = 20,
	Current = 45
}

internal enum ReaderState
{
	HeaderExpected,
	LocalHeader,
	EntryData,
	DataDescriptor,
	CentralDirectory
}

internal enum WriterState
{
	Ready,
	WritingEntry,
	EntryClosed,
	Finished
}

internal enum HeaderKind
{
	LocalHeader,
	DataDescriptor,
	CentralDirectory
}

/// <summary>
/// Choice a host makes for a failed item: a stops, b retries.
/// </summary>
internal enum ResultKind
{
	a,
	b
}

internal enum SegmentReason
{
}

internal enum SegmentAction
{
}
