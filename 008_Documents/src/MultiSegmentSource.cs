/*
 * Presents a list of byte segments, possibly with gaps between them, as one source. The
 * constructor and AddSegment keep a running total of segment lengths and take the end from the
 * last segment in the list, so segments are expected in ascending order, which AreSegmentsOrdered
 * can check. FindSegment maps a position to a segment, or to the start of the next segment after a
 * gap. GetSegment then returns either a view into one segment or a copy gathered across several.
 */
using System.Collections.Generic;
using System;

internal class MultiSegmentSource : ByteSource
{
	// Fields
	private long length;
	private long startPosition;
	private long endPosition;
	private List<ByteSegment> segments;
	/// <summary>
	/// Only stored and returned here; nothing in this class reads it.
	/// </summary>
	private RecordReader owner;
	
	// Methods
	public MultiSegmentSource(List<ByteSegment> segments)
	{
		this.segments = segments;
		// The list must hold at least one segment, because an empty list throws here.
		this.startPosition = segments[0].GetStartPosition();
		for (int i = 0; i < segments.Count; i++)
		{
			// The length counts only segment bytes and excludes gaps: segments covering 0–10 and
			// 20–30 give length 20 but end 30.
			length += segments[i].GetLength();
		}
		this.endPosition = (segments[this.segments.Count - 1].GetStartPosition() + segments[this.segments.Count - 1].GetLength());
	}
	
	public void AddSegment(ByteSegment segment)
	{
		this.segments.Add(segment);
		length += segment.GetLength();
		this.endPosition = (this.segments[this.segments.Count - 1].GetStartPosition() + this.segments[this.segments.Count - 1].GetLength());
	}
	public static bool AreSegmentsOrdered(List<ByteSegment> segments)
	{
		for (int i = 1; i < segments.Count; i++)
		{
			for (int j = 0; j < i; j++)
			{
				// Every earlier segment must start and end strictly before each later one, so
				// equal starts or equal ends fail.
				if (segments[j].GetStartPosition() >= segments[i].GetStartPosition())
					return false;
				if (segments[j].GetEndPosition() >= segments[i].GetEndPosition())
					return false;
			}
		}
		return true;
	}
	
	public override ByteSegment GetSegment(long position, long size)
	{
		if ((position < this.GetStartPosition()) || (position > this.GetEndPosition()))
			throw new IndexOutOfRangeException("startPosition < AbsoluteStartPosition || startPosition > AbsoluteEndPosition");
		// This is only a coarse check against the total length; the exact check is the
		// remaining-size sum below.
		if (size > this.GetLength())
			throw new IndexOutOfRangeException("size > Length");
		int index;
		long segmentPosition;
		if (!this.FindSegment(position, out index, out segmentPosition))
			throw new IndexOutOfRangeException("size > Length");
		ByteSegment current = this.segments[index];
		long currentEnd = current.GetStartPosition() + current.GetLength();
		// When the request fits in the found segment, the result is a view sharing that segment's
		// array, with the offset shifted by the distance into it: segment start 100, offset 8 and
		// position 105 give array offset 13.
		if ((segmentPosition + size) <= currentEnd)
		{
			return new ByteSegment(current.GetData(), (segmentPosition - current.GetStartPosition()) + current.GetOffset(), segmentPosition, size, segmentPosition + size);
		}
		if (index == (this.segments.Count - 1))
			throw new IndexOutOfRangeException("remainSize >= size");
		// remainSize counts the bytes from the position to the end of its segment plus the whole
		// length of every later segment, with gaps not counted.
		long remainSize = currentEnd - segmentPosition;
		for (int i = index + 1; i < this.segments.Count; i++)
		{
			remainSize += this.segments[i].GetLength();
		}
		if (remainSize < size)
			throw new IndexOutOfRangeException("remainSize >= size");

		// Otherwise the bytes are gathered into a new array: first the tail of the found segment,
		// then bytes from each following segment in order until size is reached.
		byte[] buffer = new byte[size];
		int copied = 0;
		long remaining = size;
		long lastPosition;
		// These are the bytes left in the first segment: start 100, length 20 and position 115
		// give 5.
		long firstCount = (current.GetLength() - segmentPosition) + current.GetStartPosition();
		Buffer.BlockCopy(current.GetData(), (int) ((segmentPosition - current.GetStartPosition()) + current.GetOffset()), buffer, copied, (int) firstCount);
		lastPosition = current.GetEndPosition();
		copied += (int) firstCount;
		remaining -= firstCount;
		index++;
		while (remaining > 0)
		{
			ByteSegment segment = this.segments[index];
			int count = (remaining > segment.GetLength()) ? (int) segment.GetLength() : (int) remaining;
			Buffer.BlockCopy(segment.GetData(), (int) segment.GetOffset(), buffer, copied, count);
			lastPosition = segment.GetStartPosition() + count;
			copied += (size > segment.GetLength()) ? (int) segment.GetLength() : (int) remaining;
			remaining -= (remaining > segment.GetLength()) ? segment.GetLength() : remaining;
			index++;
		}
		// The returned segment's end is where the copy stopped in the last segment touched, not
		// position plus size, so it reflects skipped gaps.
		return new ByteSegment(buffer, 0, position, size, lastPosition);
	}
	
	public override ulong GetAvailableCount(long position, ulong count)
	{
		// A zero count or a position past the end reports nothing available.
		if ((position > this.GetEndPosition()) || (count == 0))
			return 0;
		int index;
		long segmentPosition;
		if (!this.FindSegment(position, out index, out segmentPosition))
			return 0;
		long currentEnd = this.segments[index].GetStartPosition() + this.segments[index].GetLength();
		ulong available = (ulong) (currentEnd - segmentPosition);
		// When the count fits in the segment, the bytes up to the segment's end are returned,
		// which can exceed count; callers only compare the result against count.
		if ((segmentPosition + (long) count) <= currentEnd)
			return available;
		if (index == (this.segments.Count - 1))
			return available;
		// Otherwise the full lengths of all later segments are added, with gaps not counted.
		for (int i = index + 1; i < this.segments.Count; i++)
		{
			available += (ulong) this.segments[i].GetLength();
		}
		return available;
	}

	private bool FindSegment(long position, out int index, out long segmentPosition)
	{
		segmentPosition = position;
		for (index = 0; index < this.segments.Count; index++)
		{
			// First pass: a position inside a segment maps to itself.
			if ((position >= this.segments[index].GetStartPosition()) && (position < (this.segments[index].GetStartPosition() + this.segments[index].GetLength())))
			{
				segmentPosition = position;
				return true;
			}
		}
		for (index = 1; index < this.segments.Count; index++)
		{
			// Second pass: a position in a gap maps forward to the next segment's start. With
			// segments covering 0–10 and 20–30, position 15 becomes 20, so reads skip the gap.
			if ((position < this.segments[index].GetStartPosition()) && (position >= this.segments[index - 1].GetEndPosition()))
			{
				segmentPosition = this.segments[index].GetStartPosition();
				return true;
			}
		}
		return false;
	}

	public override byte GetByteAt(long position)
	{
		if ((position < this.GetStartPosition()) || (position > this.GetEndPosition()))
			throw new IndexOutOfRangeException();
		// Unlike GetSegment, a position that falls in a gap is not moved forward, so it ends in
		// the throw below.
		for (int i = 0; i < this.segments.Count; i++)
		{
			ByteSegment segment = this.segments[i];
			if ((position >= segment.GetStartPosition()) && (position < (segment.GetStartPosition() + segment.GetLength())))
			{
				return segment.GetByteAt(position - segment.GetStartPosition());
			}
		}
		throw new IndexOutOfRangeException();
	}

	// Properties
	public override long GetLength()
	{
		return length;
	}
	
	public override long GetStartPosition()
	{
		return this.startPosition;
	}
	
	public override long GetEndPosition()
	{
		return this.endPosition;
	}
	
	public RecordReader GetOwner()
	{
		return this.owner;
	}
	
	public void SetOwner(RecordReader value)
	{
		this.owner = value;
	}
}
