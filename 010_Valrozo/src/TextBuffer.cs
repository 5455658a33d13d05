/*
 * Queues characters in first-in, first-out order across a singly linked list of chunks running
 * from head to tail, and keeps a running count of committed, unread chars. Writers ask
 * GetWriteBuffer for a span in the tail chunk, fill it, then call CommitWritten. Readers either
 * copy out with Read, or take the head chunk's data with GetReadBuffer and release it with
 * Consume. A chunk that empties goes onto freeList and is reused by a later append.
 */
using System;

internal class CharBuffer
{
	private int pending;

	private CharBuffer.BufferChunk freeList;

	private CharBuffer.BufferChunk head;

	private CharBuffer.BufferChunk tail;

	private void AppendChunk(int size)
	{
		// Each chunk on freeList has length 0, because Read, Consume and Reset only recycle
		// emptied chunks, so TryGetWriteSpan will reset and, if needed, grow it.
		CharBuffer.BufferChunk chunk = freeList;
		if (chunk == null)
		{
			chunk = new CharBuffer.BufferChunk(size);
		}
		else
		{
			freeList = chunk.Next();
			chunk.SetNext(null);
		}
		if (tail == null)
		{
			head = chunk;
		}
		else
		{
			tail.SetNext(chunk);
		}
		tail = chunk;
	}

	public void CommitWritten(int count)
	{
		// count must not exceed the span GetWriteBuffer returned; it makes those chars readable
		// and adds them to pending.
		tail.Commit(count);
		pending += count;
	}

	public void GetWriteBuffer(int size, out char[] buffer, out int offset, out int count)
	{
		// The tail is reused when it can supply size chars; otherwise a new empty chunk is
		// appended, and its second TryGetWriteSpan call always succeeds.
		if (tail != null && tail.TryGetWriteSpan(size, out buffer, out offset, out count))
		{
			return;
		}
		this.AppendChunk(size);
		tail.TryGetWriteSpan(size, out buffer, out offset, out count);
	}

	public void GetReadBuffer(out char[] buffer, out int offset, out int count)
	{
		// Only the head chunk is exposed; Consume's count must not exceed the count returned here.
		head.GetSpan(out buffer, out offset, out count);
	}

	public int Read(char[] buffer, int offset, int count)
	{
		int total = 0;
		// Copies across chunks until count is met or the queue empties, recycling each drained
		// chunk, so total can be less than count.
		while (count != 0 && head != null)
		{
			int read = head.CopyTo(buffer, offset, count);
			offset += read;
			count -= read;
			total += read;
			pending -= read;
			if (head.Length() == 0)
			{
				CharBuffer.BufferChunk chunk = head;
				head = head.Next();
				if (head == null)
				{
					tail = null;
				}
				chunk.SetNext(freeList);
				freeList = chunk;
			}
			if (head == null)
			{
				break;
			}
		}
		return total;
	}

	public void Consume(int count)
	{
		head.Advance(count);
		pending -= count;
		if (head.Length() != 0)
		{
			return;
		}
		CharBuffer.BufferChunk chunk = head;
		head = head.Next();
		if (head == null)
		{
			tail = null;
		}
		chunk.SetNext(freeList);
		freeList = chunk;
	}

	public void Reset()
	{
		while (head != null)
		{
			head.Clear();
			CharBuffer.BufferChunk chunk = head;
			head = head.Next();
			if (head == null)
			{
				tail = null;
			}
			chunk.SetNext(freeList);
			freeList = chunk;
		}
		pending = 0;
	}

	public int PendingCount()
	{
		return pending;
	}

	public CharBuffer()
	{
	}

	internal class BufferChunk
	{
		private const int DefaultSize = 4096;

		private char[] buffer;

		private int length;

		private CharBuffer.BufferChunk next;

		private int start;

		public BufferChunk(int size)
		{
			this.Allocate(size);
		}

		private void Allocate(int size)
		{
			// Minimum 2048, then doubled and rounded up to a multiple of 1024: 100 becomes 4096
			// chars, 3000 becomes 6144.
			if (size < 2048)
			{
				size = 2048;
			}
			size = (size * 2 + 1023) / 1024 * 1024;
			buffer = new char[size];
		}

		public void Commit(int count)
		{
			length += count;
		}

		public bool TryGetWriteSpan(int size, out char[] span, out int offset, out int count)
		{
			if (length == 0)
			{
				// An empty chunk restarts at offset 0 and is regrown if it is smaller than the
				// request.
				start = 0;
				if (buffer.Length < size)
				{
					this.Allocate(size);
				}
			}
			if (buffer.Length - (start + length) >= size)
			{
				span = buffer;
				offset = start + length;
				// count is all free room to the end of the array, which may exceed size.
				count = buffer.Length - offset;
				return true;
			}
			// Small leftovers move to the front to reclaim consumed space: with buffer 4096, start
			// 4000, length 50 and size 100, only 46 chars are free, so the data shifts to 0 and
			// 4046 chars are offered.
			if (length < 64 && buffer.Length - length >= size)
			{
				// BlockCopy counts bytes, hence the factor of 2 per char.
				Buffer.BlockCopy(buffer, start * 2, buffer, 0, length * 2);
				start = 0;
				span = buffer;
				offset = start + length;
				count = buffer.Length - offset;
				return true;
			}
			// Returning false makes GetWriteBuffer append a new chunk.
			span = null;
			offset = 0;
			count = 0;
			return false;
		}

		public void GetSpan(out char[] span, out int offset, out int count)
		{
			span = buffer;
			offset = start;
			count = length;
		}

		public int CopyTo(char[] destination, int offset, int count)
		{
			int copied = Math.Min(count, length);
			Buffer.BlockCopy(buffer, start * 2, destination, offset * 2, copied * 2);
			length -= copied;
			start += copied;
			return copied;
		}

		public void Advance(int count)
		{
			start += count;
			length -= count;
		}

		public void Clear()
		{
			length = 0;
		}

		public int Length()
		{
			return length;
		}

		public CharBuffer.BufferChunk Next()
		{
			return next;
		}

		public void SetNext(CharBuffer.BufferChunk chunk)
		{
			next = chunk;
		}
	}
}
