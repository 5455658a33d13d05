/*
 * Records a sequence of runs into the shared ParseSource. Each run stores a length, an origin, an
 * encoding and flags. LastPosition marks where the previous run ended, so the next run's length,
 * or a filler run covering any skipped text, is measured from it. Begin sets the starting
 * position. Callers reserve room with EnsureCapacity, WriteRun or HasCapacity before any
 * Emit-based write, because Emit writes to the next slot without checking bounds. Finish or
 * SetReadMode switch the reader over for reading, and Flush clears everything for reuse.
 */
using System;

internal class ChunkWriter
{
	protected const byte ModeText = 5;

	protected const byte ModeNone = 0;

	protected const byte ModeValue = 10;

	protected const byte ModeClosed = 10;

	/// <summary>
	/// Upper limit for Grow. It is fixed at 55 in compact mode, and otherwise comes from the
	/// constructor argument.
	/// </summary>
	protected int Capacity;

	protected byte WriteState;

	protected int LastPosition;

	protected ParseSource Reader;

	protected bool Finished;

	/// <summary>
	/// Compact mode starts with a single run slot and caps growth at 55. Otherwise the writer
	/// starts with 64 slots and the caller's capacity.
	/// </summary>
	public ChunkWriter(ParseSource reader, char[] buffer, int capacity, bool compact)
	{
		int size = 64;
		if (compact)
		{
			Capacity = 55;
			size = 1;
		}
		else
		{
			Capacity = capacity;
		}
		Reader = reader;
		Reader.Chars = buffer;
		Reader.Runs = new ParseSource.SavedToken[size];
	}

	/// <summary>
	/// Appends a filler run of kind Origin.a covering the text from LastPosition up to position.
	/// For example, LastPosition 10 and position 14 produce a run of length 4.
	/// </summary>
	internal void AdvanceTo(int position)
	{
		ParseSource.SavedToken[] tokens = Reader.Runs;
		int index = Reader.TokenRange.EndRun;
		Reader.TokenRange.EndRun = index + 1;
		tokens[index].Set(Origin.a, EncodingKind.j, 0u, position - LastPosition, 0);
		LastPosition = position;
	}

	public void WriteValue(EncodingKind encoding, int start, int end, int extra)
	{
		Emit(Origin.b, encoding, 16777216u, start, end, extra);
	}

	/// <summary>
	/// Writes into slot EndRun without a bounds check, so room must already have been reserved. The
	/// run length is end minus start, and end becomes the new LastPosition.
	/// </summary>
	internal void Emit(Origin origin, EncodingKind encoding, uint flags, int start, int end, int extra)
	{
		ParseSource.SavedToken[] tokens = Reader.Runs;
		int index = Reader.TokenRange.EndRun;
		Reader.TokenRange.EndRun = index + 1;
		tokens[index].Set(origin, encoding, flags, end - start, extra);
		LastPosition = end;
	}

	/// <summary>
	/// The run starts at LastPosition rather than at an explicit start, so it absorbs any
	/// unrecorded text before end.
	/// </summary>
	public void WriteHeader(RawTag tag, int end, int extra)
	{
		Emit(Origin.e, EncodingKind.j, (uint)tag, LastPosition, end, extra);
	}

	public void WriteNode(EncodingKind encoding, int start, int end)
	{
		Emit(Origin.d, encoding, 16777216u, start, end, 0);
	}

	/// <summary>
	/// Rebases positions when the text moves to a new buffer or offset. Advance shifts every stored
	/// position by the difference.
	/// </summary>
	public void SetSource(char[] buffer, int position)
	{
		if (buffer != Reader.Chars)
		{
			Reader.Chars = buffer;
		}
		if (Reader.TokenRange.HeadOffset != position)
		{
			int delta = position - Reader.TokenRange.HeadOffset;
			Advance(delta);
		}
	}

	public bool HasCapacity(int count)
	{
		return Reader.TokenRange.EndRun + count <= Reader.Runs.Length;
	}

	public void Finish()
	{
		WriteState = 5;
		Finished = true;
		Reader.ReadCursor.MoveToStart(Reader.TokenRange);
	}

	/// <summary>
	/// Small arrays double in size, and arrays past half of Capacity jump straight to Capacity.
	/// Returns false if even that leaves fewer than count free slots. For example, with Capacity
	/// 55, length 1, EndRun 1 and count 3, the new size is max(2, 4) = 4. Only the used slots are
	/// copied.
	/// </summary>
	private bool Grow(int count)
	{
		int size;
		if (Reader.Runs.Length > Capacity / 2)
		{
			size = Capacity;
		}
		else
		{
			size = Math.Max(Reader.Runs.Length * 2, Reader.TokenRange.EndRun + count);
		}
		if (size - Reader.TokenRange.EndRun < count)
		{
			return false;
		}
		ParseSource.SavedToken[] array = new ParseSource.SavedToken[size];
		Array.Copy(Reader.Runs, 0, array, 0, Reader.TokenRange.EndRun);
		Reader.Runs = array;
		return true;
	}

	public NodeBase SetReadMode(NodeBase node)
	{
		Reader.NodeKind = node;
		WriteState = 5;
		Finished = true;
		return node;
	}

	public NodeBase SetReadModeAt(NodeBase node, int position)
	{
		Reader.NodeKind = node;
		Reader.Argument = position;
		WriteState = 5;
		Finished = true;
		return node;
	}

	public bool EnsureCapacity(int count)
	{
		if (Reader.TokenRange.EndRun + count > Reader.Runs.Length)
		{
			return Grow(count);
		}
		return true;
	}

	/// <summary>
	/// When position differs from LastPosition, one extra slot is reserved for the filler run that
	/// AdvanceTo then writes.
	/// </summary>
	public bool WriteRun(int count, int position)
	{
		if (position != LastPosition)
		{
			count++;
		}
		if (Reader.TokenRange.EndRun + count > Reader.Runs.Length && !Grow(count))
		{
			return false;
		}
		if (position != LastPosition)
		{
			AdvanceTo(position);
		}
		return true;
	}

	protected virtual void Advance(int delta)
	{
		ref ParseSource.BufferPosition position = ref Reader.TokenRange;
		position.HeadOffset += delta;
		Reader.ReadCursor.RunStart += delta;
		LastPosition += delta;
	}

	/// <summary>
	/// Does nothing unless Begin, Finish or a SetReadMode call has made WriteState nonzero.
	/// </summary>
	public virtual void Flush()
	{
		if (WriteState > 0)
		{
			Reader.Clear();
			LastPosition = 0;
			Finished = false;
			WriteState = 0;
		}
	}

	public void Begin(int position)
	{
		Reader.NodeKind = NodeBase.d;
		WriteState = 10;
		Reader.TokenRange.HeadOffset = position;
		LastPosition = position;
	}

	public bool IsActive()
	{
		return WriteState != 0;
	}

	public ParseSource GetReader()
	{
		return Reader;
	}

	public int Offset()
	{
		return LastPosition - Reader.TokenRange.HeadOffset;
	}

	public bool IsFinished()
	{
		return Finished;
	}
}
