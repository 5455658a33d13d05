/*
 * Hands out 1024-byte blocks of an integer offset space to numbered records, tracking which record
 * owns each block and each record's block count and first offset. Allocate scans upward from
 * offset 1024 for enough consecutive unowned blocks and claims them through TryReserve, which
 * updates both dictionaries. Free looks up a record's stored start and releases consecutive blocks
 * from there while they still belong to that record. Offsets are reduced to their block start
 * before any lookup.
 */
using System;
using System.Collections.Generic;

internal class BlockAllocator
{
    private const Int32 BlockSize = 0x400;//1024

    public Int32 Allocate(Int32 size, Int32 owner)
    {
        Int32 resultOffset = BlockSize;
        // Rounds up to whole blocks: size 2500 gives 3 blocks, and size 0 gives 0, so the loop
        // accepts the first offset it checks.
        Int32 range = (Int32)Math.Ceiling(size / (Double)1024);
        while (this.IsRangeFree(resultOffset, range) == false)
        {
            resultOffset += 1024;
        }

        // The end passed is the last byte, size - 1, so 2500 bytes placed at 1024 reserve the
        // blocks at 1024, 2048 and 3072.
        if (this.TryReserve(resultOffset, resultOffset + Math.Max(size - 1, 0), owner))
        {
            return resultOffset;
        }
        throw new CryptoException();
    }

    public Boolean IsRangeFree(Int32 offset, Int32 range)
    {
        Boolean result = true;
        Int32 blockOffset = BlockAllocator.AlignToBlock(offset);
        for (Int32 iterator = 0; iterator < range && result; ++iterator)
        {
            result = this.blockNumbers.ContainsKey(blockOffset) == false;
            blockOffset += 1024;
        }
        return result;
    }

    private void FreeBlock(Int32 offset)
    {
        int blockOffset = BlockAllocator.AlignToBlock(offset);

        this.blockNumbers.Remove(blockOffset);
    }

    /// <summary>
    /// Stops at the first block not owned by record, so only the contiguous run starting at offset
    /// is freed.
    /// </summary>
    public void ReleaseBlocks(Int32 offset, Int32 record)
    {
        while (this.GetOwner(offset) == record)
        {
            this.FreeBlock(offset);
            offset += 1024;
        }
    }

    public void Free(Int32 record)
    {
        KeyValuePair<Int32, Int32> recordAndLength;
        if (this.recordNumbers.TryGetValue(record, out recordAndLength))
        {
            this.ReleaseBlocks(recordAndLength.Value, record);
            this.recordNumbers.Remove(record);
        }
    }

    public Int32 GetExtentSize(Int32 record)
    {
        KeyValuePair<Int32, Int32> rangeOfBlocksWithThisRecord;
        if (this.recordNumbers.TryGetValue(record, out rangeOfBlocksWithThisRecord) == false) { return 0; }
        // Key holds a block count, so the extent is in whole blocks: 3 blocks give 3072.
        return rangeOfBlocksWithThisRecord.Key * BlockAllocator.BlockSize;
    }

    internal static Int32 AlignToBlock(Int32 offset)
    {
        Int32 blockShiftOffset = offset % BlockAllocator.BlockSize;
        offset -= blockShiftOffset;
        return offset;
    }

    private Boolean rangeIsFree(Int32 start, Int32 end, Int32 desiredRecord)
    {
        Boolean offsetIsFree = true;
        Int32 offset = start;

        while (offset <= end)
        {
            offsetIsFree = offsetIsFree && this.GetOwner(offset) == desiredRecord;
            offset += 1024;
        }
        return offsetIsFree;
    }

    /// <summary>
    /// A block with no owner yields 0, because TryGetValue leaves the default value.
    /// </summary>
    public Int32 GetOwner(Int32 offset)
    {
        Int32 record;
        Int32 blockShiftOffset = offset % BlockAllocator.BlockSize;
        Int32 blockOffset = offset - blockShiftOffset;

        this.blockNumbers.TryGetValue(blockOffset, out record);
        return record;
    }

    public Boolean IsAllocated(Int32 offset)
    {
        var record = BlockAllocator.AlignToBlock(offset);
        return this.blockNumbers.ContainsKey(record);
    }

    public Boolean TryReserve(Int32 start, Int32 end, Int32 record)
    {
        start = BlockAllocator.AlignToBlock(start);
        end = BlockAllocator.AlignToBlock(end);
        Int32 blockCount = (end - start) / 1024 + 1;

        if (this.IsRangeFree(start, blockCount) == false)
        {
            // An occupied range still counts as success when every block in it already belongs to
            // record, and nothing is added in that case.
            return this.rangeIsFree(start, end, record);
        }

        KeyValuePair<Int32, Int32> dataOfRecord;
        if (this.recordNumbers.TryGetValue(record, out dataOfRecord) == false)
        {
            dataOfRecord = new KeyValuePair<Int32, Int32>(blockCount, start);
            this.recordNumbers.Add(record, dataOfRecord);
        }
        else
        {
            // A further reservation adds its blocks to the count but keeps the first start offset.
            KeyValuePair<Int32, Int32> newValue = new KeyValuePair<Int32, Int32>(dataOfRecord.Key + (Int32)Math.Ceiling((Double)((end - start + 1) / 1024d)), dataOfRecord.Value);
            this.recordNumbers[record] = newValue;
        }

        Int32 tempOffset = start;
        while (tempOffset <= end)
        {
            this.blockNumbers.Add(tempOffset, record);
            tempOffset += 1024;
        }

        return true;
    }

    /// <summary>
    /// Maps a record to its block count (Key) and first block offset (Value).
    /// </summary>
    private Dictionary<Int32, KeyValuePair<Int32, Int32>> recordNumbers = new Dictionary<Int32, KeyValuePair<Int32, Int32>>();
    /// <summary>
    /// Maps a block's start offset to the record that owns it.
    /// </summary>
    private Dictionary<Int32, Int32> blockNumbers = new Dictionary<Int32, Int32>();
}
