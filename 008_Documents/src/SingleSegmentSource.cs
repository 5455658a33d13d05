/*
 * Exposes one ByteSegment as a source, either by wrapping a given segment or by building one over
 * an array. Absolute positions map into the array by subtracting the start position and adding the
 * segment's offset. The start and end are cached at construction.
 */
using System;

internal class SingleSegmentSource : ByteSource
{
	// Fields
	private ByteSegment segment;
	private long startPosition;
	private long endPosition;
	
	// Methods
	public SingleSegmentSource(byte[] data) : this(data, 0, (long) data.Length, 0)
	{
	}
	public SingleSegmentSource(ByteSegment segment)
	{
		this.segment = segment;
		startPosition = segment.GetStartPosition();
		this.endPosition = (segment.GetStartPosition() + segment.GetLength());
	}
	public SingleSegmentSource(byte[] data, long offset, long length, long startPosition)
	{
		// Mind the argument order: this constructor takes the length before the start, while
		// ByteSegment takes the start before the length.
		segment = new ByteSegment(data, offset, startPosition, length);
		this.startPosition = startPosition;
		this.endPosition = (segment.GetStartPosition() + segment.GetLength());
	}
	
	public override ByteSegment GetSegment(long position, long size)
	{
		if ((position + size) > this.GetLength() + this.GetStartPosition())
			throw new IndexOutOfRangeException();
		// The view shares the array: segment offset 4, start 200 and position 210 give array
		// offset 14.
		return new ByteSegment(segment.GetData(), segment.GetOffset() + (position - this.GetStartPosition()), position, size);
	}
	
	public override byte GetByteAt(long position)
	{
		// The bound is start plus length, so with start 200 and length 50 the last readable
		// position is 249.
		if ((position + 1) > segment.GetLength() + this.GetStartPosition())
			throw new IndexOutOfRangeException();
		return segment.GetData()[segment.GetOffset() + (position - this.GetStartPosition())];
	}
	
	public override bool HasBytes(long position, ulong count)
	{
		// This answers from the bound alone, without computing a partial count as the base version
		// does.
		if (((ulong) (position + (long) count)) > ((ulong) (this.GetLength() + this.GetStartPosition())))
			return false;
		return true;
	}

	// Properties
	public override long GetLength()
	{
		return segment.GetLength();
	}
	
	public override long GetStartPosition()
	{
		return startPosition;
	}
	
	public override long GetEndPosition()
	{
		return this.endPosition;
	}
	
	/// <summary>
	/// Returns the whole backing array, not only the window the segment covers.
	/// </summary>
	public byte[] GetBytes()
	{
		return segment.GetData();
	}
	public ByteSegment GetSourceSegment()
	{
		return segment;
	}
}
