/*
 * Splits a byte range into chunks of at most 8224 bytes and writes each chunk behind a 4-byte
 * header: the value 60 as two bytes, then the chunk length with the low byte first. Output goes
 * either to the wrapped BinaryWriter or, through the ToSink methods, into a RecordBase at a given
 * offset. Every overload without a chunk size passes 8224, and the shorter ones take the range
 * from offset to the end of the buffer. Each method returns the total bytes written, headers
 * included.
 */
using System;
using System.IO;

internal class ChunkWriter
{
	private BinaryWriter writer;

	public ChunkWriter(BinaryWriter stream)
	{
		if (stream == null)
		{
			throw new ArgumentNullException("stream");
		}
		this.writer = stream;
	}

	public int WriteChunks(byte[] buffer, int offset)
	{
		if (buffer == null)
		{
			throw new ArgumentNullException("buffer");
		}
		return this.WriteChunkRangeWithLimit(buffer, offset, buffer.Length - offset, 8224);
	}

	public int WriteChunkRange(byte[] buffer, int offset, int length)
	{
		return this.WriteChunkRangeWithLimit(buffer, offset, length, 8224);
	}

	public int WriteChunksToSink(byte[] buffer, int offset, RecordBase destination, int destinationOffset)
	{
		if (buffer == null)
		{
			throw new ArgumentNullException("buffer");
		}
		return this.WriteChunkRangeToSink(buffer, offset, buffer.Length - offset, 8224, destination, destinationOffset);
	}

	public int WriteChunkRangeWithLimit(byte[] buffer, int offset, int count, int chunkSize)
	{
		if (buffer == null)
		{
			throw new ArgumentNullException("buffer");
		}
		if (buffer.Length < offset)
		{
			throw new ArgumentOutOfRangeException("offset");
		}
		if (offset < 0)
		{
			throw new ArgumentOutOfRangeException("offset");
		}
		if (buffer.Length < (offset + count))
		{
			throw new ArgumentOutOfRangeException("count");
		}
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException("count");
		}
		if (chunkSize < 0)
		{
			throw new ArgumentOutOfRangeException("chunkSize");
		}
		if (chunkSize > 8224)
		{
			throw new ArgumentOutOfRangeException("chunkSize");
		}
		// A count of zero passes these checks, writes nothing and returns 0.
		int written = 0;
		int end = offset + count;
		int position = offset;
		while (position < end)
		{
			// The last chunk takes the remainder: count 10000 gives chunks of 8224 and 1776 bytes
			// and returns 8228 + 1780 = 10008.
			int size = (end - position < chunkSize) ? end - position : chunkSize;
			this.writer.Write(new byte[] { 60, 0 });
			this.writer.Write(new byte[] { (byte)(size & 0xff), (byte)((size >> 8) & 0xff) });
			this.writer.Write(buffer, position, size);
			written += size + 4;
			// Stepping by chunkSize equals stepping by size except on the last chunk, where it
			// carries position past end and stops the loop.
			position += chunkSize;
		}
		return written;
	}

	public int WriteChunksToSinkRange(byte[] buffer, int offset, int count, RecordBase destination, int destinationOffset)
	{
		return this.WriteChunkRangeToSink(buffer, offset, count, 8224, destination, destinationOffset);
	}

	public int WriteChunkRangeToSink(byte[] buffer, int offset, int count, int chunkSize, RecordBase destination, int destinationOffset)
	{
		if (buffer == null)
		{
			throw new ArgumentNullException("buffer");
		}
		if (buffer.Length < offset)
		{
			throw new ArgumentOutOfRangeException("offset");
		}
		if (offset < 0)
		{
			throw new ArgumentOutOfRangeException("offset");
		}
		if (buffer.Length < (offset + count))
		{
			throw new ArgumentOutOfRangeException("count");
		}
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException("count");
		}
		if (chunkSize < 0)
		{
			throw new ArgumentOutOfRangeException("chunkSize");
		}
		if (chunkSize > 8224)
		{
			throw new ArgumentOutOfRangeException("chunkSize");
		}
		if (destination == null)
		{
			throw new ArgumentNullException("destinationBuffer");
		}
		if (destinationOffset < 0)
		{
			throw new ArgumentOutOfRangeException("destinationOffset");
		}
		int written = 0;
		int end = offset + count;
		int position = offset;
		// The value read from az is kept and handed back to p once the loop ends; p(true) is in
		// effect while the chunks are written.
		bool previousState = destination.az();
		((RecordBase2)destination).p(true);
		while (position < end)
		{
			int size = (end - position < chunkSize) ? end - position : chunkSize;
			destination.a(destinationOffset, (ushort)60);
			destination.a(destinationOffset + 2, (ushort)size);
			destination.a(destinationOffset + 4, buffer, position, size);
			written += size + 4;
			// Headers and data land back to back, so from destinationOffset the destination
			// receives count bytes plus 4 bytes per chunk.
			destinationOffset += size + 4;
			position += chunkSize;
		}
		((RecordBase2)destination).p(previousState);
		return written;
	}
}
