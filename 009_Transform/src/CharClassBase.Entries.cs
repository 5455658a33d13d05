internal partial class CharClassBase
{
    public CharClassBase()
    {
    }

    /// <summary>
    /// One category record; the matching code reads only Id and Ranges, whose spans it expects in
    /// ascending order and non-empty.
    /// </summary>
    protected struct CategoryEntry
    {
        public ushort Id;
        public RangeSpan[] Ranges;
        public Kind Kind;
        public bool Inverted;
        public bool Compact;
        public uint Mask;
        public ushort Offset;

        public CategoryEntry(ushort id, Kind kind, bool inverted, bool compact, uint mask, ushort offset, RangeSpan[] ranges)
        {
            this.Id = id;
            this.Kind = kind;
            this.Inverted = inverted;
            this.Compact = compact;
            this.Mask = mask;
            this.Offset = offset;
            this.Ranges = ranges;
        }
    }

    /// <summary>
    /// Inclusive span Low..High; Offset indexes PayloadBytes for the character at Low, 65535 means
    /// no payload, and Mask picks the bit tested in each byte.
    /// </summary>
    protected struct RangeSpan
    {
        public ushort Low;
        public ushort High;
        public ushort Offset;
        public byte Mask;

        public RangeSpan(ushort low, ushort high, ushort offset, byte mask)
        {
            this.Low = low;
            this.High = high;
            this.Offset = offset;
            this.Mask = mask;
        }
    }

    /// <summary>
    /// Four kinds, valued 0 to 3.
    /// </summary>
    protected enum Kind
    {
        First = 0,
        Second = 1,
        Third = 2,
        Fourth = 3,
    }
}
