/*
 * Describes a window into a byte array: the offset locates the window inside the array, while the
 * start and end positions place it in the absolute address space that the sources use. Reads index
 * relative to the offset, and CopyData detaches the window into a fresh array at offset zero while
 * keeping its absolute start.
 */
using System;
using System.IO;
using System.Reflection;

[DefaultMember("Item")]
internal class ByteSegment
{
	// Fields
	private byte[] data;
	private long length;
	private long offset;
	private long startPosition;
	private long endPosition;
	
	// Methods
	public ByteSegment(byte[] data, long offset, long startPosition, long length)
	{
		this.data = data;
		this.SetOffset(offset);
		this.SetStartPosition(startPosition);
		this.SetLength(length);
		// The end is derived here: a segment that starts at 100 with length 20 ends at 120, one
		// past its last byte.
		this.SetEndPosition(this.GetStartPosition() + length);
	}
	public ByteSegment(byte[] data, long offset, long startPosition, long length, long endPosition)
	{
		this.data = data;
		this.SetOffset(offset);
		this.SetStartPosition(startPosition);
		// This overload takes the end as given rather than deriving it, so the end need not equal
		// start plus length.
		this.SetEndPosition(endPosition);
		this.SetLength(length);
	}
	
	// Properties
	public long GetLength()
	{
		return length;
	}
	
	private void SetLength(long value)
	{
		length = value;
	}
	
	public long GetOffset()
	{
		return offset;
	}
	
	private void SetOffset(long value)
	{
		offset = value;
	}
	
	public long GetStartPosition()
	{
		return startPosition;
	}
	
	private void SetStartPosition(long value)
	{
		startPosition = value;
	}
	
	public long GetEndPosition()
	{
		return endPosition;
	}
	
	private void SetEndPosition(long value)
	{
		endPosition = value;
	}
	
	public byte[] GetData()
	{
		if (data != null)
			return data;
		// A segment built over a null array only fails when its bytes are read, not when it is
		// constructed.
		throw new InvalidDataException();
	}
	
	public byte GetByteAt(long index)
	{
		// The index is relative to the window: offset 10 and index 3 read data[13]. The index is
		// not checked against the length here.
		return this.GetData()[this.GetOffset() + index];
	}
	
	// Methods
	public ByteSegment CopyData()
	{
		byte[] copy = new byte[this.GetLength()];
		// The int casts limit the copy to offsets and lengths within int range.
		Buffer.BlockCopy(data, (int) this.GetOffset(), copy, 0, (int) this.GetLength());
		return new ByteSegment(copy, 0L, this.GetStartPosition(), this.GetLength());
	}
}
