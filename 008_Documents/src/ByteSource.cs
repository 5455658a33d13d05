/// <summary>
/// Abstract base for byte ranges addressed by absolute position: subclasses supply GetSegment and
/// normally override the length and start, which the shared single-byte read and availability
/// checks are built on.
/// </summary>
internal abstract class ByteSource
{
	// Methods
	public abstract ByteSegment GetSegment(long position, long size);
	public ByteSource()
	{
	}
	
	public virtual byte GetByteAt(long position)
	{
		ByteSegment segment = this.GetSegment(position, 1);
		return segment.GetByteAt(0);
	}
	
	public virtual bool HasBytes(long position, ulong count)
	{
		ulong available = this.GetAvailableCount(position, count);
		return (available >= count);
	}

	public virtual bool TryGetAvailable(long position, ulong count, out ulong available)
	{
		available = this.GetAvailableCount(position, count);
		return (available >= count);
	}

	public virtual ulong GetAvailableCount(long position, ulong count)
	{
		// If the request runs past start plus length, only the bytes up to that end are counted:
		// start 100, length 50, position 140 and count 20 give 10.
		if (((ulong) (position + (long) count)) > ((ulong) (this.GetLength() + this.GetStartPosition())))
			return (ulong) ((this.GetLength() + this.GetStartPosition()) - position);
		return count;
	}

	// Properties
	public virtual long GetLength()
	{
		return 0;
	}
	
	public virtual long GetStartPosition()
	{
		return 0;
	}
	
	public virtual long GetEndPosition()
	{
		return this.GetLength();
	}
}
