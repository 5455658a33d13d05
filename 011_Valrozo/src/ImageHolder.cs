/*
 * Stores a 24-bit bitmap as a record made of three parts. An 8-byte prefix holds signature, planes
 * and imageDataSize; a HeaderLength-byte header carries width, height, compression and bit depth
 * at offsets 12 to 18; then come the pixel rows, each padded to 4 bytes. Save copies rows out of
 * the bitmap and writes them after that header, while Finish validates the raw bytes and wraps
 * them in a new Bitmap. Save reads the bitmap field directly, so a bitmap must already have been
 * assigned, or created by the getter.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

internal class ImageHolder : ItemBase
{
	private const int RowAlignment = 4;

	private const int PrefixLength = 8;

	private Bitmap bitmap;

	[FieldLayout(8, 4, true)]
	private int headerLength;

	[FieldLayout(4, 4, true)]
	private int imageDataSize;

	private IntPtr unmanagedBuffer;

	[FieldLayout(18, 2)]
	private ushort bitsPerPixel;

	[FieldLayout(14, 2)]
	private ushort imageHeight;

	[FieldLayout(16, 2)]
	private ushort compression;

	[FieldLayout(0, 2)]
	private ushort signature;

	[FieldLayout(2, 2)]
	private ushort planes;

	[FieldLayout(12, 2)]
	private ushort imageWidth;

	public ImageHolder()
	{
		this.headerLength = 12;
		this.bitsPerPixel = 24;
		this.compression = 1;
		this.signature = 9;
		this.planes = 1;
		this.z(233);
	}

	public ImageHolder(int length) : base(length)
	{
		this.headerLength = 12;
		this.bitsPerPixel = 24;
		this.compression = 1;
		this.signature = 9;
		this.planes = 1;
		this.z(233);
	}

	public ImageHolder(Stream stream, out int bytesRead) : base(stream, out bytesRead)
	{
		this.headerLength = 12;
		this.bitsPerPixel = 24;
		this.compression = 1;
		this.signature = 9;
		this.planes = 1;
		this.z(233);
	}

	public override void Save(SerializationContext context)
	{
		this.p(true);
		BitmapData bitmapData = this.bitmap.LockBits(new Rectangle(0, 0, this.bitmap.Width, this.bitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
		int stride = bitmapData.Stride;
		int rowLength = Math.Abs(stride);
		// Example: a 10 by 5 bitmap has stride 32 (30 bytes rounded up), so dataLength is 160,
		// totalLength is 160 + 12 + 8 = 180 and imageDataSize is 172.
		int dataLength = Math.Abs(stride) * this.bitmap.Height;
		int totalLength = dataLength + this.HeaderLength + 8;
		this.dataSize = totalLength;
		this.imageDataSize = totalLength - 8;
		byte[] pixels = new byte[dataLength];
		IntPtr row = bitmapData.Scan0;
		if (stride > 0)
		{
			// With a positive stride the copy starts at the last row and walks upward, so the
			// output rows run bottom-up.
			row = (IntPtr)(row.ToInt64() + dataLength - stride);
		}
		else
		{
			row = (IntPtr)(row.ToInt64() - dataLength);
		}
		int offset = 0;
		for (int index = 0; index < this.imageHeight; index++)
		{
			Marshal.Copy(row, pixels, offset, rowLength);
			row = (IntPtr)(row.ToInt64() - stride);
			offset += rowLength;
		}
		this.bitmap.UnlockBits(bitmapData);
		this.p(true);
		// When the total exceeds this.e, only the first e bytes stay in this record. The leftover
		// pixel bytes go to o().a after base.Save, and dataSize is then taken from o().g().
		this.dataSize = totalLength > this.e ? this.e : totalLength;
		int headerEnd = this.WriteHeader();
		this.a(headerEnd, pixels, 0, this.dataSize - headerEnd);
		base.Save(context);
		if (totalLength > this.e)
		{
			int written = this.dataSize - headerEnd;
			int remaining = dataLength - written;
			this.o().a(pixels, written, remaining);
			this.dataSize = this.o().g();
		}
	}

	private int WriteHeader()
	{
		this.a(0, this.signature);
		this.a(2, this.planes);
		this.g(4, this.imageDataSize);
		this.g(8, this.headerLength);
		this.a(12, this.imageWidth);
		this.a(14, this.imageHeight);
		this.a(16, this.compression);
		this.a(18, this.bitsPerPixel);
		// Returns 8 + HeaderLength, which is 20 with the default 12-byte header and marks where
		// pixel bytes begin.
		return 8 + this.HeaderLength;
	}

	public override void Finish()
	{
		base.Finish();
		this.a8();
		// Rows are 3 bytes per pixel rounded up to a multiple of 4: width 10 gives 30, padding 2,
		// stride 32.
		int stride = 3 * this.imageWidth;
		int padding = stride % 4;
		if (padding != 0)
		{
			padding = 4 - padding;
			stride += padding;
		}

		long available = (long)this.ImageDataSize - this.HeaderLength;
		long start64 = 8L + this.HeaderLength;
		// Rejects a negative header, data shorter than the header, missing raw bytes, a range past
		// the end of rawData, or fewer bytes than stride times height needs.
		if (this.HeaderLength < 0 || available < 0 || this.rawData == null || start64 + available > this.rawData.Length || (long)stride * this.imageHeight > available)
		{
			throw new DataException("ImageDataSize");
		}

		int length = (int)available;
		IntPtr buffer = Marshal.AllocHGlobal(length);
		// The bitmap is given the last row and a negative stride, so the bottom-up rows read
		// top-down; it wraps the unmanaged copy rather than copying it.
		IntPtr scan = (IntPtr)(buffer.ToInt64() + length - stride);
		int start = 8 + this.HeaderLength;
		Marshal.Copy(this.rawData, start, buffer, length);
		this.bitmap = new Bitmap(this.imageWidth, this.imageHeight, -stride, PixelFormat.Format24bppRgb, scan);
	}

	public ushort BitsPerPixel
	{
		get { return this.bitsPerPixel; }
		set { this.bitsPerPixel = value; }
	}

	public int HeaderLength
	{
		get { return this.headerLength; }
		set { this.headerLength = value; }
	}

	public ushort ImageHeight
	{
		get { return this.imageHeight; }
		set { this.imageHeight = value; }
	}

	public Bitmap Bitmap
	{
		get
		{
			if (this.bitmap == null)
			{
				this.bitmap = new Bitmap(this.imageWidth, this.imageHeight, PixelFormat.Format24bppRgb);
			}

			return this.bitmap;
		}
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException(nameof(value));
			}

			if (this.unmanagedBuffer.ToInt64() != 0L)
			{
				Marshal.FreeHGlobal(this.unmanagedBuffer);
				this.unmanagedBuffer = IntPtr.Zero;
			}

			this.bitmap = value;
			// Width and height are cast to ushort, so sizes above 65535 wrap.
			this.imageWidth = (ushort)this.Bitmap.Width;
			this.imageHeight = (ushort)this.Bitmap.Height;
		}
	}

	public ushort Compression
	{
		get { return this.compression; }
		set { this.compression = value; }
	}

	public int ImageDataSize
	{
		get { return this.imageDataSize; }
		set { this.imageDataSize = value; }
	}

	public ushort Signature
	{
		get { return this.signature; }
		set { this.signature = value; }
	}

	public ushort Planes
	{
		get { return this.planes; }
		set { this.planes = value; }
	}

	public ushort ImageWidth
	{
		get { return this.imageWidth; }
		set { this.imageWidth = value; }
	}
}
