/*
 * Holds one ZIP archive entry: its header fields, the stream with its bytes, and whether it owns
 * that stream. For reading, ReadHeader parses a central directory record, then Load seeks to the
 * local header and buffers the compressed bytes. DecodeData inflates lazily the first time
 * DataStream or Mode needs plain bytes. For writing, Write emits a local header with placeholder
 * sizes, writes or deflates the data, then seeks back to patch the CRC and sizes.
 * WriteCentralHeader must run after Write, because it reuses the recorded localHeaderOffset and
 * final sizes.
 */
using System;
using System.IO;
using System.IO.Compression;

internal class ZipEntry: IDisposable
{
	private bool              verifyCrc;
	/// <summary>
	/// True while data still holds bytes in the form given by method (for example, deflated bytes
	/// read from an archive or handed over by SetSource) rather than plain content.
	/// </summary>
	private bool              needsDecode;
	/// <summary>
	/// When true, this entry closes data on Close, on stream replacement, or when inflating swaps
	/// in a new buffer.
	/// </summary>
	private bool              ownsStream;
	private bool              isSealed;
	private CryptoMode        mode;
	private CompressionMethod method;
	private int               attributes;
	private int               localHeaderOffset;
	private long              compressedSize;
	/// <summary>
	/// Position in the output of the local header's CRC field, remembered so UpdateLocalHeader can
	/// overwrite the CRC and both sizes after the data is written.
	/// </summary>
	private long              sizesOffset;
	private long              uncompressedSize;
	private ViewFlags         flags;
	private Stream            data;
	private String            fileName;
	private UInt32            crc;

	internal ZipEntry()
	{
		method = CompressionMethod.Deflate;
		mode = CryptoMode.Default;
	}

	/// <summary>
	/// The canStore argument becomes the ownership flag for fileData.
	/// </summary>
	internal ZipEntry(string fileName, Stream fileData, bool canStore, FileAttributes attr)
	{
		method = CompressionMethod.Deflate;
		mode = CryptoMode.Default;
		this.fileName = fileName;
		ownsStream = canStore;
		data = fileData;
		attributes = (int)attr;
	}

	private void VerifyCrc(byte[] buffer)
	{
		// Only the first uncompressedSize bytes are checked, so spare capacity in the buffer would
		// not affect the sum.
		if ((global::Crc32.Compute((byte[])buffer, 0, (int)this.uncompressedSize, (UInt32)0) != this.crc))
		{
			throw new XlsEngineError(Module.Decode("", 17));
		}
	}

	internal void Close()
	{
		if ((this.data != (Stream)null))
		{
			this.data.Flush();
			if ((this.ownsStream))
			{
				this.data.Close();
			}
			// Clearing fileName here also makes a later Dispose skip its work, since Dispose keys
			// off a non-null name.
			this.data = (Stream)null;
			this.fileName = (string)null;
		}
	}

	private void DecodeData()
	{
		if ((this.needsDecode == false))
		{
			return;
		}
		switch (this.method)
		{
			case CompressionMethod.AsIs:
				// Stored data needs no transform; rewinding lets readers start at the first byte.
				if (this.data != null) this.data.Position = 0;
				this.needsDecode = false;
				break;
			case CompressionMethod.Deflate:
				// An empty deflated entry has nothing to inflate, so it is marked decoded without
				// touching data, which may be null.
				if ((this.uncompressedSize <= 0))
				{
					this.needsDecode = false;
					return;
				}
				this.data.Position = 0;
				// A sealed entry gets a streaming inflater over the raw bytes, with no length or
				// CRC check. Otherwise the whole content is inflated into memory and validated.
				if ((this.isSealed))
				{
					this.WrapInflateStream();
				}
				else
				{
					this.InflateToMemory();
				}
				this.needsDecode = false;
				break;
			default:
				throw new NotSupportedException(Module.Decode("", 15) + this.method.ToString() + Module.Decode("", 15));
		}
	}

	private void WrapInflateStream()
	{
		// The inflater takes over the raw stream and closes it only if this entry owned it.
		this.data = (Stream)new DeflateStream(this.data, CompressionMode.Decompress, this.ownsStream);
	}

	private void InflateToMemory()
	{
		// The inflater leaves the raw stream open so the ownership rule below decides whether it
		// is closed.
		DeflateStream inflater = new DeflateStream(this.data, CompressionMode.Decompress, true);
		MemoryStream buffer = new MemoryStream();
		byte[] chunk = new byte[4096];
		int read;
		long pending = this.uncompressedSize;
		// Reads at most uncompressedSize bytes. For 10000 bytes the chunks are 4096, 4096 and
		// 1808, and a short inflate ends the loop early.
		while ((pending > 0) && (((read = inflater.Read(chunk, 0, (int)Math.Min(pending, 4096))) > 0)))
		{
			buffer.Write(chunk, 0, read);
			pending -= read;
		}
		inflater.Dispose();
		// A truncated or oversized result fails here before any state changes, so the entry keeps
		// its raw stream.
		if ((buffer.Length != this.uncompressedSize))
		{
			throw new XlsEngineError(Module.Decode("", 14));
		}
		if ((this.ownsStream))
		{
			this.data.Close();
		}
		this.ownsStream = true;
		this.data = (Stream)buffer;
		buffer.SetLength(this.uncompressedSize);
		// Trimming capacity makes GetBuffer return an array of exactly uncompressedSize bytes for
		// the CRC check.
		buffer.Capacity = (int)this.uncompressedSize;
		if ((this.verifyCrc))
		{
			this.VerifyCrc(buffer.GetBuffer());
		}
		this.data.Position = 0;
	}

	public void Dispose()
	{
		if ((this.fileName != (string)null))
		{
			this.Close();
			this.fileName = (string)null;
			GC.SuppressFinalize((object)this);
		}
	}

	~ZipEntry()
	{
		Dispose();
	}

	/// <summary>
	/// Field order matches what WriteCentralHeader writes after its signature: the first 4 skipped
	/// bytes line up with the two version words, and the later 4 with the two zero words that
	/// follow the comment length.
	/// </summary>
	internal void ReadHeader(Stream stream)
	{
		stream.Position += 4;
		this.flags = (ViewFlags)ZipArchive.ReadUInt16((Stream)stream);
		this.method = (CompressionMethod)ZipArchive.ReadUInt16((Stream)stream);
		// Entries parsed from an archive start undecoded; DecodeData picks the inflate path from
		// the method read here.
		this.needsDecode = true;
		stream.Position += 4;
		this.crc = (uint)ZipArchive.ReadInt32((Stream)stream);
		this.compressedSize = ZipArchive.ReadInt32((Stream)stream);
		this.uncompressedSize = ZipArchive.ReadInt32((Stream)stream);
		int nameLength = ZipArchive.ReadUInt16((Stream)stream);
		int extraLength = ZipArchive.ReadUInt16((Stream)stream);
		int commentLength = ZipArchive.ReadUInt16((Stream)stream);
		stream.Position += 4;
		this.attributes = ZipArchive.ReadInt32((Stream)stream);
		this.localHeaderOffset = ZipArchive.ReadInt32((Stream)stream);
		byte[] nameBytes = new byte[nameLength];
		stream.Read(nameBytes, 0, nameLength);
		// Bit 0x800 of the general-purpose flags is the ZIP marker for UTF-8 names; without it the
		// platform default encoding is used, on both read and write.
		this.fileName = (((short)this.flags & (short)2048) != (short)0 ? System.Text.Encoding.UTF8 : System.Text.Encoding.Default).GetString(nameBytes);
		// Skips the extra field and comment so the stream sits at the next central record.
		stream.Position += (extraLength + commentLength);
	}

	private void ReadCompressedData(Stream stream)
	{
		if (this.compressedSize <= 0)
		{
			return;
		}
		// Rejects a compressed size larger than what remains in the stream before any buffer is
		// allocated.
		if ((this.compressedSize > stream.Length - stream.Position))
		{
			throw new XlsEngineError(Module.Decode("", 14));
		}
		MemoryStream buffer = new MemoryStream();
		int remaining = (int)this.compressedSize;
		buffer.Capacity = remaining;
		byte[] chunk = new byte[4096];
		while ((remaining > 0))
		{
			int count = Math.Min(remaining, 4096);
			// A short read is treated as a corrupt archive rather than retried.
			if ((stream.Read(chunk, 0, count) != count))
			{
				throw new XlsEngineError(Module.Decode("", 14));
			}
			buffer.Write(chunk, 0, count);
			remaining -= count;
		}
		this.data = (Stream)buffer;
		this.ownsStream = true;
	}

	internal void Load(Stream stream, bool verifyCrc)
	{
		if (stream == null)
		{
			throw new ArgumentNullException(Module.Decode("", 16));
		}
		// localHeaderOffset must already be set by ReadHeader. The local header is parsed only to
		// find where the data begins.
		stream.Position = this.localHeaderOffset;
		this.verifyCrc = verifyCrc;
		ReadLocalHeader((Stream)stream);
		ReadCompressedData((Stream)stream);
	}

	private void ReadLocalHeader(Stream stream)
	{
		if ((stream == null))
		{
			throw new ArgumentNullException(Module.Decode("", 12));
		}
		// 0x04034b50 is the ZIP local file header signature.
		if (ZipArchive.ReadInt32((Stream)stream) != 0x04034b50)
		{
			throw new XlsEngineError(Module.Decode("", 12));
		}
		// Skips version, flags, method, time/date, CRC and both sizes (2+2+2+4+4+4+4 = 22 bytes).
		// The central directory copies of these values are the ones used.
		stream.Position += 22;
		int nameLength = ZipArchive.ReadUInt16((Stream)stream);
		int extraLength = ZipArchive.ReadUInt16((Stream)stream);
		stream.Position = (stream.Position + nameLength + extraLength);
	}

	internal void Reset()
	{
		this.compressedSize = 0;
		this.uncompressedSize = 0;
		this.needsDecode = false;
		this.crc = 0;
	}

	/// <summary>
	/// Takes already-deflated output together with its CRC and plain length. needsDecode stays true
	/// so WriteData copies the bytes as-is, and the source keeps ownership.
	/// </summary>
	internal void SetSource(DeflateCrcStream source)
	{
		if ((source == null))
		{
			throw new ArgumentNullException(Module.Decode("", 10));
		}
		if ((this.data != null))
		{
			if ((this.ownsStream != false))
			{
				this.data.Close();
			}
		}
		this.data = source.Output;
		this.compressedSize = this.data.Length;
		this.uncompressedSize = source.UncompressedLength;
		this.needsDecode = true;
		this.crc = source.Checksum;
		this.ownsStream = false;
	}

	internal void SetStream(Stream stream, bool ownsStream)
	{
		if ((this.data != (Stream)null))
		{
			if ((this.ownsStream != false))
			{
				this.data.Close();
			}
		}
		this.ownsStream = ownsStream;
		this.data = stream;
		// Reset clears the sizes and CRC, so the uncompressed size is taken from the new stream
		// afterwards. A null stream gives 0.
		Reset();
		this.uncompressedSize = (stream != (Stream)null) ? stream.Length : 0;
		this.method = CompressionMethod.Deflate;
	}

	internal void Write(Stream output)
	{
		// An entry with no bytes is written as stored, with zero sizes.
		if ((this.data == null) || (this.data.Length == 0))
		{
			this.mode = CryptoMode.None;
			this.method = CompressionMethod.AsIs;
		}
		this.WriteLocalHeader(output);
		WriteData(output);
		UpdateLocalHeader(output);
	}

	internal void WriteCentralHeader(Stream output)
	{
		// 33639248 is 0x02014b50, the ZIP central directory signature.
		output.Write(System.BitConverter.GetBytes((Int32)33639248), 0, 4);
		output.Write(System.BitConverter.GetBytes((Int16)45), 0, 2);
		output.Write(System.BitConverter.GetBytes((Int16)20), 0, 2);
		output.Write(System.BitConverter.GetBytes((Int16)this.flags), 0, 2);
		output.Write(System.BitConverter.GetBytes((Int16)(int)this.method), 0, 2);
		output.WriteByte((byte)0);
		output.WriteByte((byte)0);
		output.WriteByte((byte)33);
		output.WriteByte((byte)0);
		output.Write(System.BitConverter.GetBytes(this.crc), 0, 4);
		output.Write(System.BitConverter.GetBytes((Int32)this.compressedSize), 0, 4);
		output.Write(System.BitConverter.GetBytes((Int32)this.uncompressedSize), 0, 4);
		System.Text.Encoding encoding = ((short)this.flags & (short)2048) != (short)0 ? System.Text.Encoding.UTF8 : System.Text.Encoding.Default;
		int nameLength = encoding.GetByteCount(this.fileName);
		output.Write(System.BitConverter.GetBytes((Int16)nameLength), 0, 2);
		// Eight zero bytes cover the extra-field length, comment length, disk number and internal
		// attributes. ReadHeader skips these fields.
		output.WriteByte((byte)0);
		output.WriteByte((byte)0);
		output.WriteByte((byte)0);
		output.WriteByte((byte)0);
		output.WriteByte((byte)0);
		output.WriteByte((byte)0);
		output.WriteByte((byte)0);
		output.WriteByte((byte)0);
		output.Write(System.BitConverter.GetBytes(this.attributes), 0, 4);
		output.Write(System.BitConverter.GetBytes(this.localHeaderOffset), 0, 4);
		byte[] nameBytes = encoding.GetBytes(this.fileName);
		output.Write(nameBytes, 0, nameBytes.Length);
	}

	private void UpdateLocalHeader(Stream output)
	{
		long position;
		if ((output == null))
		{
			throw new ArgumentNullException(Module.Decode("", 13));
		}
		position = output.Position;
		// Requires a seekable output. The position is restored so the next entry follows this
		// one's data.
		output.Position = this.sizesOffset;
		output.Write(System.BitConverter.GetBytes(this.crc), 0, 4);
		output.Write(System.BitConverter.GetBytes((Int32)this.compressedSize), 0, 4);
		output.Write(System.BitConverter.GetBytes((Int32)this.uncompressedSize), 0, 4);
		output.Position = position;
	}

	private void WriteLocalHeader(Stream output)
	{
		// The offset is cast to Int32, matching the 4-byte field in the central header.
		this.localHeaderOffset = (Int32)output.Position;
		output.Write(System.BitConverter.GetBytes((Int32)67324752), 0, 4);
		output.Write(System.BitConverter.GetBytes((Int16)20), 0, 2);
		output.Write(System.BitConverter.GetBytes((Int16)this.flags), 0, 2);
		output.Write(System.BitConverter.GetBytes((Int16)(int)this.method), 0, 2);
		output.WriteByte((byte)0);
		output.WriteByte((byte)0);
		output.WriteByte((byte)33);
		output.WriteByte((byte)0);
		// The CRC and sizes written next are provisional. UpdateLocalHeader overwrites them once
		// WriteData knows the real values.
		this.sizesOffset = output.Position;
		output.Write(System.BitConverter.GetBytes(this.crc), 0, 4);
		output.Write(System.BitConverter.GetBytes((Int32)this.compressedSize), 0, 4);
		output.Write(System.BitConverter.GetBytes((Int32)this.uncompressedSize), 0, 4);
		System.Text.Encoding encoding = ((short)this.flags & (short)2048) != (short)0 ? System.Text.Encoding.UTF8 : System.Text.Encoding.Default;
		int nameLength = encoding.GetByteCount(this.fileName);
		output.Write(System.BitConverter.GetBytes((Int16)nameLength), 0, 2);
		output.WriteByte((byte)0);
		output.WriteByte((byte)0);
		byte[] nameBytes = encoding.GetBytes(this.fileName);
		output.Write(nameBytes, 0, nameBytes.Length);
	}

	private void WriteData(Stream output)
	{
		long remaining;
		long start;
		byte[] buffer;
		byte[] chunk;
		DeflateStream deflater;
		int read;
		if (this.data != (Stream)null)
		{
			remaining = this.data.Length;
		}
		else
		{
			remaining = 0;
		}
		if ((remaining <= 0))
		{
			return;
		}
		start = output.Position;
		// Still-encoded data, such as deflated bytes from SetSource or an archive, and stored data
		// are copied unchanged, so the existing CRC and uncompressedSize are kept.
		if ((this.needsDecode || method == CompressionMethod.AsIs))
		{
			this.data.Position = 0;
			buffer = new byte[4096];
			while ((remaining > 0))
			{
				read = this.data.Read(buffer, 0, 4096);
				output.Write(buffer, 0, read);
				remaining -= read;
			}
		}
		else if ((method == CompressionMethod.Deflate))
		{
			this.uncompressedSize = remaining;
			this.data.Position = 0;
			this.crc = 0;
			chunk = new byte[4096];
			deflater = new DeflateStream(output, CompressionMode.Compress, true);
			while ((remaining > 0))
			{
				read = this.data.Read(chunk, 0, 4096);
				deflater.Write(chunk, 0, read);
				remaining -= read;
				// The CRC is chained across chunks by passing the running value back in, giving
				// one checksum for the whole content.
				this.crc = global::Crc32.Compute((byte[])chunk, 0, read, this.crc);
			}
			// Closing the deflater flushes its final block into output; the output itself stays
			// open because leaveOpen is true.
			deflater.Close();
		}
		// Measured from output positions, so it is the byte count of whichever branch ran.
		this.compressedSize = output.Position - start;
	}

	internal bool NeedsDecode { get { return needsDecode; } }

	internal long CompressedSize { get { return compressedSize; } }

	internal CryptoMode Mode
	{
		get { return mode; }
		set
		{
			if ((this.mode == value))
			{
				return;
			}
			// Plain bytes are produced before the mode changes.
			if ((this.needsDecode))
			{
				DecodeData();
			}
			this.mode = value;
		}
	}

	internal CompressionMethod Method { get { return method; } }

	/// <summary>
	/// Reports the ownership flag, not the compression method.
	/// </summary>
	internal bool IsCompressed { get { return ownsStream; } }

	internal uint Crc32 { get { return crc; } }

	internal Stream DataStream
	{
		get
		{
			// The first access triggers the lazy decode, so the returned stream may be a new
			// MemoryStream or a DeflateStream wrapper rather than the one held before.
			if ((this.needsDecode))
			{
				DecodeData();
			}
			return ((this.data));
		}
	}

	internal FileAttributes Attributes
	{
		get { return (FileAttributes)(this.attributes); }
		set { this.attributes = (int)value; }
	}

	internal String FileName
	{
		get { return fileName; }
		set
		{
			// Null and empty names are both rejected, since the header writers encode the name
			// into a length-prefixed field.
			if ((value == (String)null))
			{
				throw new ArgumentOutOfRangeException(Module.Decode("", 18));
			}
			if ((value.Length == 0))
			{
				throw new ArgumentOutOfRangeException(Module.Decode("", 18));
			}
			this.fileName = value;
		}
	}

	/// <summary>
	/// Read by DecodeData to choose streaming inflation over buffered, checked inflation.
	/// </summary>
	internal bool IsSealed
	{
		get { return isSealed; }
		set { isSealed = value; }
	}

	internal long UncompressedSize { get { return uncompressedSize; } }
}
