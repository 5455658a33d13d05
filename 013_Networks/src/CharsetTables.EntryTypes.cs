/*
 * Declares the records the charset tables are built from. Entry pairs a 16-bit code page key with
 * its Range array and several flags. Range maps a contiguous character span to a start offset in a
 * shared byte buffer, plus a bit mask. CharacterMapper matches Entry.Key and walks the ranges in
 * order.
 */
using System;

internal partial class CharsetTables
{
    protected struct Entry
    {
        public ushort Key;

        public CharsetTables.Range[] Ranges;

        public CharsetTables.EntryKind Kind;

        public bool IsLeaf;

        public bool IsFallback;

        public uint Flags;

        public ushort Offset;

        public Entry(ushort key, CharsetTables.EntryKind kind, bool isLeaf, bool isFallback, uint flags, ushort offset, CharsetTables.Range[] ranges)
        {
            this.Key = key;
            this.Kind = kind;
            this.IsLeaf = isLeaf;
            this.IsFallback = isFallback;
            this.Flags = flags;
            this.Offset = offset;
            this.Ranges = ranges;
        }
    }

    protected struct Range
    {
        public ushort Start;

        public ushort End;

        /// <summary>
        /// Offset of the byte for Start. The character ch uses Index plus ch minus Start, and 65535
        /// means the range has no bytes.
        /// </summary>
        public ushort Index;

        /// <summary>
        /// CharacterMapper returns true when a character's byte has none of these bits set.
        /// </summary>
        public byte Mask;

        public Range(ushort start, ushort end, ushort index, byte mask)
        {
            this.Start = start;
            this.End = end;
            this.Index = index;
            this.Mask = mask;
        }
    }

    protected enum EntryKind
    {
        Alpha = 0,
        Beta = 1,
        Gamma = 2,
        Delta = 3,
    }
}
