/// <summary>
/// Stores a 2-byte entry count followed by that many entries, each a RangeEntry whose constructor
/// puts sheet, firstRow and lastRow into startCode, endCode and mappedValue. GetSize is 2 + 6 *
/// count, so three entries take 20 bytes; WriteFields writes the count, then each entry's start,
/// end and mapped value as 16-bit words, adding 6 to dataSize per entry. ReadFields reads that
/// 6-byte layout only in the Compact context; otherwise each entry is one 16-bit sheet value given
/// row bounds 1 and 65535. Setting Entries also sets count to the array length, or 0 for null.
/// </summary>
internal class RangeTableRecord : RecordBase2
{
    /// <summary> Specifies the size, in bytes, of internal structure. </summary>
    internal const int HeaderSize = 2;

    /// <summary> Specifies the size, in bytes, of one entry. </summary>
    internal const int EntrySize = 6;
    private RangeTableRecord.RangeEntry[] entries;

    /// <summary> Internal to object record body content.  </summary> 
    [FieldLayout(0, 2)]
    private ushort count;

    public RangeTableRecord()
    {
        // Set Record ID
        this.z(26);
    }

    public RangeTableRecord(int obid)
        : base(obid)
    {
        // Set Record ID
        this.z(26);
    }

    public RangeTableRecord(System.IO.Stream input, out int count)
        : base(input, out count)
    {
        // Set Record ID
        this.z(26);
    }

    internal override int GetSize(SerializationContext context)
    {
        return (2 + 6 * this.count);
    }

    public override void WriteFields(BinaryAccessor writer, int startpos, SerializationContext context)
    {
        writer.WriteUInt16(startpos, this.count);
        base.dataSize = 2;
        for (var i = 0; i < this.count; i++)
        {
            writer.WriteUInt16(startpos + base.dataSize, this.entries[i].StartCode());
            writer.WriteUInt16(startpos + base.dataSize + 2, (ushort)this.entries[i].EndCode());
            writer.WriteUInt16(startpos + base.dataSize + 4, (ushort)this.entries[i].MappedValue());
            base.dataSize += 6;
        }
    }

    public override void ReadFields(BinaryAccessor reader, int startpos, int endpos, SerializationContext context)
    {
        if (context == SerializationContext.Compact)
        {
            this.count = reader.ReadUInt16(startpos);
            this.entries = new RangeTableRecord.RangeEntry[this.count];
            startpos += 2;
            for (var i = 0; i < this.count; i++)
            {
                var sheet = reader.ReadUInt16(startpos);
                var firstRow = reader.ReadUInt16(startpos + 2);
                var lastRow = reader.ReadUInt16(startpos + 4);
                this.entries[i] = new RangeTableRecord.RangeEntry(sheet, firstRow, lastRow);
                startpos += 6;
            }
        }
        else
        {
            this.count = reader.ReadUInt16(startpos);
            this.entries = new RangeTableRecord.RangeEntry[this.count];
            startpos += 2;
            for (var j = 0; j < this.count; j++)
            {
                var sheet = reader.ReadUInt16(startpos);
                this.entries[j] = new RangeTableRecord.RangeEntry(sheet, 1, 65535);
                startpos += 2;
            }
        }
    }

    internal override int GetFixedSize()
    {
        return 2;
    }

    public RangeTableRecord.RangeEntry[] Entries()
    {
        return this.entries;
    }

    public void Entries(RangeTableRecord.RangeEntry[] value)
    {
        this.entries = value;
        ushort length;
        if (value == null)
        {
            length = 0;
        }
        else
        {
            length = (ushort)value.Length;
        }
        this.count = length;
    }

    internal class RangeEntry : System.ICloneable
    {
        private uint mappedValue;

        private uint endCode;

        private ushort startCode;

        public RangeEntry()
        {
        }

        public RangeEntry(ushort sheet, ushort firstRow, ushort lastRow)
        {
            this.startCode = sheet;
            this.endCode = firstRow;
            this.mappedValue = lastRow;
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public ushort StartCode()
        {
            return this.startCode;
        }

        public void StartCode(ushort value)
        {
            this.startCode = value;
        }

        public uint MappedValue()
        {
            return this.mappedValue;
        }

        public void MappedValue(uint value)
        {
            this.mappedValue = value;
        }

        public uint EndCode()
        {
            return this.endCode;
        }

        public void EndCode(uint value)
        {
            this.endCode = value;
        }
    }
}
