/*
 * Holds a list of range entries, each made of three 16-bit values, and moves them to and from
 * rawData as a 2-byte count followed by 6 bytes per entry. Prepare allocates rawData from GetSize
 * and writes the count and then each entry at 6-byte steps. Restore reads them back and requires
 * the size to match exactly. ReadFields first copies the bytes out of a BinaryAccessor and then
 * parses them; under the Compact context it uses a shorter form with 2 bytes per entry. The Ranges
 * setter keeps count in step with the array, and GetSize and Prepare both depend on that count.
 */
using System;
using System.IO;
using System.Windows.Forms;

internal class RangeListRecord : RecordBase
{
    private const System.Int32 MinimumSize = 2;

    internal const System.Int32 EntrySizeBytes = 6;

    internal const System.Int32 CountSizeBytes = 2;

    private RangeListRecord.RangeEntry[] ranges;

    [FieldLayout(0, 2)]
    private System.UInt16 count;

    public RangeListRecord() : base()
    {
        this.z(27);
    }

    public RangeListRecord(System.Int32 id) : base(id)
    {
        this.z(27);
    }

    public RangeListRecord(Stream input, out System.Int32 length) : base(input, out length)
    {
        this.z(27);
    }

    internal override System.Int32 GetSize(SerializationContext context)
    {
        // Example: three entries need 2 + 6*3 = 20 bytes, and zero entries need only the 2-byte
        // count.
        return 2 + 6 * count;
    }

    public override void Prepare(SerializationContext context)
    {

        rawData = new System.Byte[GetSize(SerializationContext.Default2)];
        a(0, count);
        // dataSize is the write cursor here. It ends at 2 + 6*count, which equals the length of
        // the allocated buffer.
        dataSize = 2;
        for (System.Int32 index = 0; index < count; index++)
        {

            // Each entry fills a 6-byte slot starting at dataSize, with first, last and stride at
            // +0, +2 and +4.
            a(dataSize, ranges[index].FirstIndex());
            a(dataSize + 2, ranges[index].LastIndex());
            a(dataSize + 4, ranges[index].Stride());
            dataSize += 6;
        }
    }

    public override void Restore()
    {

        // Fewer than two bytes cannot hold the count, so the record is rejected before position 0
        // is read.
        if (dataSize < CountSizeBytes)
        {
            throw new DataException();
        }

        count = this.q(0);
        // Rejects a count larger than the data can hold. Example: count 3 needs 2 + 18 = 20 bytes,
        // so a dataSize of 19 throws.
        if (CountSizeBytes + EntrySizeBytes * count > dataSize)
        {
            throw new DataException();
        }
        ranges = new RangeListRecord.RangeEntry[count];

        System.Int32 position = 2;
        for (System.Int32 index = 0; index < count; index++)
        {
            ushort first = this.q(position);
            ushort last = this.q(position + 2);
            ushort stride = this.q(position + 4);
            ranges[index] = new RangeListRecord.RangeEntry(first, last, stride);
            position += 6;
        }

        // Trailing bytes after the last entry are also rejected, so dataSize must equal exactly 2
        // + 6*count. With count 3, a dataSize of 22 passes the check above but fails here.
        if (position != dataSize)
        {
            throw new DataException();
        }
    }

    public override void ReadFields(BinaryAccessor source, System.Int32 offset, Int32 length, SerializationContext context)
    {

        // rawData and dataSize are set before any validation, so the copied bytes stay in place
        // even when an exception follows.
        rawData = new Byte[length];
        dataSize = length;
        source.WriteBytes(offset, rawData, 0, length);

        if (length < CountSizeBytes)
        {
            throw new DataException();
        }

        // Compact input carries only one 2-byte value per entry. Each value becomes an entry's
        // first value, with last set to 1 and stride to 65535.
        if (context == SerializationContext.Compact)
        {

            count = this.q(0);
            // Example: count 4 needs 2 + 8 = 10 bytes in the compact form, against 26 bytes in the
            // full form.
            if (CountSizeBytes + 2 * count > length)
            {
                throw new DataException();
            }
            ranges = new RangeListRecord.RangeEntry[count];

            for (int position = 2, index = 0; index < count; position += 2)
            {

                ushort first = this.q(position);
                ranges[index] = new RangeListRecord.RangeEntry(first, 1, 65535);
                index++;
            }

            return;
        }

        count = this.q(0);
        if (CountSizeBytes + EntrySizeBytes * count > length)
        {
            throw new DataException();
        }
        ranges = new RangeListRecord.RangeEntry[count];

        // Unlike Restore, this path does not reject trailing bytes after the last entry.
        for (System.Int32 position = 2, index = 0; index < count; position += 6)
        {
            System.UInt16 first = this.q(position);
            System.UInt16 last = this.q(position + 2);
            System.UInt16 stride = this.q(position + 4);
            ranges[index] = new RangeListRecord.RangeEntry(first, last, stride);
            index++;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override System.Int32 GetFixedSize()
    {
        // Only the 2-byte count has a fixed size; the rest grows by 6 bytes per entry.
        return 2;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public RangeListRecord.RangeEntry[] Ranges()
    {
        return ranges;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Ranges(RangeListRecord.RangeEntry[] value)
    {

        // Replacing ranges also updates count. Passing null leaves ranges null with count 0, so
        // GetSize returns 2 and Prepare writes no entries.
        ranges = value;
        RangeListRecord record = this;
        if (value == null)
        {
            System.UInt16 empty;
            empty = 0;
            record.count = empty;
            return;
        }

        System.UInt16 length;
        // The cast keeps only 16 bits, so an array of more than 65535 entries records a wrapped
        // count.
        length = (System.UInt16)value.Length;

        record.count = length;
    }

    /// <summary>
    /// A mutable triple of 16-bit values. Clone copies member by member, and because all three
    /// fields are value types the copy is independent.
    /// </summary>
    internal class RangeEntry : System.ICloneable
    {
        public RangeEntry()
        {
        }

        public RangeEntry(System.UInt16 first, System.UInt16 last, System.UInt16 stride)
        {

            firstIndex = first;
            lastIndex = last;
            this.stride = stride;
        }

        public System.Object Clone()
        {
            return this.MemberwiseClone();
        }
        private System.UInt16 stride;

        private System.UInt16 firstIndex;

        private System.UInt16 lastIndex;

        [System.Runtime.CompilerServices.SpecialName]
        public System.UInt16 Stride()
        {
            return stride;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void Stride(System.UInt16 value)
        {
            stride = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.UInt16 FirstIndex()
        {
            return firstIndex;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void FirstIndex(System.UInt16 value)
        {
            firstIndex = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.UInt16 LastIndex()
        {
            return lastIndex;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void LastIndex(System.UInt16 value)
        {
            lastIndex = value;
        }
    }
}
