/*
 * Carries the segment settings for a compressed file: a reason, a segment count, a size limit, the
 * next segment's file and an action. Every value is checked in the constructor and again in the
 * setters, and enum values must be defined members. Reason and SegmentCount cannot change after
 * construction.
 */
using System;
using Valrozo.Documents.Compression;

internal class ZipFileSegment : IResultSink
{
	private SegmentAction action;

	private int segmentCount;

	private SegmentReason reason;

	private long maxSize;

	private CompressedFile nextSegment;

	internal ZipFileSegment(SegmentReason reason, CompressedFile zipFile, int segmentCount, long maxSize, SegmentAction defaultAction)
	{
		if (!Enum.IsDefined(typeof(SegmentReason), reason))
		{
			throw new ArgumentException("Unknown reason.", "reason");
		}
		if (zipFile == null)
		{
			throw new ArgumentNullException("zipFile");
		}
		// At least one segment is required; a maxSize of zero is accepted, while negative sizes
		// are not.
		if (segmentCount < 1)
		{
			throw new IndexOutOfRangeException();
		}
		if (maxSize < 0)
		{
			throw new IndexOutOfRangeException();
		}
		if (!Enum.IsDefined(typeof(SegmentAction), defaultAction))
		{
			throw new ArgumentException("Unknown default action.", "defaultAction");
		}
		this.reason = reason;
		// The zipFile argument becomes the initial NextSegment.
		nextSegment = zipFile;
		this.segmentCount = segmentCount;
		this.maxSize = maxSize;
		action = defaultAction;
	}

	public SegmentAction Action
	{
		get
		{
			return action;
		}
		set
		{
			if (!Enum.IsDefined(typeof(SegmentAction), value))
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

	public SegmentReason Reason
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
