/*
 * Inflates deflate data, or gzip data through GzipDecompressor, in one or more calls through a
 * managed engine, keeping the engine state and an output buffer in fields between calls. Each call
 * points the state at the caller's input and at the buffer, then calls the engine, growing the
 * buffer while output is full. A final call pads the input with one byte, keeps calling until the
 * engine stops making progress, and requires the stream end. Failures are reported as in the bzip2
 * path: CompressionException, a rethrown classified exception, or StorageException.
 */
using System;
using Valrozo.Documents.Compression;

internal class DeflateDecompressor : IDecompress
{
	private byte[] outputBuffer;
	private InflateState state;

	public DeflateDecompressor() : this(false) { }

	public DeflateDecompressor(bool withHeader)
	{
		try {
			this.state = new InflateState();
			// The sign of windowBits tells the engine whether a header is expected; the overrides
			// of the two virtual methods are called here during construction, so a subclass's
			// values are used.
			int windowBits = withHeader ? WindowBits() : -WindowBits();
			if (InflateEngine.CreateRefDeflateStream(ref this.state, CompressionMethod(), windowBits) != InflateResult.Ok)
				throw new CompressionException("Unable to initialize the managed deflate decompression engine.");
		} catch (CompressionException) {
			throw;
		} catch (Exception ex) {
			if (ExceptionClassifier.IsNonCritical(ex))
				throw;

			throw new StorageException(ex);
		}
	}

	public int Decompress(byte[] dataIn, int inOffset, int inLength, ref bool streamEnd, out byte[] dataOut, out int unusedInput)
	{
		int outLength;

		if (dataIn == null)
			throw new ArgumentNullException("buffer", "The buffer parameter cannot be null.");

		if (inOffset < 0)
			throw new IndexOutOfRangeException();

		if (inLength < 0)
			throw new IndexOutOfRangeException();

		if (inLength > dataIn.Length - inOffset)
			throw new IndexOutOfRangeException();

		// A call with no input before any input was read returns an empty, ended stream.
		if (inLength == 0 && this.state.total_in == 0)
		{
			streamEnd = true;
			dataOut = new byte[0];
			unusedInput = 0;
			return 0;
		}

		try
		{
			outLength = inLength * 2;

			this.state.next_in = dataIn;
			this.state.next_in_index = (uint)inOffset;
			this.state.avail_in = (uint)inLength;

			if (inLength == 0)
				outLength = 65536;

			// The field is reused across calls, so dataOut is overwritten by the next call and is
			// often longer than the returned count.
			if (this.outputBuffer == null || this.outputBuffer.Length < outLength)
				this.outputBuffer = new byte[outLength];
			else
				outLength = this.outputBuffer.Length;

			this.state.next_out = this.outputBuffer;
			this.state.next_out_index = 0;
			this.state.avail_out = (uint)outLength;
			ulong startTotalOut = this.state.total_out;

			if (streamEnd)
			{
				// one extra byte of padding lets the engine finish the last block
				byte[] finalInput = new byte[inLength + 1];
				if (inLength > 0)
					Array.Copy(dataIn, inOffset, finalInput, 0, inLength);

				this.state.next_in = finalInput;
				this.state.next_in_index = 0;
				this.state.avail_in = (uint)(inLength + 1);
				// Finish asks the engine to complete the stream in this call.
				InflateResult result = InflateEngine.CreateRefDeflateStream(ref this.state, FlushMode.Finish);

				// Here the buffer grows before every retry, as long as the engine reports Ok or
				// BufferError.
				while (result == InflateResult.Ok || result == InflateResult.BufferError)
				{
					outLength += outLength < 0x10000000 ? outLength : 0x08000000;
					byte[] larger = new byte[outLength];
					this.outputBuffer.CopyTo(larger, 0);
					this.outputBuffer = larger;

					this.state.next_out = this.outputBuffer;
					this.state.next_out_index = (uint)(this.state.total_out - startTotalOut);
					this.state.avail_out = (uint)outLength - (uint)(this.state.total_out - startTotalOut);
					ulong totalOutBefore = this.state.total_out;
					result = InflateEngine.CreateRefDeflateStream(ref this.state, FlushMode.Finish);
					// A pass that adds no output is turned into DataError, which ends the loop and
					// leads to the throw below.
					if (totalOutBefore == this.state.total_out)
						result = InflateResult.DataError;
				}

				// The padding byte is taken off the unread count so unusedInput covers only the
				// caller's bytes.
				this.state.avail_in--;
				if (result != InflateResult.StreamEnd)
					throw new CompressionException("Expected end of stream not found");

				outLength = (int)(this.state.total_out - startTotalOut);
			}
			else
			{
				FlushMode flush = FlushMode.None;
				// With no new input, Sync asks the engine to emit whatever output it still holds.
				if (inLength == 0)
					flush = FlushMode.Sync;

				InflateResult result = InflateEngine.CreateRefDeflateStream(ref this.state, flush);

				// Growth doubles below 0x10000000 and then adds 0x08000000; the engine is retried
				// while output is full and input remains.
				while (this.state.avail_out == 0 && this.state.avail_in != 0)
				{
					outLength += outLength < 0x10000000 ? outLength : 0x08000000;
					byte[] larger = new byte[outLength];
					this.outputBuffer.CopyTo(larger, 0);
					this.outputBuffer = larger;

					this.state.next_out = this.outputBuffer;
					this.state.next_out_index = (uint)(this.state.total_out - startTotalOut);
					this.state.avail_out = (uint)outLength - (uint)(this.state.total_out - startTotalOut);
					result = InflateEngine.CreateRefDeflateStream(ref this.state, flush);
				}

				if (result == InflateResult.Ok)
				{
					outLength = (int)(this.state.total_out - startTotalOut);
				}
				else if (result == InflateResult.StreamEnd)
				{
					outLength = (int)(this.state.total_out - startTotalOut);
					streamEnd = true;
				}
				else
				{
					throw new CompressionException("Expected end of stream not found");
				}
			}

			// Unlike the bzip2 path, the buffer is returned even when no bytes were produced.
			dataOut = this.outputBuffer;
			unusedInput = (int)this.state.avail_in;
			return outLength;
		}
		catch (CompressionException)
		{
			throw;
		}
		catch (Exception ex)
		{
			if (ExceptionClassifier.IsNonCritical(ex))
				throw;

			throw new StorageException(ex);
		}
	}

	/// <summary>
	/// The constructor reads these two values; GzipDecompressor overrides both.
	/// </summary>
	public virtual int WindowBits() {
		return 15;
	}

	public virtual int CompressionMethod() {
		return 8;
	}
}

/// <summary>
/// Only the window bits and method values passed to the engine differ; decompression is inherited
/// unchanged.
/// </summary>
internal class GzipDecompressor : DeflateDecompressor
{
	public GzipDecompressor() : base() { }
	public GzipDecompressor(bool withHeader) : base(withHeader) { }

	public override int WindowBits() {
		return 16;
	}

	public override int CompressionMethod() {
		return 9;
	}
}
