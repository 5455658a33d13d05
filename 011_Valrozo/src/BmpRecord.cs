/*
 * Holds a picture record whose body is a 16-byte checksum, one marker byte and then the image
 * bytes. ReadBody reads the checksum and the marker. ReadBitmapData then copies the rest into
 * bitmapStream, writing a rebuilt 14-byte file header first when IsStandardFormat is true, and the
 * image is built from that stream. WriteBody reverses this: it writes the checksum and marker,
 * saves the image again, and drops the image's first 14 bytes for the standard kind.
 * ConvertToMetafile replaces the image and recomputes the checksum from its saved bytes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;

internal class BmpRecord : Record, IDisposable, IImageHolder
{
	private const uint PaletteEntrySize = 4u;

	internal const int ReservedHeaderSize = 32;

	internal const int BmpFileHeaderSize = 14;

	private static readonly byte[] BmpSignature = new byte[2]
	{
		66,
		77
	};

	private static readonly byte[] ReservedBytes = new byte[4];

	private int headerLength;

	private byte[] checksum = new byte[16];

	private byte marker = byte.MaxValue;

	private Image image;

	private MemoryStream bitmapStream;

	public BmpRecord(Record owner)
		: base(owner)
	{
	}

	public BmpRecord(Record owner, Stream stream)
		: base(owner, stream, (FrameOptions)null)
	{
	}

	public BmpRecord(Record owner, byte[] bytes, int offset)
		: base(owner, bytes, offset)
	{
	}

	internal static void WriteBitmapHeader(MemoryStream stream, int fileLength, uint infoHeaderSize, uint colorsUsed)
	{
		byte[] buffer = BitConverter.GetBytes(fileLength);
		stream.Write(BmpSignature, 0, BmpSignature.Length);
		stream.Write(buffer, 0, buffer.Length);
		stream.Write(ReservedBytes, 0, ReservedBytes.Length);
		// The pixel-data offset is the file header plus the info header plus 4 bytes per palette
		// entry; for example, a 40-byte info header with 256 colors gives 14 + 40 + 1024 = 1078.
		uint num = infoHeaderSize + BmpFileHeaderSize + colorsUsed * PaletteEntrySize;
		buffer = BitConverter.GetBytes(num);
		stream.Write(buffer, 0, buffer.Length);
	}

	private void ReadBitmapData(Stream stream, int length)
	{
		if (stream == null)
		{
			throw new ArgumentNullException(Module.Decode("", 12));
		}
		if (bitmapStream != null)
		{
			bitmapStream.Close();
		}
		// dataSize covers the whole body, so subtracting the checksum-and-marker length leaves
		// only the image bytes; the file length adds the 14-byte header only for the standard
		// kind.
		int dataLength = dataSize - length;
		bool standard = IsStandardFormat();
		int fileLength = dataLength + (standard ? BmpFileHeaderSize : 0);
		bitmapStream = new MemoryStream(dataLength + BmpFileHeaderSize);
		int remaining = dataLength;
		if (standard)
		{
			uint infoHeaderSize = Record.b(stream);
			// Stepping back after reading the info header size leaves the stream at the start of
			// the info header, so the copy loop below writes it right after the rebuilt file
			// header.
			stream.Position -= 4L;
			WriteBitmapHeader(bitmapStream, fileLength, infoHeaderSize, ReadColorsUsed(stream, length));
		}
		// Copies in chunks of 10240 bytes, never asking for more than the bytes still remaining.
		byte[] buffer = new byte[10240];
		int read;
		while ((read = stream.Read(buffer, 0, Math.Min(10240, remaining))) > 0 && remaining > 0)
		{
			bitmapStream.Write(buffer, 0, read);
			remaining -= read;
		}
		// Rewound so that the image is read from the start of the rebuilt data.
		bitmapStream.Position = 0L;
	}

	private void ComputeChecksum()
	{
		MemoryStream memoryStream = new MemoryStream();
		image.Save(memoryStream, PictureRecord.ToImageFormat((x() as PictureRecord).GetKind()));
		memoryStream.Position = 0L;
		try
		{
			// The MD5 of the saved image bytes fills the 16-byte checksum; on a CryptoException, a
			// MACTripleDES hash is copied into the checksum instead.
			new MD5CryptoServiceProvider().ComputeHash(memoryStream).CopyTo(checksum, 0);
		}
		catch (CryptoException)
		{
			new MACTripleDES().ComputeHash(memoryStream).CopyTo(checksum, 0);
		}
	}

	private uint ReadColorsUsed(Stream stream, int length)
	{
		if (stream == null)
		{
			throw new ArgumentNullException(Module.Decode("", 18));
		}
		// The colors-used field sits 32 bytes past the start of the info header; moving back the
		// 36 bytes advanced leaves the caller's stream position unchanged.
		byte[] array = new byte[4];
		stream.Position += 32L;
		stream.Read(array, 0, 4);
		stream.Position -= 36L;
		return BitConverter.ToUInt32(array, 0);
	}

	public override void WriteBody(Stream stream, int offset, ArrayList list1, ArrayList list2)
	{
		if ((int)w() == 0)
		{
			base.a((CommandId)0xF01E);
		}
		// dataSize is rebuilt from zero as the body is written: 16 checksum bytes, one marker
		// byte, then the image length minus the skipped header.
		dataSize = 0;
		stream.Write(checksum, 0, 16);
		dataSize += 16;
		stream.WriteByte(marker);
		dataSize++;
		// Standard-kind images are saved with a 14-byte file header that the stored body omits, so
		// it is skipped here, and ReadBitmapData adds it back on read.
		int skip = IsStandardFormat() ? BmpFileHeaderSize : 0;
		MemoryStream memoryStream = new MemoryStream();
		image.Save(memoryStream, PictureRecord.ToImageFormat((x() as PictureRecord).GetKind()));
		memoryStream.Position = 0L;
		int length = (int)memoryStream.Length;
		byte[] buffer = new byte[10240];
		memoryStream.Position = skip;
		offset = skip;
		while (offset < length)
		{
			int read = memoryStream.Read(buffer, 0, 10240);
			stream.Write(buffer, 0, read);
			offset += read;
		}
		// For example, a 1078-byte saved image of the standard kind adds 1064, for a total
		// dataSize of 1081.
		dataSize += length - skip;
	}

	protected override object CreateCopy()
	{
		BmpRecord copy = (BmpRecord)base.CreateCopy();
		if (checksum != null)
		{
			copy.checksum = DeepCopyHelper.CopyByteArray(checksum);
		}
		if (bitmapStream != null)
		{
			// The copy's stream wraps the same underlying buffer array rather than a separate copy
			// of it.
			copy.bitmapStream = new MemoryStream(bitmapStream.GetBuffer());
			copy.bitmapStream.Position = bitmapStream.Position;
		}
		if (image != null)
		{
			Image copiedImage;
			// When a buffered stream exists, the copy's image is rebuilt from the copy's stream;
			// otherwise the image is cloned.
			if (bitmapStream != null)
			{
				copiedImage = OwnerContext.a(copy.bitmapStream);
			}
			else
			{
				copiedImage = (Image)image.Clone();
			}
			copy.image = copiedImage;
		}
		return copy;
	}

	private int ReadHeaderExtension(Stream stream)
	{
		return 0;
	}

	internal override void CloseBuffer()
	{
		if (bitmapStream != null)
		{
			bitmapStream.Close();
			bitmapStream = null;
		}
	}

	public override void ReadBody(Stream stream)
	{
		if (stream == null)
		{
			throw new ArgumentNullException(Module.Decode("", 9));
		}
		stream.Read(checksum, 0, 16);
		// The checksum-and-marker length becomes headerLength, which ReadBitmapData subtracts from
		// dataSize to size the image data.
		int length = ReadHeaderExtension(stream) + 16;
		marker = (byte)stream.ReadByte();
		length++;
		headerLength = length;
		ReadBitmapData(stream, length);
		// bitmapStream stays open after the image is built; CloseBuffer releases it.
		image = OwnerContext.a(bitmapStream);
	}

	public bool IsStandardFormat()
	{
		PictureRecord record = x() as PictureRecord;
		return record.GetKind() == FormatKind.Bmp2;
	}

	public Image Bitmap()
	{
		return image;
	}

	Image IImageHolder.GetSignature()
	{
		return Bitmap();
	}

	public void ConvertToMetafile(Image value)
	{
		if (value == null)
		{
			throw new ArgumentNullException(Module.Decode("", 16));
		}
		image = value;
		ComputeChecksum();
	}

	public int HeaderLength()
	{
		return headerLength;
	}

	public void SetHeaderLength(int value)
	{
		headerLength = value;
	}

	public byte[] GetPicture()
	{
		return checksum;
	}

	public void SetChecksum(byte[] value)
	{
		if (value == null)
		{
			throw new ArgumentNullException(Module.Decode("", 10));
		}
		// A replacement must match the current checksum length of 16 bytes, and the array is
		// stored without being copied.
		if (value.Length != checksum.Length)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 10));
		}
		checksum = value;
	}

	public byte Marker()
	{
		return marker;
	}

	public void SetMarker(byte value)
	{
		marker = value;
	}
}
