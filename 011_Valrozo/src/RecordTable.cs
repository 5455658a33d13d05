/*
 * Serializes a table of six-byte entries, each holding a tag, a major and a minor, behind a
 * two-byte count. FindOrAddRecord and FindRecordIndex search the entries linearly. Additions grow
 * the array by one copy and keep the count in step. Prepare lays the count and entries into
 * rawData. ReadFields checks the length against the count and rebuilds the entries, except in
 * Compact context.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

internal class RecordTable : RecordBase
{
    private const int HeaderSize = 2;

    internal const int FormatVersion = 1370;

    [FieldLayout(0, 2)]
    private ushort recordCount;

    /// <summary>
    /// Entries laid out after the count, six bytes each. Null until set or read.
    /// </summary>
    private RecordTable.Record[] records;

    public RecordTable()
    {
        this.z(23);
    }

    public RecordTable(int A_0) : base(A_0)
    {
        this.z(23);
    }

    public RecordTable(Stream A_0, out int A_1) : base(A_0, out A_1)
    {
        this.z(23);
    }

    /// <summary>
    /// An entry matches only when all three of tag, major and minor are equal. The index of the
    /// first match is returned.
    /// </summary>
    public int FindOrAddRecord(int A_0, int A_1, int A_2)
    {
        if (this.records != null)
        {
            int count = this.records.Length;
            for (int i = 0; i < count; i++)
            {
                RecordTable.Record record = this.records[i];
                if (record.Tag() == A_0 && record.Major() == A_1 && record.Minor() == A_2)
                {
                    return i;
                }
            }
        }
        // With no match, the array is copied into one a slot longer. With two entries the new one
        // lands at index 2, and 2 is returned.
        RecordTable.Record added = new RecordTable.Record(A_0, A_1, A_2);
        RecordTable.Record[] current = this.Records();
        int size = (current != null) ? (current.Length + 1) : 1;
        RecordTable.Record[] result = new RecordTable.Record[size];
        if (current != null)
        {
            current.CopyTo(result, 0);
            result[current.Length] = added;
        }
        else
        {
            result[0] = added;
        }
        this.Records(result);
        return result.Length - 1;
    }

    /// <summary>
    /// Matches on tag alone and returns the first hit. Returns -1 when there are no entries or no
    /// match.
    /// </summary>
    public int FindRecordIndex(int A_0)
    {
        if (this.records == null)
        {
            return -1;
        }
        int count = this.records.Length;
        for (int i = 0; i < count; i++)
        {
            if (this.records[i].Tag() == A_0)
            {
                return i;
            }
        }
        return -1;
    }

    internal override int GetSize(SerializationContext A_0)
    {
        // Two bytes of count plus six per entry, so three entries give 20.
        int size = (this.records != null) ? (this.records.Length * 6) : 0;
        return 2 + size;
    }

    public override void Prepare(SerializationContext A_0)
    {
        this.dataSize = this.GetSize(SerializationContext.Default2);
        this.rawData = new byte[this.dataSize];
        // Offset 0 holds the count, then each entry takes six bytes: tag, major, minor.
        this.a(0, this.recordCount);
        if (this.records == null)
        {
            return;
        }
        int offset = 2;
        int count = this.records.Length;
        for (int i = 0; i < count; i++)
        {
            this.a(offset, this.records[i].Tag());
            this.a(offset + 2, this.records[i].Major());
            this.a(offset + 4, this.records[i].Minor());
            offset += 6;
        }
    }

    public override void Restore()
    {
        // Only the count is read back from offset 0; the entries array is left unchanged.
        this.recordCount = this.q(0);
    }

    public override void ReadFields(BinaryAccessor A_0, int A_1, int A_2, SerializationContext A_3)
    {
        this.rawData = new byte[A_2];
        this.dataSize = A_2;
        A_0.WriteBytes(A_1, this.rawData, 0, A_2);
        // In Compact context the bytes are kept but not parsed into entries.
        if (A_3 != SerializationContext.Compact)
        {
            this.a8();
            // The length must match the count exactly. A count of 3 needs 20 bytes; anything else
            // throws DataException.
            if (this.dataSize != this.recordCount * 6 + 2)
            {
                throw new DataException();
            }
            this.records = new RecordTable.Record[(int)this.recordCount];
            int offset = 2;
            for (int i = 0; i < this.recordCount; i++)
            {
                // Each entry reads its tag, major and minor at offsets 0, 2 and 4 of its six-byte
                // slot.
                this.records[i] = new RecordTable.Record(this.q(offset), this.q(offset + 2), this.q(offset + 4));
                offset += 6;
            }
        }
        // When t() is false, the buffer is replaced by an empty one and p(true) is called, after
        // any parsing above.
        if (!this.t())
        {
            this.rawData = new byte[0];
            this.p(true);
        }
    }

    internal override int GetFixedSize()
    {
        return 2;
    }

    public ushort RecordCount()
    {
        return this.recordCount;
    }

    public void RecordCount(ushort A_0)
    {
        this.recordCount = A_0;
    }

    public RecordTable.Record[] Records()
    {
        return this.records;
    }

    public void Records(RecordTable.Record[] A_0)
    {
        this.records = A_0;
        // The cast to ushort fits the count into the two-byte header field.
        this.recordCount = (ushort)this.records.Length;
    }

    internal class Record
    {
        internal const int RecordSize = 6;

        private ushort major;

        private ushort minor;

        private ushort tag;

        /// <summary>
        /// Arguments come in the order tag, major, minor. Each is cast to ushort, so values above
        /// 65535 wrap.
        /// </summary>
        public Record(int A_0, int A_1, int A_2)
        {
            this.Major((ushort)A_1);
            this.Minor((ushort)A_2);
            this.Tag((ushort)A_0);
        }

        public ushort Major()
        {
            return this.major;
        }

        public void Major(ushort A_0)
        {
            this.major = A_0;
        }

        public ushort Minor()
        {
            return this.minor;
        }

        public void Minor(ushort A_0)
        {
            this.minor = A_0;
        }

        public ushort Tag()
        {
            return this.tag;
        }

        public void Tag(ushort A_0)
        {
            this.tag = A_0;
        }
    }
}
