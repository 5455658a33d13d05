using System;
using System.IO;

namespace Valrozo.Documents.Compression
{
	/// <summary>
	/// Compresses the data written to it into an inner stream, or decompresses the data read
	/// from it out of an inner stream.
	/// </summary>
	public class CompressedStream : Stream
	{
		private static readonly byte[] NoData = new byte[0];

		private Stream inner;
		private CompressionMethod method;
		private CompressionLevel level;
		private bool transient;
		private ICompress compressor;
		private IDecompress decompressor;
		private bool wrote;
		private long position;
		private byte[] input;
		private int inputStart;
		private int inputCount;
		private bool innerEnded;
		private bool ended;
		private byte[] output;
		private int outputStart;
		private int outputCount;

		/// <summary>
		/// Initializes a new instance that deflates at the normal level.
		/// </summary>
		public CompressedStream(Stream inner) : this(inner, CompressionMethod.Deflated, CompressionLevel.Normal)
		{
		}

		/// <summary>
		/// Initializes a new instance with the given method and level.
		/// </summary>
		public CompressedStream(Stream inner, CompressionMethod method, CompressionLevel level)
		{
			if (inner == null)
				throw new ArgumentNullException("inner");
			if (method == CompressionMethod.BWT)
				throw new CompressionException("The BWT compression method is not supported.");
			this.inner = inner;
			this.method = method;
			this.level = level;
		}

		/// <summary>
		/// Gets or sets whether the inner stream stays open when this stream is closed.
		/// </summary>
		public bool Transient
		{
			get { return this.transient; }
			set { this.transient = value; }
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			if (count == 0)
				return;
			this.position += count;
			if (this.method == CompressionMethod.Stored)
			{
				this.inner.Write(buffer, offset, count);
				return;
			}
			byte[] data;
			int length = this.Compressor().Compress(buffer, offset, count, false, out data);
			this.inner.Write(data, 0, length);
			this.wrote = true;
		}

		private ICompress Compressor()
		{
			if (this.compressor == null)
			{
				switch (this.method)
				{
					case CompressionMethod.Deflated:
						this.compressor = new DeflateCompressor((int)this.level);
						break;
					case CompressionMethod.Deflated64:
						this.compressor = new GZipCompressor((int)this.level);
						break;
					default:
						this.compressor = new Bzip2Compressor((int)this.level);
						break;
				}
			}
			return this.compressor;
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			if (this.method == CompressionMethod.Stored)
			{
				int read = this.inner.Read(buffer, offset, count);
				this.position += read;
				return read;
			}
			if (this.decompressor == null)
			{
				switch (this.method)
				{
					case CompressionMethod.Deflated:
						this.decompressor = new DeflateDecompressor();
						break;
					case CompressionMethod.Deflated64:
						this.decompressor = new GzipDecompressor();
						break;
					default:
						this.decompressor = new Bzip2Decompressor();
						break;
				}
				this.input = new byte[8192];
			}
			while (this.outputCount == 0 && !this.ended)
			{
				if (this.inputCount == 0 && !this.innerEnded)
				{
					this.inputStart = 0;
					this.inputCount = this.inner.Read(this.input, 0, this.input.Length);
					this.innerEnded = this.inputCount == 0;
				}
				// The last slice is passed once the inner stream has no more data.
				bool streamEnd = this.innerEnded;
				int unused;
				this.outputCount = this.decompressor.Decompress(this.input, this.inputStart, this.inputCount, ref streamEnd, out this.output, out unused);
				this.outputStart = 0;
				if (unused < 0 || unused > this.inputCount)
					unused = 0;
				this.inputStart += this.inputCount - unused;
				this.inputCount = unused;
				this.ended = streamEnd;
			}
			int n = Math.Min(count, this.outputCount);
			if (n > 0)
			{
				Buffer.BlockCopy(this.output, this.outputStart, buffer, offset, n);
				this.outputStart += n;
				this.outputCount -= n;
				this.position += n;
			}
			return n;
		}

		/// <summary>
		/// Writes the end of the compressed data unless the stream was read (with nothing written,
		/// a valid empty stream of the method), and closes the inner stream unless the stream is
		/// transient.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.inner != null)
			{
				try
				{
					if (this.decompressor == null && this.method != CompressionMethod.Stored && this.inner.CanWrite)
					{
						byte[] data;
						int length = this.Compressor().Compress(NoData, 0, 0, true, out data);
						this.inner.Write(data, 0, length);
						this.wrote = true;
					}
					// Only written data is flushed: flushing a buffered read stream may lose its place.
					if (!this.transient)
						this.inner.Close();
					else if (this.wrote)
						this.inner.Flush();
				}
				finally
				{
					this.inner = null;
					this.compressor = null;
				}
			}
			base.Dispose(disposing);
		}

		public override void Flush()
		{
			if (this.inner != null)
				this.inner.Flush();
		}

		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }
		public override bool CanRead { get { return this.inner != null && this.inner.CanRead; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return this.inner != null && this.inner.CanWrite; } }
		public override long Length { get { throw new NotSupportedException(); } }

		/// <summary>
		/// Gets the count of uncompressed bytes written or read so far.
		/// </summary>
		public override long Position
		{
			get { return this.position; }
			set { throw new NotSupportedException(); }
		}
	}
}
