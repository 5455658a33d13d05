/*
 * Serves bytes from a MemoryStream's underlying buffer. Absolute positions become buffer indexes
 * by subtracting the start position given to the constructor, and the stream length is the upper
 * bound.
 */
using System;
using System.IO;

internal class MemoryStreamSource : ByteSource
{
	// Fields
	private MemoryStream stream;
	private long startPosition;
	
	// Methods
	public MemoryStreamSource(MemoryStream stream, long startPosition)
	{
		this.stream = stream;
		this.startPosition = startPosition;
	}
	public override ByteSegment GetSegment(long position, long size)
	{
		if ((position + size) > this.GetLength() + this.GetStartPosition())
			throw new IndexOutOfRangeException();
		// The segment shares the stream's buffer rather than copying it: with start 1000, position
		// 1004 maps to buffer offset 4.
		return new ByteSegment(this.stream.GetBuffer(), position - this.GetStartPosition(), position, size);
	}
	public override byte GetByteAt(long position)
	{
		if ((position + 1) > this.GetLength() + this.GetStartPosition())
			throw new IndexOutOfRangeException();
		return this.stream.GetBuffer()[position - this.GetStartPosition()];
	}

	// Properties
	public override long GetLength()
	{
		return this.stream.Length;
	}
	
	public override long GetStartPosition()
	{
		return this.startPosition;
	}
}
