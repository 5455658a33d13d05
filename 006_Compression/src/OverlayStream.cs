/*
 * Presents a growable random-access byte buffer that keeps its first 131072 bytes in fixed
 * 8192-byte arrays and puts everything past that in a MemoryStream. Read, Write and SetLength
 * split each request at the memory limit. The part below the limit goes to the nested BlockStore,
 * and the rest goes to the overflow stream at position minus the limit. The outer class keeps its
 * own logical length, while BlockStore tracks only how much of the in-memory part is valid and
 * zero-fills any gap it grows over.
 */
using System.IO;
using System;
using Valrozo.Documents.Compression;
internal class OverlayStream : RandomAccessStream
{
    private BlockStore blocks;
    /// <summary>
    /// Where the overflow stream's position is believed to be, in overflow coordinates, so
    /// sequential reads and writes can skip setting Position.
    /// </summary>
    private long overflowPosition;
    /// <summary>
    /// Created on first need; stream byte p lives at overflow offset p minus the memory limit.
    /// </summary>
    private Stream overflow;
    private long length;
    public OverlayStream()
    {
        // 131072 / 8192 gives 16 blocks: the first block plus 15 in the blocks array.
        blocks = new BlockStore(8192, 131072);
    }
    /// <summary>
    /// Releases the overflow stream and clears the field, so a later Write or SetLength past the
    /// limit creates a fresh, empty one.
    /// </summary>
    protected override void Close()
    {
        if (overflow != null)
        {
            overflow.Close();
            overflow = null;
        }
        base.Close();
    }
    /// <summary>
    /// Returns fewer than count bytes when the data ends or no overflow exists; callers see a short
    /// count, not an error.
    /// </summary>
    internal override int Read(long position, byte[] buffer, int offset, int count)
    {
        int read = 0;
        // BlockStore serves bytes only up to its own length. For example, a read at 130000 for
        // 5000 bytes with a full in-memory part takes 1072 bytes here and 3928 from overflow
        // offset 0.
        if (position < blocks.MemoryLimit)
        {
            read = blocks.ReadBlocks(position, buffer, offset, count);
            offset += read;
            count -= read;
            position += read;
        }
        // If position is still below the limit, the in-memory data ended early, and the read stops
        // there rather than skipping into overflow.
        if (count == 0 || position < blocks.MemoryLimit || overflow == null)
        {
            return read;
        }
        if (overflowPosition != position - blocks.MemoryLimit)
        {
            overflow.Position = position - blocks.MemoryLimit;
        }
        int overflowRead = overflow.Read(buffer, offset, count);
        // Records where the read left the overflow stream so the next contiguous read needs no
        // seek.
        overflowPosition = position - blocks.MemoryLimit + overflowRead;
        return read + overflowRead;
    }
    internal override void SetLength(long value)
    {
        length = value;
        // Growing past the limit first fills the in-memory part to full size so the two regions
        // stay contiguous.
        if (value > blocks.MemoryLimit)
        {
            blocks.SetLength(blocks.MemoryLimit);
            if (overflow == null)
            {
                overflow = new MemoryStream();
                overflowPosition = 0L;
            }
            overflow.SetLength(value - blocks.MemoryLimit);
            // Resyncs the cached position with the stream, since the resize may have moved it.
            overflowPosition = overflow.Position;
        }
        else
        {
            blocks.SetLength(value);
            // Shrinking below the limit empties the overflow but keeps the stream for reuse.
            if (overflow != null)
            {
                overflow.SetLength(0L);
                overflowPosition = overflow.Position;
            }
        }
    }
    internal override void Write(long position, byte[] buffer, int offset, int count)
    {
        if (position < blocks.MemoryLimit)
        {
            int written = blocks.WriteBlocks(position, buffer, offset, count);
            offset += written;
            count -= written;
            position += written;
            // The logical length grows only when a write ends past it; overwriting existing data
            // leaves it unchanged.
            if (position > length)
            {
                length = position;
            }
        }
        if (count == 0)
        {
            return;
        }
        if (overflow == null)
        {
            overflow = new MemoryStream();
            overflowPosition = 0L;
        }
        // Pads the in-memory part to the limit with zeros, which does nothing when it is already
        // full. A write that starts beyond the limit therefore leaves no short region in front of
        // the overflow data.
        blocks.SetLength(blocks.MemoryLimit);
        // Seeks only when the cached position differs; for example, a write at 140000 targets
        // overflow offset 8928.
        if (overflowPosition != position - blocks.MemoryLimit)
        {
            overflow.Position = position - blocks.MemoryLimit;
        }
        overflow.Write(buffer, offset, count);
        position += count;
        overflowPosition = position - blocks.MemoryLimit;
        if (position > length)
        {
            length = position;
        }
    }
    /// <summary>
    /// The logical size kept by this class; it is not read back from either store.
    /// </summary>
    internal override long Length
    {
        get
        {
            return length;
        }
    }
    /// <summary>
    /// Maps a position p below 8192 to firstBlock[p], and any other p to blocks[(p-8192)/8192] at
    /// offset (p-8192)%8192. Arrays are allocated only when written or grown over.
    /// </summary>
    private struct BlockStore
    {
        private int memoryLimit;
        private int blockSize;
        /// <summary>
        /// Count of valid in-memory bytes, never above MemoryLimit.
        /// </summary>
        private long length;
        private byte[] firstBlock;
        /// <summary>
        /// Holds (MemoryLimit - BlockSize) / BlockSize entries, 15 here; a null entry is a block
        /// not yet touched.
        /// </summary>
        private byte[][] blocks;
        internal BlockStore(int blockSize, int memoryLimit)
        {
            this.blockSize = blockSize;
            this.memoryLimit = memoryLimit;
            length = 0L;
            firstBlock = null;
            blocks = null;
        }
        public int MemoryLimit
        {
            get
            {
                return memoryLimit;
            }
        }
        public int BlockSize
        {
            get
            {
                return blockSize;
            }
        }
        public int ReadBlocks(long position, byte[] buffer, int offset, int count)
        {
            int read = 0;
            // Reads stop at length, not at MemoryLimit, so bytes past length are never returned.
            if (position >= length)
            {
                return 0;
            }
            while (count != 0 && position < length)
            {
                int firstCount, index, blockOffset;
                if (position < BlockSize)
                {
                    firstCount = (int)System.Math.Min(BlockSize - position, length - position);
                    if (count < firstCount)
                    {
                        firstCount = count;
                    }
                    System.Buffer.BlockCopy(firstBlock, (int)position, buffer, offset, firstCount);
                    offset += firstCount;
                    count -= firstCount;
                    position += firstCount;
                    read += firstCount;
                    continue;
                }
                // For example, position 20000 gives index (20000-8192)/8192 = 1 and blockOffset
                // 11808 % 8192 = 3616.
                index = (int)((position - BlockSize) / BlockSize);
                blockOffset = (int)((position - BlockSize) % BlockSize);
                int chunk = (int)System.Math.Min(BlockSize - blockOffset, length - position);
                if (count < chunk)
                {
                    chunk = count;
                }
                System.Buffer.BlockCopy(blocks[index], blockOffset, buffer, offset, chunk);
                offset += chunk;
                count -= chunk;
                position += chunk;
                read += chunk;
            }
            return read;
        }
        public int WriteBlocks(long position, byte[] buffer, int offset, int count)
        {
            // Zero-fills the gap between the old end and the write position first, so skipped
            // bytes read back as zero.
            if (position > length)
            {
                SetLength(position);
            }
            // Returns 0 for writes at or past the limit, leaving the caller to send all of it to
            // overflow.
            if (position >= MemoryLimit)
            {
                return 0;
            }
            int written = 0;
            while (count != 0 && position < MemoryLimit)
            {
                int firstCount, index, blockOffset, chunk;
                if (position < BlockSize)
                {
                    if (firstBlock == null)
                    {
                        firstBlock = new byte[BlockSize];
                    }
                    firstCount = (int)System.Math.Min(BlockSize - position, count);
                    System.Buffer.BlockCopy(buffer, offset, firstBlock, (int)position, firstCount);
                    offset += firstCount;
                    count -= firstCount;
                    position += firstCount;
                    written += firstCount;
                    continue;
                }
                if (blocks == null)
                {
                    // Allocated lazily on the first write past the first block.
                    blocks = new byte[(MemoryLimit - BlockSize) / BlockSize][];
                }
                index = (int)((position - BlockSize) / BlockSize);
                blockOffset = (int)((position - BlockSize) % BlockSize);
                if (blocks[index] == null)
                {
                    blocks[index] = new byte[BlockSize];
                }
                chunk = System.Math.Min(BlockSize - blockOffset, count);
                System.Buffer.BlockCopy(buffer, offset, blocks[index], blockOffset, chunk);
                offset += chunk;
                count -= chunk;
                position += chunk;
                written += chunk;
            }
            if (position > length)
            {
                length = position;
            }
            return written;
        }
        /// <summary>
        /// Shrinking only lowers length and keeps the bytes. Growing clears the newly covered range
        /// first, so stale data from before a shrink never reappears. Growth stops at MemoryLimit,
        /// so a larger value leaves length at the limit.
        /// </summary>
        public void SetLength(long value)
        {
            if (length >= value)
            {
                length = value;
                return;
            }
            while (length < value && length < MemoryLimit)
            {
                if (length < BlockSize)
                {
                    int firstCount = (int)System.Math.Min(BlockSize - length, value - length);
                    if (firstBlock == null)
                    {
                        firstBlock = new byte[BlockSize];
                    }
                    System.Array.Clear(firstBlock, (int)length, firstCount);
                    length += firstCount;
                    continue;
                }
                int index = (int)((length - BlockSize) / BlockSize);
                int blockOffset = (int)((length - BlockSize) % BlockSize);
                int chunk = (int)System.Math.Min(BlockSize - blockOffset, value - length);
                if (blocks == null)
                {
                    blocks = new byte[(MemoryLimit - BlockSize) / BlockSize][];
                }
                if (blocks[index] == null)
                {
                    blocks[index] = new byte[BlockSize];
                }
                System.Array.Clear(blocks[index], blockOffset, chunk);
                length += chunk;
            }
        }
    }
}
