using System;

internal class ChunkWriter
{
	protected const byte ModeText = 5;

	protected const byte ModeNone = 0;

	protected const byte ModeValue = 10;

	protected const byte ModeClosed = 10;

	protected int Capacity;

	protected byte WriteState;

	protected int LastPosition;

	protected ParseSource Reader;

	protected bool Finished;

	/// <summary>
	/// Compact mode starts with a single token slot and caps growth at 55 slots; otherwise the
	/// buffer starts at 64 and may grow to the given capacity.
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
		Reader.sm = buffer;
		Reader.so = new ParseSource.SavedToken[size];
	}

	/// <summary>
	/// Records the gap since the last emitted position as its own token so positions stay
	/// contiguous; the caller must already have room, as WriteRun ensures.
	/// </summary>
	internal void AdvanceTo(int position)
	{
		ParseSource.SavedToken[] tokens = Reader.so;
		int index = Reader.i.su;
		Reader.i.su = index + 1;
		tokens[index].a(Origin.a, EncodingKind.j, 0u, position - LastPosition, 0);
		LastPosition = position;
	}

	public void WriteValue(EncodingKind encoding, int start, int end, int extra)
	{
		Emit(Origin.b, encoding, 16777216u, start, end, extra);
	}

	internal void Emit(Origin origin, EncodingKind encoding, uint flags, int start, int end, int extra)
	{
		ParseSource.SavedToken[] tokens = Reader.so;
		int index = Reader.i.su;
		Reader.i.su = index + 1;
		tokens[index].a(origin, encoding, flags, end - start, extra);
		LastPosition = end;
	}

	public void WriteHeader(RawTag tag, int end, int extra)
	{
		Emit(Origin.e, EncodingKind.j, (uint)tag, LastPosition, end, extra);
	}

	public void WriteNode(EncodingKind encoding, int start, int end)
	{
		Emit(Origin.d, encoding, 16777216u, start, end, 0);
	}

	public void SetSource(char[] buffer, int position)
	{
		if (buffer != Reader.sm)
		{
			Reader.sm = buffer;
		}
		if (Reader.i.c != position)
		{
			int delta = position - Reader.i.c;
			Advance(delta);
		}
	}

	public bool HasCapacity(int count)
	{
		return Reader.i.su + count <= Reader.so.Length;
	}

	public void Finish()
	{
		WriteState = 5;
		Finished = true;
		Reader.j.a(Reader.i);
	}

	/// <summary>
	/// Doubles the token array until it passes half of Capacity, then jumps straight to Capacity.
	/// Returns false without changing anything when even that size cannot fit count more tokens;
	/// for example, with 40 used of 55 and count 20 it fails.
	/// </summary>
	private bool Grow(int count)
	{
		int size;
		if (Reader.so.Length > Capacity / 2)
		{
			size = Capacity;
		}
		else
		{
			size = Math.Max(Reader.so.Length * 2, Reader.i.su + count);
		}
		if (size - Reader.i.su < count)
		{
			return false;
		}
		ParseSource.SavedToken[] array = new ParseSource.SavedToken[size];
		Array.Copy(Reader.so, 0, array, 0, Reader.i.su);
		Reader.so = array;
		return true;
	}

	public NodeBase SetReadMode(NodeBase node)
	{
		Reader.ss = node;
		WriteState = 5;
		Finished = true;
		return node;
	}

	public NodeBase SetReadModeAt(NodeBase node, int position)
	{
		Reader.ss = node;
		Reader.sl = position;
		WriteState = 5;
		Finished = true;
		return node;
	}

	public bool EnsureCapacity(int count)
	{
		if (Reader.i.su + count > Reader.so.Length)
		{
			return Grow(count);
		}
		return true;
	}

	/// <summary>
	/// A position past the last emitted one costs one extra gap token, so room is reserved for it
	/// before the gap is written.
	/// </summary>
	public bool WriteRun(int count, int position)
	{
		if (position != LastPosition)
		{
			count++;
		}
		if (Reader.i.su + count > Reader.so.Length && !Grow(count))
		{
			return false;
		}
		if (position != LastPosition)
		{
			AdvanceTo(position);
		}
		return true;
	}

	/// <summary>
	/// Shifts the reader position, its saved copy and the last emitted position by the same amount
	/// so token lengths measured from LastPosition stay valid.
	/// </summary>
	protected virtual void Advance(int delta)
	{
		ref ParseSource.BufferPosition position = ref Reader.i;
		position.c += delta;
		Reader.j.b += delta;
		LastPosition += delta;
	}

	/// <summary>
	/// Only a writer that has begun or finished resets the reader; an idle writer is left alone.
	/// </summary>
	public virtual void Flush()
	{
		if (WriteState > 0)
		{
			Reader.b();
			LastPosition = 0;
			Finished = false;
			WriteState = 0;
		}
	}

	public void Begin(int position)
	{
		Reader.ss = NodeBase.d;
		WriteState = 10;
		Reader.i.c = position;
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
		return LastPosition - Reader.i.c;
	}

	public bool IsFinished()
	{
		return Finished;
	}
}
