using System;
using Valrozo.Documents.Compression;

internal class ZipFileSegment : IResultSink
{
	private af0 action;

	private int segmentCount;

	private k7 reason;

	private long maxSize;

	private CompressedFile nextSegment;

	internal ZipFileSegment(k7 reason, CompressedFile zipFile, int segmentCount, long maxSize, af0 defaultAction)
	{
		if (!Enum.IsDefined(typeof(k7), reason))
		{
			throw new ArgumentException("Unknown reason.", "reason");
		}
		if (zipFile == null)
		{
			throw new ArgumentNullException("zipFile");
		}
		if (segmentCount < 1)
		{
			throw new IndexOutOfRangeException();
		}
		if (maxSize < 0)
		{
			throw new IndexOutOfRangeException();
		}
		if (!Enum.IsDefined(typeof(af0), defaultAction))
		{
			throw new ArgumentException("Unknown default action.", "defaultAction");
		}
		this.reason = reason;
		nextSegment = zipFile;
		this.segmentCount = segmentCount;
		this.maxSize = maxSize;
		action = defaultAction;
	}

	public af0 Action
	{
		get
		{
			return action;
		}
		set
		{
			if (!Enum.IsDefined(typeof(af0), value))
			{
				throw new ArgumentException("Unknown action.", "value");
			}
			action = value;
		}
	}

	public int SegmentCount
	{
		get
		{
			return segmentCount;
		}
	}

	public k7 Reason
	{
		get
		{
			return reason;
		}
	}

	public long MaxSize
	{
		get
		{
			return maxSize;
		}
		set
		{
			if (value < 0)
			{
				throw new IndexOutOfRangeException();
			}
			maxSize = value;
		}
	}

	public CompressedFile NextSegment
	{
		get
		{
			return nextSegment;
		}
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException("value", "The next zip file segment cannot be null.");
			}
			nextSegment = value;
		}
	}
}
