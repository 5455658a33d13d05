/*
 * Decompresses bzip2 data in one or more calls through a managed engine, keeping the engine state
 * and an output buffer in fields between calls. Each call points the state at the caller's input
 * and at the buffer, then calls the engine. When the buffer fills while input remains, it grows
 * the buffer and calls again, resuming at the count of bytes already written. A call flagged as
 * final pads the input, requires the engine to report the stream end, and then ends the state. All
 * failures come out as CompressionException, as a rethrown exception that ExceptionClassifier
 * accepts, or wrapped in StorageException.
 */
using Bzip2State = Bzip2Engine.Bzip2State;
using Bzip2BlockState = Bzip2Engine.Bzip2BlockState;
using System;
using Valrozo.Documents.Compression;

internal class Bzip2Decompressor : IDecompress
{
	/// <summary>
	/// Block size 0, no trimming and header size 0 are passed on to Bzip2Engine.Init through the
	/// full constructor.
	/// </summary>
	public Bzip2Decompressor() : this((char)0, false, 0) { }
	public Bzip2Decompressor(char blockSize) : this(blockSize, false, 0) { }
	public Bzip2Decompressor(char blockSize, bool trimFirstTwoBytes) : this(blockSize, trimFirstTwoBytes, 0) { }
	public Bzip2Decompressor(char blockSize, bool trimFirstTwoBytes, int bzip2HeaderSize)
	{
		try {
			this.state = new Bzip2State();
			if (Bzip2Engine.Init(ref this.state, bzip2HeaderSize, trimFirstTwoBytes, blockSize) != Bzip2BlockState.Ok)
				throw new CompressionException("Unable to initialize the managed BZip2 decompression engine.");
		} catch (CompressionException) {
			throw;
		} catch (Exception ex) {
			// CompressionException and exceptions that ExceptionClassifier.IsNonCritical accepts
			// propagate unchanged; any other exception is wrapped in StorageException.
			if (ExceptionClassifier.IsNonCritical(ex))
				throw;

			throw new StorageException(ex);
		}
	}

	/// <summary>
	/// Returns the count of bytes written into dataOut, which may be longer than that count;
	/// unusedInput is the input the engine left unread, and streamEnd is set once the engine
	/// reports the end of the stream.
	/// </summary>
	public int Decompress(byte[] dataIn, int inOffset, int inLength, ref bool streamEnd, out byte[] dataOut, out int unusedInput)
	{
		int outLength;

		if (dataIn == null)
			throw new ArgumentNullException("buffer", "The buffer parameter cannot be null.");

		if (inOffset < 0)
			throw new IndexOutOfRangeException();

		if (inLength > dataIn.Length - inOffset)
			throw new IndexOutOfRangeException();

		if (inLength < 0)
			throw new IndexOutOfRangeException();

		// A call with no input before the engine has read any byte is treated as an empty stream
		// and returns at once.
		if (inLength == 0 && this.state.total_in == 0)
		{
			streamEnd = true;
			dataOut = new byte[0];
			unusedInput = 0;
			return 0;
		}

		try
		{
			// First guess at output size is twice the input, or 65536 when there is no input, so
			// 1000 input bytes start with a 2000-byte buffer.
			outLength = inLength * 2;

			this.state.next_in = dataIn;
			this.state.next_in_index = (uint)inOffset;
			this.state.avail_in = (uint)inLength;

			if (inLength == 0)
				outLength = 65536;

			// The buffer persists across calls and is reused when large enough, in which case its
			// full length becomes the capacity, so dataOut is overwritten by the next call.
			if (this.buffer == null || this.buffer.Length < outLength)
				this.buffer = new byte[outLength];
			else
				outLength = this.buffer.Length;

			state.next_out = this.buffer;
			state.next_out_index = 0;
			state.avail_out = (uint)outLength;
			// total_out is cumulative over the engine's life, so output for this call is measured
			// from this snapshot.
			ulong startTotalOut = state.total_out;

			if (streamEnd)
			{
				// one extra byte of padding lets the engine finish the last block
				byte[] finalInput = new byte[inLength + 1];
				if (inLength > 0)
					Array.Copy(dataIn, inOffset, finalInput, 0, inLength);

				state.next_in = finalInput;
				state.next_in_index = 0;
				state.avail_in = (uint)(inLength + 1);
				Bzip2BlockState result = Bzip2Engine.Decompress(ref state);

				// Unlike the deflate path, the buffer grows after a call and only while input is
				// left; a pass that had room and produced nothing ends the loop as StreamEnd, one
				// that had none grows the buffer. All the input taken with the end not found means
				// the data is cut short: the result stays Ok and throws.
				while ((result == Bzip2BlockState.Ok || result == Bzip2BlockState.OutputFull) && state.avail_in != 0)
				{
					state.next_out = this.buffer;
					// Writing resumes after the bytes this call already produced, and only the
					// space beyond them is offered.
					state.next_out_index = (uint)(state.total_out - startTotalOut);
					state.avail_out = (uint)outLength - (uint)(state.total_out - startTotalOut);
					ulong totalOutBefore = state.total_out;
					result = Bzip2Engine.Decompress(ref state);

					if (totalOutBefore == state.total_out && state.avail_out != 0)
					{
						result = Bzip2BlockState.StreamEnd;
					}
					else if (state.avail_in != 0)
					{
						// create a new array with space enough...
						outLength = outLength + ((outLength < 0x10000000) ? outLength : 0x08000000);

						// The old contents are copied across so output from earlier passes in this
						// call is kept.
						byte[] larger = new byte[outLength];
						this.buffer.CopyTo(larger, 0);
						this.buffer = larger;
					}
				}

				// Any result other than StreamEnd, including an error from the engine, ends the
				// state before throwing.
				if (result != Bzip2BlockState.StreamEnd)
				{
					Bzip2Engine.End(ref state);
					throw new CompressionException("BZIP2: Expected end of stream not found");
				}

				outLength = (int)(state.total_out - startTotalOut);
				// The engine state is ended after a successful final call as well.
				Bzip2Engine.End(ref state);
			}
			else
			{
				Bzip2BlockState result;

				// Growth doubles the capacity below 0x10000000 and then adds 0x08000000, so 65536
				// becomes 131072 and then 262144.
				do
				{
					state.next_out = this.buffer;
					state.next_out_index = (uint)(state.total_out - startTotalOut);
					state.avail_out = (uint)outLength - (uint)(state.total_out - startTotalOut);
					result = Bzip2Engine.Decompress(ref state);

					if (state.avail_in != 0)
					{
						// create a new array with space enough...
						outLength = outLength + ((outLength < 0x10000000) ? outLength : 0x08000000);

						byte[] larger = new byte[outLength];
						this.buffer.CopyTo(larger, 0);
						this.buffer = larger;
					}
				}
				while (state.avail_out == 0 && state.avail_in > 0 && result == Bzip2BlockState.Ok);

				// Ok means more input is needed; StreamEnd reports the end to the caller; any
				// other result throws.
				if (result == Bzip2BlockState.Ok)
				{
					outLength = (int)(state.total_out - startTotalOut);
				}
				else if (result == Bzip2BlockState.StreamEnd)
				{
					outLength = (int)(state.total_out - startTotalOut);
					streamEnd = true;
				}
				else
				{
					throw new CompressionException("BZIP2: Expected end of stream not found");
				}
			}

			// When nothing was produced, dataOut is null rather than the internal buffer.
			if (outLength > 0)
				dataOut = this.buffer;
			else
				dataOut = null;

			unusedInput = (int)state.avail_in;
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

	private Bzip2State state;
	private byte[] buffer;
}
