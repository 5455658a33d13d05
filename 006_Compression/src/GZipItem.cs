/*
 * Parses a GZIP member header from a stream into fields, checks the signature and, when the flag
 * is set, the 16-bit header checksum, and rejects any method other than 8. The same fields are
 * written back out as a header. WriteFooter decodes the compressed body that follows a header only
 * to find where it ends, then reads the 8-byte trailer for the stored checksum and uncompressed
 * size. ReadFrom, WriteInPlace and the Key and Comment setters refresh nameSize and commentSize
 * and then calculatedHeaderSize, which Length reports. WriteFooter reads from the stream's current
 * position, which must be the compressed data just past the header.
 */
using System;
using System.IO;
using System.Text;
using Valrozo.Documents.Compression;
using Valrozo.Documents.Compression.GZip;

internal class GZipItem : StorageItem {
	#region Constructors

	/// <summary>
	/// WriteHeader writes this static 10-byte block, in which only the first byte is set (to 3).
	/// The shared Encoding turns name and comment text into header bytes and back.
	/// </summary>
	static GZipItem() {
		TrailerData = new byte[10];
		TrailerData[0] = 3;
		Encoding = Encoding.GetEncoding(28591);
	}

	/// <summary>
	/// Defaults are method 8, only the FileName flag, an empty name and comment, and
	/// uncompressedSize -1 until a trailer is read or a size is set. Length stays 0 because
	/// CalculateSize has not run.
	/// </summary>
	public GZipItem() {
		method = 8;
		headerFlags = GZipFlags.FileName;
		compressionLevel = GZipCompressionLevel.Default;

		name = String.Empty;
		comment = String.Empty;
		uncompressedSize = -1;
	}

	public GZipItem(string fullName) {
		method = 8;
		headerFlags = GZipFlags.FileName;
		compressionLevel = GZipCompressionLevel.Default;

		name = String.Empty;
		comment = String.Empty;
		uncompressedSize = -1;

		// Empty names are rejected here even though the Key setter accepts them, so an item built
		// this way gets a name that meets the Key rules.
		if (fullName == null)
			throw new ArgumentNullException("fullName");
		else if (fullName.Length == 0)
			throw new ArgumentException("The fullName cannot be empty.", "fullName");

		Key = fullName;
	}

	#endregion
	#region Fields

	public const ushort GZipSignature = 35615;

	private static byte[] TrailerData;
	private static Encoding Encoding;

	/// <summary>
	/// Header byte count summed by CalculateSize and returned by Length.
	/// </summary>
	private long calculatedHeaderSize;
	private string comment;
	/// <summary>
	/// Like nameSize, this includes the zero terminator byte.
	/// </summary>
	private long commentSize;

	private byte method;
	private uint footerChecksum;
	private GZipOperatingSystem operatingSystem;
	private byte[] extraData;
	private long nameSize;
	private GZipFlags headerFlags;
	private string name;
	/// <summary>
	/// Raw timestamp; 0 means none and maps to DateTime.MinValue in ModifiedTime.
	/// </summary>
	private uint mTime;
	private GZipCompressionLevel compressionLevel;
	private long uncompressedSize;

	#endregion
	#region Private Functions

	private void CalculateCommentSize() {
		if(HasComment)
			commentSize = GetByteCount(comment);
		else
			commentSize = 0;
	}

	/// <summary>
	/// The leading separator that Key requires is not stored in the header, so it is trimmed before
	/// counting. For Key "\a.txt" the count is for "a.txt" plus one terminator byte.
	/// </summary>
	private void CalculateNameSize() {
		if(HasFileName)
			nameSize = GetByteCount(name.TrimStart(Path.DirectorySeparatorChar));
		else
			nameSize = 0;
	}

	/// <summary>
	/// Only sums stored sizes, so it must run after nameSize and commentSize are updated. Example:
	/// a 4-byte extra field, a name size of 6, no comment and a header checksum give 10 + 6 + 6 + 2
	/// = 24.
	/// </summary>
	private void CalculateSize() {
		calculatedHeaderSize = 10 + //The basic header.
			(HasExtraField ? (extraData.Length + 2) : 0) +
			(HasFileName ? nameSize : 0) + (HasComment ? commentSize : 0) +
			(HasHeaderCrc ? 2 : 0);
	}

	/// <summary>
	/// The added byte is the zero terminator written after each string.
	/// </summary>
	private static long GetByteCount(string value) {
		return Encoding.GetByteCount(value) + 1;
	}

	#endregion
	#region Readable Members

	public override long ReadFrom(Stream stream) {
		long result = 0;
		uint checksum = 0;

		BinaryReader reader = new BinaryReader(stream);
		byte[] buffer = reader.ReadBytes(10);

		// Zero bytes read means no further item, so 0 is returned. A single stray byte skips the
		// signature test and fails as an incomplete header.
		if(buffer.Length == 0) return 0;

		if(buffer.Length >= 2 && BitConverter.ToUInt16(buffer, 0) != GZipSignature)
			throw new InvalidGZipArchiveException("A GZIP signature was not found where one was expected.");
		else if(buffer.Length != 10)
			throw new CompressionIOException("Incomplete GZIP header. Premature end of stream reached.");

		result += 10;

		method = buffer[2];

		headerFlags = (GZipFlags)buffer[3];
		mTime = BitConverter.ToUInt32(buffer, 4);
		operatingSystem = (GZipOperatingSystem)buffer[8];
		compressionLevel = (GZipCompressionLevel)buffer[9];

		// The checksum runs over every header byte in stream order, including the extra-field
		// length and each string's terminator.
		checksum = ChecksumStream.Calculate(buffer, 0, buffer.Length, checksum);

		//Extra Data.
		if((headerFlags & GZipFlags.ExtraField) == GZipFlags.ExtraField) {
			ushort length = reader.ReadUInt16();
			extraData = reader.ReadBytes(length);

			if(extraData.Length != length)
				throw new CompressionIOException("Incomplete GZIP header. Premature end of stream reached.");

			result += length + 2;

			checksum = ChecksumStream.Calculate(BitConverter.GetBytes(length), 0, 2, checksum);
			checksum = ChecksumStream.Calculate(extraData, 0, extraData.Length, checksum);
		}
		else
			extraData = null;
		//Name.
		if((headerFlags & GZipFlags.FileName) == GZipFlags.FileName) {
			// The name may use at most 2048 bytes including its terminator. A full buffer with no
			// zero byte is rejected, and BinaryReader.ReadByte throws if the stream ends first.
			buffer = new byte[2048];
			int bufferCount = 0;

			while(bufferCount != buffer.Length) {
				buffer[bufferCount++] = reader.ReadByte();

				if(buffer[bufferCount - 1] == 0) break;
			}

			if(buffer[bufferCount - 1] != 0)
				throw new CompressedItemException("Filename too long or invalid.", (CompressedItem)null);

			result += bufferCount;
			nameSize = bufferCount;

			checksum = ChecksumStream.Calculate(buffer, 0, bufferCount, checksum);

			name = Encoding.GetString(buffer, 0, bufferCount - 1);

			// Any path part in the stored name is dropped and one leading separator is added, so
			// "dir/a.txt" becomes "a.txt" with the platform separator in front, which meets the
			// Key rules.
			if(name.IndexOfAny(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }) != -1) {
				name = Path.GetFileName(name);
			}

			name = Path.DirectorySeparatorChar.ToString() + name;
		}
		//Comment.
		if((headerFlags & GZipFlags.Comment) == GZipFlags.Comment) {
			// Same scan as the name, with a 65536-byte limit.
			buffer = new byte[65536];
			int bufferCount = 0;

			while(bufferCount != buffer.Length) {
				buffer[bufferCount++] = reader.ReadByte();

				if(buffer[bufferCount - 1] == 0) break;
			}

			if(buffer[bufferCount - 1] != 0)
				throw new CompressedItemException("Comment too long or invalid.", (CompressedItem)null);

			result += bufferCount;
			commentSize = bufferCount;

			checksum = ChecksumStream.Calculate(buffer, 0, bufferCount, checksum);

			comment = Encoding.GetString(buffer, 0, bufferCount - 1);
		}

		if(HasHeaderCrc) {
#region Checksum Calculation and Verification

			ushort headerSum;
			ushort checksumSum;

			headerSum = reader.ReadUInt16();
			// The low 16 bits are compared first. If they differ, the high and low halves are ORed
			// and compared as a second accepted value; the header is rejected only when both
			// differ.
			checksumSum = (ushort)(checksum & 0xFFFFU);

			result += 2;

			if(headerSum != checksumSum) {
				checksumSum = (ushort)((checksum >> 16) | (checksum & 0xFFFFU));

				if(headerSum != checksumSum)
					throw new InvalidGZipArchiveException("The header's reported checksum differs from the calculated checksum.");
			}
#endregion
		}

		// Checked only after the whole header has been consumed, so the stream is already past the
		// header when this throws.
		if(method != 8)
			throw new CompressedItemException("Unsupported compression method.", (CompressedItem)null);

		State = ItemState.Unchanged;
		CalculateSize();

		return result;
	}
	public override long WriteFooter(Stream stream) {
		long result = 0;

		// The loop reuses the output buffer from index 0 on each pass, so the decoded bytes are
		// discarded.
		InflateState inflator = new InflateState();

		if(InflateEngine.CreateRefDeflateStream(ref inflator, method, -15) != InflateResult.Ok)
			throw new StorageException("Could not initialize decompressor.");

		try {
			inflator.OutputBuffer = new byte[32768];
			// Input is fed 8 bytes at a time, so at most 8 unread bytes are left when the engine
			// reports the end, and those bytes begin the trailer.
			inflator.InputBuffer = new byte[8];

			InflateResult code;

			while(true) {
				if(inflator.AvailableInput == 0) {
					int readBytes = stream.Read(inflator.InputBuffer, 0, inflator.InputBuffer.Length);

					if(readBytes == 0)
						throw new CompressionIOException("Unexpected end of stream reached before reading all the compressed data.");

					inflator.InputIndex = 0;
					inflator.AvailableInput = (uint)readBytes;
				}

				inflator.AvailableOutput = (uint)inflator.OutputBuffer.Length;
				inflator.OutputIndex = 0;

				code = InflateEngine.CreateRefDeflateStream(ref inflator, FlushMode.NoFlush);

				if(code == InflateResult.StreamEnd) break;

				if(code != InflateResult.Ok)
					throw new CompressionIOException("An error occurred while decompressing the data.");
			}

			// InputIndex plus AvailableInput equals the size of the last read, so the method goes
			// on only when that read filled all 8 bytes.
			if(inflator.AvailableInput + inflator.InputIndex != 8)
				throw new CompressionIOException("Unexpected end of stream reached before reading the GZIP footer.");

			byte[] footer = new byte[8];
			int readIn = 0;

			// Example: if the end comes with InputIndex 5 and AvailableInput 3, those 3 bytes
			// start the footer and the loop below reads the other 5.
			if(inflator.AvailableInput > 0) {
				Array.Copy(inflator.InputBuffer, inflator.InputIndex, footer, 0, inflator.AvailableInput);
				readIn = (int)inflator.AvailableInput;
			}

			while(readIn < footer.Length) {
				int readBytes = stream.Read(footer, readIn, footer.Length - readIn);

				if(readBytes == 0)
					throw new CompressionIOException("Unexpected end of stream reached before reading the GZIP footer.");

				readIn += readBytes;
			}

			// The first 4 trailer bytes hold the checksum and the next 4 the uncompressed size.
			// The result is the compressed bytes consumed plus the 8 trailer bytes.
			footerChecksum = BitConverter.ToUInt32(footer, 0);
			uncompressedSize = BitConverter.ToUInt32(footer, 4);
			result = (long)inflator.TotalIn + footer.Length;
		}
		finally {
			// Releases the engine state even when decoding or the trailer read throws.
			InflateEngine.CreateRefInflateStream(ref inflator);
		}

		return result;
	}
	#endregion
	#region Writable Members

	/// <summary>
	/// The Comment and ExtraField flags are rebuilt from the data present, while FileName,
	/// HeaderCrc, Text and other bits keep their current values.
	/// </summary>
	public override long WriteInPlace(Stream stream) {
		long result = 0;
		uint checksum = 0;

		BinaryWriter writer = new BinaryWriter(stream);

		//Calculate the compression flags.
		GZipFlags newFlags = 0;
		newFlags |= HasComment ? GZipFlags.Comment : 0;
		newFlags |= HasExtraField ? GZipFlags.ExtraField : 0;

		headerFlags &= ~(GZipFlags.Comment | GZipFlags.ExtraField);
		headerFlags |= newFlags;

		//Write the header to the stream.
		writer.Write(GZipSignature);
		writer.Write(method); //Compression Method Identifier.
		writer.Write((byte)headerFlags); //Header Flags.
		writer.Write(mTime);
		writer.Write((byte)operatingSystem);
		writer.Write((byte)compressionLevel);

		// The checksum is built piece by piece over the bytes just written, in the same order
		// ReadFrom checks them.
		checksum = ChecksumStream.Calculate(BitConverter.GetBytes(GZipSignature), 0, 2, checksum);
		checksum = ChecksumStream.Calculate(new byte[] { method, (byte)headerFlags }, 0, 2, checksum);
		checksum = ChecksumStream.Calculate(BitConverter.GetBytes(mTime), 0, 4, checksum);
		checksum = ChecksumStream.Calculate(new byte[] { (byte)operatingSystem, (byte)compressionLevel }, 0, 2, checksum);

		result += 10;
#region Write Variable Length Header (extra field, name field, and comment)
		if(HasExtraField) {
			ushort length = (ushort)extraData.Length;

			writer.Write(length);
			writer.Write(extraData);

			result += length + 2;

			checksum = ChecksumStream.Calculate(BitConverter.GetBytes(length), 0, 2, checksum);
			checksum = ChecksumStream.Calculate(extraData, 0, extraData.Length, checksum);
		}

		if(HasFileName) {
			// The leading separator from Key is stripped. nameSize is refreshed from the bytes
			// actually written plus the terminator.
			byte[] nameData = Encoding.GetBytes(this.name.TrimStart(Path.DirectorySeparatorChar));

			writer.Write(nameData);
			writer.Write((byte)0);

			nameSize = (nameData.Length + 1);
			result += nameSize;

			checksum = ChecksumStream.Calculate(nameData, 0, nameData.Length, checksum);
			checksum = ChecksumStream.Calculate(new byte[1], 0, 1, checksum);
		}
		if(HasComment) {
			byte[] commentData = Encoding.GetBytes(comment);

			writer.Write(commentData);
			writer.Write((byte)0);

			commentSize = (commentData.Length + 1);
			result += commentSize;

			checksum = ChecksumStream.Calculate(commentData, 0, commentData.Length, checksum);
			checksum = ChecksumStream.Calculate(new byte[1], 0, 1, checksum);
		}
#endregion
		//See if the header has a checksum segment.
		//If so, write it out.
		if(HasHeaderCrc) {
			// Only the low 16 bits are written, which is the first value ReadFrom accepts.
			writer.Write((ushort)(checksum & 0xFFFFU));

			result += 2;
		}

		// The flush pushes the header out before the item is marked unchanged and Length is
		// recomputed.
		writer.Flush();

		State = ItemState.Unchanged;
		CalculateSize();

		return result;
	}
	/// <summary>
	/// Writes only the static 10-byte block and reports its length.
	/// </summary>
	public override long WriteHeader(Stream stream) {
		long result = 0;

		stream.Write(TrailerData, 0, TrailerData.Length);

		result += TrailerData.Length;

		return result;
	}
	#endregion
	#region Properties
	#region Readable Properties

	public string Comment {
		get { return comment; }
		set {
			if(value == null)
				throw new ArgumentNullException("Comment");

			// Line endings become "\n" before sizing. CalculateCommentSize must run before
			// CalculateSize. An empty comment clears HasComment, so the next WriteInPlace drops
			// the Comment flag.
			comment = value.Replace("\r\n", "\n");

			CalculateCommentSize();
			CalculateSize();
		}
	}
	public uint Checksum {
		get { return footerChecksum; }
		set { footerChecksum = value; }
	}

	/// <summary>
	/// Counts the header bytes only, not the compressed data or the trailer.
	/// </summary>
	public override long Length {
		get { return calculatedHeaderSize; }
	}
	public GZipOperatingSystem OperatingSystem {
		get { return operatingSystem; }
	}
	public byte[] ExtraField {
		get { return extraData; }
	}
	/// <summary>
	/// 0 and DateTime.MinValue map to each other. Other values go through DosDateTime in both
	/// directions.
	/// </summary>
	public DateTime ModifiedTime {
		get {
			if(mTime == 0)
				return DateTime.MinValue;

			return DosDateTime.ToDateTime(mTime);
		}
		set {
			if(value == DateTime.MinValue)
				mTime = 0;
			else
				mTime = DosDateTime.FromDateTime(value);
		}
	}
	public GZipCompressionLevel CompressionLevel {
		get { return compressionLevel; }
	}
	/// <summary>
	/// Holds -1 until it is set or read from a trailer. Negative values are rejected.
	/// </summary>
	public long UncompressedSize {
		get { return uncompressedSize; }
		set {
			if(value < 0)
				throw new IndexOutOfRangeException();

			uncompressedSize = value;
		}
	}
	#endregion
	#region Inherited Properties

	public override string Key {
		get { return name; }
		set {
			if(value == null)
				throw new ArgumentNullException("FullName");

			// An empty value is accepted. Any other value must start with a separator and contain
			// no other separator, so "\a.txt" passes while "a.txt" and "\d\a.txt" are rejected.
			if(value.Length != 0) {
				if(!value.StartsWith(Path.DirectorySeparatorChar.ToString()))
					throw new ArgumentException("The FullName must be absolute.", "FullName");
				else if(value.IndexOf(Path.DirectorySeparatorChar, 1) != -1)
					throw new ArgumentException("The FullName cannot contain a subfolder part.", "FullName");
			}

			name = value;

			this.CalculateNameSize();
			this.CalculateSize();
		}
	}
	#endregion
	#region Boolean Functions

	public bool HasComment {
		get { return comment.Length > 0; }
	}
	/// <summary>
	/// extraData is null when no extra field was read. An empty array also counts as none.
	/// </summary>
	public bool HasExtraField {
		get { return extraData != null && extraData.Length > 0; }
	}
	/// <summary>
	/// This comes straight from a flag bit rather than from the name. A set FileName flag with an
	/// empty name still writes a lone terminator, giving a nameSize of 1.
	/// </summary>
	public bool HasFileName {
		get {
			return (byte)(headerFlags & GZipFlags.FileName) ==
				(byte)GZipFlags.FileName;
		}
	}
	public bool HasHeaderCrc {
		get {
			return (byte)(headerFlags & GZipFlags.HeaderCrc) ==
				(byte)GZipFlags.HeaderCrc;
		}
	}
	public bool IsText {
		get {
			return (byte)(headerFlags & GZipFlags.Text) ==
				(byte)GZipFlags.Text;
		}
		set {
			if(value)
				headerFlags |= GZipFlags.Text;
			else
				headerFlags &= ~GZipFlags.Text;
		}
	}
	#endregion
	#endregion
}
