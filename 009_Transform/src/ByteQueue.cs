/*
 * Keeps a FIFO of bytes in a linked list of chunks from head to tail, with emptied chunks kept on
 * a spare list for reuse instead of being reallocated. Writers call GetWriteBuffer, fill the
 * returned slice, then Commit the count written to the tail. Readers either Read across chunks or
 * take the head's bytes with GetReadBuffer and then Skip them. available holds the committed bytes
 * not yet read.
 */
using System;

class ByteQueue
{
    private int available;
    private ByteQueue.BufferChunk spare;
    private ByteQueue.BufferChunk head;
    private ByteQueue.BufferChunk tail;

    /// <summary>
    /// Takes a spare chunk if one exists, otherwise allocates one of at least size bytes, and links
    /// it as the new tail, and also as the head when the queue was empty.
    /// </summary>
    private void AddChunk(int size)
    {
        ByteQueue.BufferChunk chunk = spare;
        if (chunk == null)
        {
            chunk = new ByteQueue.BufferChunk(size);
        }
        else
        {
            spare = chunk.Next();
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

    public void Commit(int count)
    {
        tail.Produce(count);
        available += count;
    }

    /// <summary>
    /// When the tail cannot give size contiguous bytes, a chunk is added. The second
    /// TryGetWriteBuffer succeeds because a chunk with nothing used is reallocated when smaller
    /// than size.
    /// </summary>
    public void GetWriteBuffer(int size, out byte[] buffer, out int offset)
    {
        if (tail == null || !tail.TryGetWriteBuffer(size, out buffer, out offset))
        {
            AddChunk(size);
            tail.TryGetWriteBuffer(size, out buffer, out offset);
        }
    }

    public void GetReadBuffer(out byte[] buffer, out int offset, out int count)
    {
        head.GetContents(out buffer, out offset, out count);
    }

    /// <summary>
    /// Copies until count is met or the queue runs dry and returns the bytes copied, which may be
    /// fewer than count. Each chunk emptied on the way moves to the spare list.
    /// </summary>
    public int Read(byte[] buffer, int offset, int count)
    {
        int total = 0;
        while (head != null && count != 0)
        {
            int read = head.ReadInto(buffer, offset, count);
            offset += read;
            count -= read;
            total += read;
            available -= read;
            if (head.Used() == 0)
            {
                ByteQueue.BufferChunk chunk = head;
                head = head.Next();
                if (head == null)
                {
                    tail = null;
                }
                chunk.SetNext(spare);
                spare = chunk;
            }
        }
        return total;
    }

    /// <summary>
    /// Consumes only from the head chunk, so count must not exceed the head's unread bytes as
    /// returned by GetReadBuffer.
    /// </summary>
    public void Skip(int count)
    {
        head.Consume(count);
        available -= count;
        if (head.Used() == 0)
        {
            ByteQueue.BufferChunk chunk = head;
            head = head.Next();
            if (head == null)
            {
                tail = null;
            }
            chunk.SetNext(spare);
            spare = chunk;
        }
    }

    public void Clear()
    {
        while (head != null)
        {
            head.Reset();
            ByteQueue.BufferChunk chunk = head;
            head = head.Next();
            if (head == null)
            {
                tail = null;
            }
            chunk.SetNext(spare);
            spare = chunk;
        }
        available = 0;
    }

    public int Count()
    {
        return available;
    }

    internal class BufferChunk
    {
        private const int DefaultSize = 4096;
        private byte[] data;
        private int used;
        private ByteQueue.BufferChunk next;
        private int start;

        public BufferChunk(int size)
        {
            Allocate(size);
        }

        private void Allocate(int size)
        {
            // After a floor of 2048, the size is doubled and rounded up to a multiple of 1024: 100
            // becomes 4096 and 3000 becomes 6144.
            if (size < 2048)
            {
                size = 2048;
            }
            size = (size * 2 + 1023) / 1024 * 1024;
            data = new byte[size];
        }

        public void Produce(int count)
        {
            used += count;
        }

        public bool TryGetWriteBuffer(int size, out byte[] buffer, out int offset)
        {
            // An empty chunk restarts at offset 0 and grows if too small, so a fresh or recycled
            // chunk can always serve the request.
            if (used == 0)
            {
                start = 0;
                if (data.Length < size)
                {
                    Allocate(size);
                }
            }
            if (data.Length - (start + used) < size)
            {
                // With too little room after the data, the unread bytes are moved to the front
                // only when there are fewer than 64 and the space then suffices. For example, a
                // 4096-byte chunk with start 4000, used 50 and size 100 moves 50 bytes and returns
                // offset 50.
                if (used >= 64 || data.Length - used < size)
                {
                    buffer = null;
                    offset = 0;
                    return false;
                }
                Buffer.BlockCopy(data, start, data, 0, used);
                start = 0;
            }
            buffer = data;
            offset = start + used;
            return true;
        }

        public void GetContents(out byte[] buffer, out int offset, out int count)
        {
            buffer = data;
            offset = start;
            count = used;
        }

        public int ReadInto(byte[] buffer, int offset, int count)
        {
            int read = Math.Min(count, used);
            Buffer.BlockCopy(data, start, buffer, offset, read);
            used -= read;
            start += read;
            count -= read;
            offset += read;
            return read;
        }

        public void Consume(int count)
        {
            start += count;
            used -= count;
        }

        public void Reset()
        {
            used = 0;
        }

        public int Used()
        {
            return used;
        }

        public ByteQueue.BufferChunk Next()
        {
            return next;
        }

        public void SetNext(ByteQueue.BufferChunk chunk)
        {
            next = chunk;
        }
    }
}
