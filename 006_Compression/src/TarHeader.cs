using System;
using System.Text;
using System.IO;
using Valrozo.Documents.Compression;
using Valrozo.Documents.Compression.Tar;

/// <summary>
/// Represents a header of a TAR archive.
/// </summary>
internal class TarHeader : StorageItem
{
	#region Fields

	private static readonly int DevMajorLength = 8;
	private static readonly int DevMinorLength = 8;
	private static readonly string GnuMagic = "ustar  \0";
	private static readonly int GIDLength = 8;
	private static readonly int GNameLength = 32;
	private static readonly int ChecksumLength = 8;
	private static readonly int ChecksumOffset = 148;
	private static readonly int PaddingLength = 12;
	private static readonly int TypeFlagLength = 1;
	private static readonly int MTimeLength = 12;
	private static readonly int LinkNameLength = 100;
	private static readonly int MagicLength = 8;
	private static readonly int NameLength = 100;
	private static readonly int ModeLength = 8;
	private static readonly int PrefixLength = 155;
	private static readonly int SizeLength = 12;
	private static readonly int UIDLength = 8;
	private static readonly int UNameLength = 32;
	private static readonly string MagicConstant = "ustar\000";

	private bool isChecksumValid;
	private int devMajorNumber, devMinorNumber;
	private bool isEmptyHeader;
	private long dataSize;
	private string fullName;
	private int index;
	private int groupId;
	private string groupName;
	private int checksum;
	private TarHeaderType type;
	private string linkName;
	private string magic;
	private DateTime lastWriteTime;
	private string headerName;
	private TarPermissions permissions;
	private string headerPrefix;
	private long size;
	private int userId;
	private string userName;

	#endregion
	#region Constructor/Destructor

	/// <summary>
	/// Initializes a new instance of the <see cref="TarHeader"/> class.
	/// </summary>
	public TarHeader()
	{
		fullName = string.Empty;
		index = -1;
		headerName = string.Empty;
		permissions = TarPermissions.ReadByGroup | TarPermissions.ReadByOther | TarPermissions.ReadByOwner | TarPermissions.WriteByOwner;
		lastWriteTime = DateTime.MinValue;
		type = TarHeaderType.File;
		linkName = string.Empty;
		magic = MagicConstant;
		userName = string.Empty;
		groupName = string.Empty;
		headerPrefix = string.Empty;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="TarHeader"/> class.
	/// </summary>
	/// <param name="fullName">The full name of the item this header will represent.</param>
	public TarHeader(string fullName)
	{
		// Defaults
		this.fullName       = string.Empty;
		this.index          = -1;
		this.headerName     = string.Empty;
		this.permissions    = TarPermissions.ReadByGroup | TarPermissions.ReadByOther | TarPermissions.ReadByOwner | TarPermissions.WriteByOwner;
		this.lastWriteTime  = DateTime.MinValue;
		this.type           = TarHeaderType.File;
		this.linkName       = string.Empty;
		this.magic          = MagicConstant;
		this.userName       = string.Empty;
		this.groupName      = string.Empty;
		this.headerPrefix   = string.Empty;

		if (fullName == null)
			throw new ArgumentNullException("fullName");
		if (fullName.Length == 0)
			throw new ArgumentException("The full name cannot be empty.", "fullName");

		// The Key setter validates the name and may throw when the name cannot fit the header
		// fields.
		Key = fullName;
		// A trailing separator marks the entry as a directory; anything else is a regular file.
		this.EntryType = fullName.EndsWith(Path.DirectorySeparatorChar.ToString()) ? TarHeaderType.Directory : TarHeaderType.File;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="TarHeader"/> class.
	/// </summary>
	/// <param name="container">The <see cref="EntrySource"/> that contains the tar archive and the item represented by this header.</param>
	/// <param name="fullName">The full name of the item this header will represent.</param>
	public TarHeader(EntrySource container, string fullName)
		: base((CompressedFolder)container)
	{
		// Defaults
		this.fullName       = string.Empty;
		this.index          = -1;
		this.headerName     = string.Empty;
		this.permissions    = TarPermissions.ReadByGroup | TarPermissions.ReadByOther | TarPermissions.ReadByOwner | TarPermissions.WriteByOwner;
		this.lastWriteTime  = DateTime.MinValue;
		this.type           = TarHeaderType.File;
		this.linkName       = string.Empty;
		this.magic          = MagicConstant;
		this.userName       = string.Empty;
		this.groupName      = string.Empty;
		this.headerPrefix   = string.Empty;

		if (fullName == null)
			throw new ArgumentNullException("fullName");
		if (fullName.Length == 0)
			throw new ArgumentException("The full name cannot be empty.", "fullName");

		Key = fullName;
		this.EntryType = fullName.EndsWith(Path.DirectorySeparatorChar.ToString()) ? TarHeaderType.Directory : TarHeaderType.File;
	}
	#endregion
	#region Methods
	#region Private

	private int GetTarChecksum(MemoryStream headerStream)
	{
		if (headerStream == null)
			throw new ArgumentNullException("headerStream");

		byte[] header = headerStream.ToArray();
		int checksum = 0;

		for (int index = 0; index < header.Length; index++)
		{
			// The checksum field itself is counted as eight spaces (8 x 32 = 256), so the sum is
			// the same before and after the real checksum is written into it.
			if (index < ChecksumOffset || index >= ChecksumOffset + ChecksumLength)
				checksum += header[index];
			else
				checksum += System.Convert.ToByte(' ');
		}

		return checksum;
	}

	private int ReadTarInt32(string value)
	{
		if (string.IsNullOrEmpty(value))
			return 0;
			
		try
		{
			// Header numbers are octal text, and a field that does not parse makes the whole
			// archive invalid.
			return System.Convert.ToInt32(value, 8);
		}
		catch
		{
			throw new InvalidTarArchiveException("Cannot convert value.");
		}
	}

	private long ReadTarInt64(string value)
	{
		if (string.IsNullOrEmpty(value))
			return 0;
			
		try
		{
			return System.Convert.ToInt64(value, 8);
		}
		catch
		{
			throw new InvalidTarArchiveException("Cannot convert value.");
		}
	}

	private uint ReadTarUInt32(string value)
	{
		if (string.IsNullOrEmpty(value))
			return 0;
			
		try
		{
			return System.Convert.ToUInt32(value, 8);
		}
		catch
		{
			throw new InvalidTarArchiveException("Cannot convert value.");
		}
	}

	private string PrepareFullNameForReading(string value)
	{
		value = value.Replace('/', Path.DirectorySeparatorChar);
		
		// Read keys always start with a separator. An archived absolute path such as "/etc/x"
		// becomes "\.\etc\x" on Windows, so it stays under the archive root.
		if (!value.StartsWith(Path.DirectorySeparatorChar.ToString()))
			value = Path.DirectorySeparatorChar + value;
		else
			value = Path.DirectorySeparatorChar + "." + value;

		// Directory keys get a trailing separator, which the Key setter and the constructors use
		// to tell directories from files.
		if (IsDirectory)
		{
			if (!value.EndsWith(Path.DirectorySeparatorChar.ToString()))
				value += Path.DirectorySeparatorChar;
		}

		return value;
	}

	private string PadLeft(string value, int totalWidth)
	{
		// A value too long for the field is replaced by sevens across the full width, the largest
		// octal digit. Then neither padding call adds anything, so such a field ends without a
		// NUL.
		if (value.Length > totalWidth - 1)
			value = new string('7', totalWidth);
			
		// Octal numbers are zero-padded on the left to width - 1 and closed with one NUL. Example:
		// the mode 644 in an 8-byte field becomes "0000644\0".
		value = value.PadLeft(totalWidth - 1, '0');
		value = value.PadRight(totalWidth, '\0');
		return value;
	}

	private string PadRight(string value, int totalWidth)
	{
		return value.PadRight(totalWidth, '\0');
	}

	/// <summary>
	/// Returns the index of the separator where the path can be split into prefix and name, or -1
	/// if no split fits. The limits are one more than the field sizes (156 and 101), and 102 when
	/// the path ends in a separator. Example: for a 180-character path with separators at 20 and
	/// 120, index 20 leaves 160 characters, which is too many. Index 120 leaves 60, which is at
	/// most 101, so 120 is returned. The search stops with -1 once a separator lies past 156,
	/// because the prefix would no longer fit.
	/// </summary>
	private int TryStoringFullName(string value)
	{
		int prefixLength = PrefixLength + 1;
		int nameLength = 1 + NameLength;
		int index = -1;

		// A trailing separator does not count against the name field
		if (value.EndsWith(Path.DirectorySeparatorChar.ToString()))
			++nameLength;

		// Check if both of the strings could fit in their respective fields
		if (value.Length > prefixLength + nameLength)
			return -1;

		// Find the first separator after which the rest fits into the name field
		while ((index = value.IndexOf(Path.DirectorySeparatorChar.ToString(), index + 1)) > -1)
		{
			if (index > prefixLength)
				return -1;

			if (value.Length - index <= nameLength)
				return index;
		}

		return -1;
	}

	private System.Text.Encoding GetEncoding()
	{
		// Code page 28591 is ISO-8859-1. Each character maps to exactly one byte, so character
		// counts used for padding equal byte counts in the block.
		return System.Text.Encoding.GetEncoding(28591);
	}

	private string StringFromBinary(byte[] buffer)
	{
		// Numeric fields may be terminated or padded with NUL or space, and both are stripped
		// before the octal parse.
		return GetEncoding().GetString(buffer).Trim(new char[] { (char)0, (char)32 });
	}

	private string BinaryToString(byte[] buffer)
	{
		int index;

		for (index = 0; index < buffer.Length; index++)
		{
			// Text fields end at the first NUL, and anything after it in the field is ignored.
			if (buffer[index] == 0)
				break;
		}

		return GetEncoding().GetString(buffer, 0, index).Trim();
	}

	private string PrepareFullNameForWriting(string value)
	{
		// Fix slashes for non-windows OSes
		if (value.StartsWith(Path.DirectorySeparatorChar.ToString()))
			value = value.Substring(1).Replace(Path.DirectorySeparatorChar, '/');
		else
			value = value.Replace(Path.DirectorySeparatorChar, '/');

		if (value.EndsWith("/"))
			value = value.TrimEnd(new char[] { '/' });

		return value;
	}
	#endregion
	#region Public

	/// <summary>
	/// Gets a value indicating whether the joined path could not be stored in the header name fields.
	/// </summary>
	/// <param name="path">The leading part of the path.</param>
	/// <param name="name">The trailing part of the path.</param>
	/// <returns><b>True</b> if the combined path cannot be split over the name fields; otherwise <b>false</b>.</returns>
	public bool IsSingleSegment(string path, string name)
	{
		// True means the joined path cannot be split over the prefix and name fields.
		return TryStoringFullName(path + name) == -1;
	}

	/// <summary>
	/// Reads a binary tar header from a stream into this current instance.
	/// </summary>
	/// <param name="source">A <see cref="Stream"/> to read from.</param>
	/// <returns>The length in bytes of the data that is now currently read and stored by this current instance.</returns>
	public override long ReadFrom(Stream source)
	{
		if (source == null)
			throw new ArgumentNullException("source");

		// Create the reader
		BinaryReader reader = new BinaryReader(source);
		string prefix = string.Empty, name = string.Empty, localPath;
		byte[] buffer;
		uint modified;

		// Read the header block since it needs special treatment
		MemoryStream ms = new MemoryStream(reader.ReadBytes(TarConstants.BlockSize));

		// Go back to the begin of the stream
		ms.Seek(0, SeekOrigin.Begin);

		// Re-open stream reader
		reader = new BinaryReader(ms);

		// Zero bytes read means the stream ended cleanly between entries, so 0 is returned instead
		// of throwing; any other short read is a truncated header.
		if (ms.Length == 0)
			return 0;
		if (ms.Length != TarConstants.BlockSize)
			throw new CompressionIOException("Incomplete tar header. Premature end of stream reached.");

		try
		{
			name = string.Empty;
			prefix = string.Empty;

			buffer = reader.ReadBytes(NameLength);
			name = BinaryToString(buffer);

			buffer = reader.ReadBytes(ModeLength);
			permissions = (TarPermissions)ReadTarInt32(StringFromBinary(buffer));
			
			buffer = reader.ReadBytes(UIDLength);
			userId = ReadTarInt32(StringFromBinary(buffer));
			
			buffer = reader.ReadBytes(GIDLength);
			groupId = ReadTarInt32(StringFromBinary(buffer));
			
			buffer = reader.ReadBytes(SizeLength);
			size = ReadTarInt64(StringFromBinary(buffer));
			dataSize = size;

			buffer = reader.ReadBytes(MTimeLength);
			modified = ReadTarUInt32(StringFromBinary(buffer));

			// Initialize these fields
			lastWriteTime = DateTime.MinValue;

			if (modified > 0)
				lastWriteTime = DosDateTime.FromUnixTime(modified);

			buffer = reader.ReadBytes(ChecksumLength);
			checksum = ReadTarInt32(StringFromBinary(buffer));

			buffer = reader.ReadBytes(TypeFlagLength);
			// A NUL type byte is treated as a regular file, the same as the File type.
			if (buffer[0] != 0)
				type = (TarHeaderType)buffer[0];
			else
				type = TarHeaderType.File;

			buffer = reader.ReadBytes(LinkNameLength);
			linkName = BinaryToString(buffer);

			buffer = reader.ReadBytes(MagicLength);
			magic = GetEncoding().GetString(buffer);

			buffer = reader.ReadBytes(UNameLength);
			userName = BinaryToString(buffer);

			buffer = reader.ReadBytes(GNameLength);
			groupName = BinaryToString(buffer);

			buffer = reader.ReadBytes(DevMajorLength);
			this.devMajorNumber = ReadTarInt32(StringFromBinary(buffer));

			buffer = reader.ReadBytes(DevMinorLength);
			this.devMinorNumber = ReadTarInt32(StringFromBinary(buffer));

			buffer = reader.ReadBytes(PrefixLength);
			// Only the POSIX ustar magic makes the prefix field meaningful; under the GNU magic
			// those bytes are ignored and the path comes from the name field alone.
			if (magic == MagicConstant)
				prefix = BinaryToString(buffer);

			// The checksum has to be computed here, while ms still holds the whole block, because
			// the finally block closes it.
			isChecksumValid = GetTarChecksum(ms) == checksum;

			// Determine path and ensure windows compatibility
			if (string.IsNullOrEmpty(prefix))
				localPath = PrepareFullNameForReading(name);
			else
				localPath = PrepareFullNameForReading(prefix + Path.DirectorySeparatorChar + name);

			// A File entry whose path ends in a separator is read as a directory, since some
			// archives mark directories only by a trailing slash.
			if (localPath.EndsWith(Path.DirectorySeparatorChar.ToString()) && type == TarHeaderType.File)
				type = TarHeaderType.Directory;

			Key = localPath;

			// Check for an empty block
			isEmptyHeader = name.Length == 0 && prefix.Length == 0;

			if (!isEmptyHeader)
			{
				if (!Enum.IsDefined(typeof(TarHeaderType), type))
					throw new CompressedItemException("An unknown header type was encountered.", (CompressedItem)null);

				if (magic != MagicConstant && magic != GnuMagic)
					throw new CompressedItemException("An unknown tar format was encountered.", (CompressedItem)null);
			}
		}
		finally
		{
			ms.Close();
		}
		
		State = ItemState.Normal;

		return TarConstants.BlockSize;
	}

	/// <summary>
	/// Skips any blocks which contain data for this header.
	/// </summary>
	/// <param name="source">The <see cref="Stream"/> to read from.</param>
	/// <returns>The number of bytes skipped.</returns>
	public override long WriteFooter(Stream source)
	{
		// This only moves the stream past the entry's data blocks and writes nothing. The stream
		// must support seeking.
		long length = (long)TarConstants.BlockSize * CountDataBlocks;

		if (length > 0)
			source.Seek(length, SeekOrigin.Current);
		
		return length;
	}

	/// <summary>
	/// Writes a binary representation of the tar header based on the current instance to a stream.
	/// </summary>
	/// <param name="source">The <see cref="Stream"/> to write the information to.</param>
	/// <returns>The number of bytes written.</returns>
	public override long WriteInPlace(Stream source)
	{
		MemoryStream ms = new MemoryStream(TarConstants.BlockSize);
		BinaryWriter writer = new BinaryWriter(ms);

		try
		{
			// Offset to split the full name
			string path = PrepareFullNameForWriting(Key);
			Encoding encoding;
			string value;
			uint modified;

			headerName = string.Empty;
			headerPrefix = string.Empty;

			// An index of -1 or 0 means no split was recorded. Such a path goes wholly into the
			// name field if it fits in 100 characters, or otherwise wholly into the prefix.
			if (index - 1 <= -1)
			{
				if (path.Length <= NameLength)
					headerName = path;
				else
					headerPrefix = path;
			}
			else
			{
				// The index was found in Key. When Key starts with a separator,
				// PrepareFullNameForWriting removed that separator, so in path the split separator
				// sits at index - 1. Name starts at index, and the prefix stops before the
				// separator.
				if (index <= path.Length)
					headerName = path.Substring(index, path.Length - index);

				headerPrefix = path.Substring(0, index - 1);
			}

			encoding = GetEncoding();
			value = string.Empty;

			value = PadRight(headerName, NameLength);
			writer.Write(encoding.GetBytes(value));

			value = OctalConverter.ToOctal((int)Permissions);
			value = PadLeft(value, ModeLength);
			writer.Write(encoding.GetBytes(value));

			value = OctalConverter.ToOctal(UserId);
			value = PadLeft(value, UIDLength);
			writer.Write(encoding.GetBytes(value));

			value = OctalConverter.ToOctal(GroupId);
			value = PadLeft(value, GIDLength);
			writer.Write(encoding.GetBytes(value));

			// Get the file size
			value = OctalConverter.ToOctal(DataSize);
			// Entries without data blocks store Size in the size field. All others store DataSize.
			if (HasNoContent)
				value = OctalConverter.ToOctal(Size);
			value = PadLeft(value, SizeLength);
			writer.Write(encoding.GetBytes(value));

			// Get the last modification time
			modified = 0;
			// DateTime.MinValue means no time is known, and it is written as 0. On reading, 0 maps
			// back to MinValue.
			if (ModifiedTime > DateTime.MinValue)
				modified = DosDateTime.ToUnixTime(ModifiedTime);

			value = OctalConverter.ToOctal(modified);
			value = PadLeft(value, MTimeLength);
			writer.Write(encoding.GetBytes(value));
			
			// Leave the checksum blank first so it can be calculated
			value = PadLeft(string.Empty, ChecksumLength);
			writer.Write(encoding.GetBytes(value));

			writer.Write((byte)EntryType);

			value = PadRight(LinkName, LinkNameLength);
			writer.Write(encoding.GetBytes(value));

			value = PadRight(MagicConstant, MagicLength);
			writer.Write(encoding.GetBytes(value));

			value = PadRight(UserName, UNameLength);
			writer.Write(encoding.GetBytes(value));

			value = PadRight(GroupName, GNameLength);
			writer.Write(encoding.GetBytes(value));

			value = OctalConverter.ToOctal(DeviceMajorNumber);
			value = PadLeft(value, DevMajorLength);
			writer.Write(encoding.GetBytes(value));

			value = OctalConverter.ToOctal(DeviceMinorNumber);
			value = PadLeft(value, DevMinorLength);
			writer.Write(encoding.GetBytes(value));

			value = PadRight(headerPrefix, PrefixLength);
			writer.Write(encoding.GetBytes(value));

			// The block ends with 12 NUL bytes so that the header fills the whole block.
			value = PadRight(string.Empty, PaddingLength);
			writer.Write(encoding.GetBytes(value));

			// The checksum is taken over the block with a placeholder in the checksum field and
			// then written over it at ChecksumOffset. The placeholder's bytes are not summed,
			// because GetTarChecksum counts that range as spaces.
			Checksum = GetTarChecksum(ms);

			writer.Seek(ChecksumOffset, SeekOrigin.Begin);

			value = OctalConverter.ToOctal(Checksum);
			value = PadLeft(value, ChecksumLength);
			writer.Write(encoding.GetBytes(value));
		}
		finally
		{
			writer.Close();
		}

		byte[] buffer = ms.ToArray();
		
		source.Write(buffer, 0, buffer.Length);
		
		State = ItemState.Normal;

		return buffer.Length;
	}

	/// <summary>
	/// Gets the length of the header in bytes.
	/// </summary>
	public override long Length
	{
		get
		{
			return TarConstants.BlockSize;
		}
	}

	/// <summary>
	/// Gets the number of blocks the item covers starting from the next block.
	/// </summary>
	/// <value>An <see cref="int"/> value representing the number of blocks the item covers starting from the next block.</value>
	public int CountDataBlocks
	{
		get
		{
			if (!HasNoContent)
			{
				// Rounds up to whole blocks. Example: with a block size of 512, a Size of 1000
				// gives (1000 + 511) / 512 = 2 blocks.
				return (int)((Size + (TarConstants.BlockSize - 1)) / TarConstants.BlockSize);
			}

			return 0;
		}
	}

	/// <summary>
	/// Gets or sets a the number of the major device the file represents to its container.
	/// </summary>
	/// <value>An <see cref="int"/> value between 0 and 2,097,151.</value>
	/// <exception cref="ArgumentOutOfRangeException">The value is greater than 2,097,151 or less than zero.</exception>
	public int DeviceMajorNumber
	{
		get
		{
			return this.devMajorNumber;
		}
		set
		{
			// 2,097,151 is 8^7 - 1, the largest value with 7 octal digits, which fills an 8-byte
			// field with one NUL left.
			if (value < 0 || value > 2097151)
				throw new ArgumentOutOfRangeException("DeviceMajorNumber", value, "The value must be between 0 and 2,097,151.");
			else
				devMajorNumber = value;
		}
	}

	/// <summary>
	/// Gets or sets a the number of the minor device the file represents to its container.
	/// </summary>
	/// <value>An <see cref="int"/> value between 0 and 2,097,151.</value>
	/// <exception cref="ArgumentOutOfRangeException">The value is greater than 2,097,151 or less than zero.</exception>
	public int DeviceMinorNumber
	{
		get
		{
			return this.devMinorNumber;
		}
		set
		{
			if (value < 0 || value > 2097151)
				throw new ArgumentOutOfRangeException("DeviceMinorNumber", value, "The value must be between 0 and 2,097,151.");
			else
				devMinorNumber = value;
		}
	}

	/// <summary>
	/// Gets or sets the size of the data stored for the file.
	/// </summary>
	public long DataSize
	{
		get
		{
			return dataSize;
		}
		set
		{
			dataSize = value;
		}
	}

	/// <summary>
	/// Gets or sets the full name of the file.
	/// </summary>
	/// <exception cref="ArgumentNullException">The value is <b>null</b>.</exception>
	/// <exception cref="ArgumentException">The value is empty or could not be stored in the reserved header fields.</exception>
	public override string Key
	{
		get
		{
			return fullName;
		}
		set
		{
			int index = 0;

			if (value == null)
				throw new ArgumentNullException("FullName");
			if (value.Length == 0)
				throw new ArgumentException("The full name cannot be empty.", "value");

			// A name that cannot be split to fit the prefix and name fields is rejected here
			// rather than when the header is written.
			index = TryStoringFullName(value);

			if (index == -1)
				throw new ArgumentException("The full name could not be stored.");

			// The split index is stored for WriteInPlace, so it always matches the current key.
			this.index = index;
			fullName = value;
		}
	}

	/// <summary>
	/// Gets or sets the group name of the file.
	/// </summary>
	/// <value>A string value with a maximum length of 32 characters including a terminating NULL.</value>
	/// <exception cref="ArgumentOutOfRangeException">The value exceeds 31 characters.</exception>
	public string GroupName
	{
		get
		{
			return groupName;
		}
		set
		{
			if (value == null)
				value = string.Empty;

			// One byte is kept for the terminating NUL, so at most 31 characters are allowed.
			if (value.Length > GNameLength - 1)
				throw new ArgumentOutOfRangeException("GroupName", string.Format("The field length cannot exceed {0} characters.", GNameLength - 1));

			groupName = value;
		}
	}

	/// <summary>
	/// Gets or sets the checksum of the header.
	/// </summary>
	public int Checksum
	{
		get
		{
			return checksum;
		}
		set
		{
			checksum = value;
		}
	}

	/// <summary>
	/// Gets or sets the type of archive header.
	/// </summary>
	/// <value>One of the <see cref="TarHeaderType"/> values.</value>
	public TarHeaderType EntryType
	{
		get
		{
			return type;
		}
		set
		{
			type = value;
		}
	}

	/// <summary>
	/// Gets a value indicating whether the current instance is an empty header block.
	/// </summary>
	/// <value><b>True</b> if this header holds neither a name nor a prefix; otherwise <b>false</b>.</value>
	public bool IsEmptyHeader
	{
		get
		{
			return isEmptyHeader;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this instance is a directory header.
	/// </summary>
	/// <value><b>True</b> if this header describes a directory, otherwise <b>false</b>.</value>
	public bool IsDirectory
	{
		get
		{
			return EntryType == TarHeaderType.Directory;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this instance describes an item without data blocks.
	/// </summary>
	/// <value><b>True</b> if this header describes a link, device, directory or FIFO, otherwise <b>false</b>.</value>
	public bool HasNoContent
	{
		get
		{
			switch (EntryType)
			{
				case TarHeaderType.LinkFile:
				case TarHeaderType.SymbolicLink:
				case TarHeaderType.CharacterSpecialDevice:
				case TarHeaderType.BlockSpecialDevice:
				case TarHeaderType.Directory:
				case TarHeaderType.FIFOSpecialFile:
					return true;

				default:
					return false;
			}
		}
	}

	/// <summary>
	/// Gets or sets a value indicating when the file was last written to.
	/// </summary>
	public DateTime ModifiedTime
	{
		get
		{
			return lastWriteTime;
		}
		set
		{
			lastWriteTime = value;
		}
	}

	/// <summary>
	/// Gets or sets the name of the file which is linked to.
	/// </summary>
	/// <value>A string value with a maximum length of 100 characters.</value>
	/// <exception cref="ArgumentOutOfRangeException">The value exceeds 100 characters.</exception>
	public string LinkName
	{
		get
		{
			return linkName;
		}
		set
		{
			if (value == null)
				value = string.Empty;

			// Unlike the user and group names, the link name may fill all 100 bytes with no
			// terminating NUL.
			if (value.Length > LinkNameLength)
				throw new ArgumentOutOfRangeException("LinkName", string.Format("The field length cannot exceed {0} characters.", LinkNameLength));

			linkName = value;
		}
	}

	/// <summary>
	/// Gets or sets the group identifier of the file.
	/// </summary>
	/// <value>An <see cref="int"/> value between 0 and 2,097,151.</value>
	/// <exception cref="ArgumentOutOfRangeException">The value is greater than 2,097,151 or less than zero.</exception>
	public int GroupId
	{
		get
		{
			return groupId;
		}
		set
		{
			if (value < 0 || value > 2097151)
				throw new ArgumentOutOfRangeException("GroupID", value, "The value must be between 0 and 2,097,151.");

			groupId = value;
		}
	}

	/// <summary>
	/// Gets or sets the user name of the file.
	/// </summary>
	/// <value>A string value with a maximum length of 32 characters including a terminating NULL.</value>
	/// <exception cref="ArgumentOutOfRangeException">The value exceeds 31 characters.</exception>
	public string UserName
	{
		get
		{
			return userName;
		}
		set
		{
			if (value == null)
				value = string.Empty;

			if (value.Length > UNameLength - 1)
				throw new ArgumentOutOfRangeException("UserName", string.Format("The field length cannot exceed {0} characters.", UNameLength - 1));

			userName = value;
		}
	}

	/// <summary>
	/// Gets or sets the permissions of the file.
	/// </summary>
	/// <value>One or a combination of one or more values of the <see cref="TarPermissions"/> enumeration.</value>
	public TarPermissions Permissions
	{
		get
		{
			return permissions;
		}
		set
		{
			permissions = value;
		}
	}

	/// <summary>
	/// Gets or sets the size of the file.
	/// </summary>
	/// <value>An <see cref="long"/> value between 0 and 8,589,934,591.</value>
	/// <exception cref="ArgumentOutOfRangeException">The value is greater than 8,589,934,591 or less than zero.</exception>
	public long Size
	{
		get
		{
			return size;
		}
		set
		{
			// 8,589,934,591 is 8^11 - 1, the largest value with 11 octal digits, which fills the
			// 12-byte size field with one NUL left.
			if (value < 0 || value > 8589934591L)
				throw new ArgumentOutOfRangeException("Size", value, "The value must be between 0 and 8,589,934,591.");

			size = value;
		}
	}

	/// <summary>
	/// Gets or sets the user identifier of the file.
	/// </summary>
	/// <value>An <see cref="int"/> value between 0 and 2,097,151.</value>
	/// <exception cref="ArgumentOutOfRangeException">The value is greater than 2,097,151 or less than zero.</exception>
	public int UserId
	{
		get
		{
			return userId;
		}
		set
		{
			if (value < 0 || value > 2097151)
				throw new ArgumentOutOfRangeException("UserID", value, "The value must be between 0 and 2,097,151.");
			else
				userId = value;
		}
	}
	#endregion
	#endregion
}
