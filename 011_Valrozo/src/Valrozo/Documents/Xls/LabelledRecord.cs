/*
 * Maps a record with a 20-byte header followed by a text label between its fields and a byte
 * buffer. The header holds a 32-bit id and eight 16-bit words: weight, a flag word at offset 6,
 * depth, width, height, position, kind and the label length. Bits 0 to 5 of the flag word are also
 * exposed as six bools. WriteFields writes the header and then the label, and ReadFields reads the
 * same layout back, taking the label's character count from offset 18.
 */
using System;
using System.IO;
namespace Valrozo.Documents.Xls
{
    internal class LabelledRecord : RecordBase2
    {
        private const int HeaderSize = 20;
        [FieldLayout(6, 4, FieldKind.Packed)]
        private bool isMarked;
        [FieldLayout(6, 5, FieldKind.Packed)]
        private bool isPinned;
        [FieldLayout(6, 1, FieldKind.Packed)]
        private bool isSealed;
        [FieldLayout(6, 3, FieldKind.Packed)]
        private bool isCached;
        [FieldLayout(6, 2, FieldKind.Packed)]
        private bool isShared;
        [FieldLayout(6, 0, FieldKind.Packed)]
        private bool isTemporary;
        [FieldLayout(0, 4, true)]
        private int id;
        private string label;
        [FieldLayout(10, 2)]
        private ushort width;
        [FieldLayout(12, 2)]
        private ushort height;
        [FieldLayout(6, 2)]
        private ushort flags;
        [FieldLayout(8, 2)]
        private ushort depth;
        [FieldLayout(14, 2)]
        private ushort position;
        [FieldLayout(16, 2)]
        private ushort kind;
        [FieldLayout(4, 2)]
        private ushort weight;
        /// <summary>
        /// Character count of label, written at offset 18 and used by ReadFields to know how much
        /// text follows the header.
        /// </summary>
        [FieldLayout(18, 2)]
        private ushort labelLength;
        public LabelledRecord()
        {
            this.z(198);
        }
        public LabelledRecord(int value)
            : base(value)
        {
            this.z(198);
        }
        public LabelledRecord(Stream stream, out int bytesRead)
            : base(stream, out bytesRead)
        {
            this.z(198);
        }
        /// <summary>
        /// Throws ArgumentNullException when range is null and otherwise does nothing; the range is
        /// not stored.
        /// </summary>
        public void EnsureNotNull(CellRange range)
        {
            int key = 19;
            if (range == null)
            {
                throw new ArgumentNullException(Module.Decode("", key));
            }
        }
        internal override int GetSize(SerializationContext context)
        {
            // Header plus one per label character plus 1; a label "abc" gives 20 + 3 + 1 = 24.
            // Requires label to be non-null.
            return 20 + label.Length + 1;
        }
        /// <summary>
        /// dataSize comes from how far offset moved, so it reflects the bytes WriteStringWithFlag
        /// actually wrote rather than what GetSize computed.
        /// </summary>
        public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
        {
            int start = offset;
            accessor.WriteInt32(offset, id);
            accessor.WriteUInt16(offset + 4, this.weight);
            // The flag word is written before the six bools so that the bools overwrite bits 0 to
            // 5, while bits 6 to 15 keep the values from flags.
            accessor.WriteUInt16(offset + 6, flags);
            accessor.WriteBool(offset + 6, isTemporary, 0);
            accessor.WriteBool(offset + 6, isSealed, 1);
            accessor.WriteBool(offset + 6, isShared, 2);
            accessor.WriteBool(offset + 6, isCached, 3);
            accessor.WriteBool(offset + 6, isMarked, 4);
            accessor.WriteBool(offset + 6, isPinned, 5);
            accessor.WriteUInt16(offset + 8, depth);
            accessor.WriteUInt16(offset + 10, width);
            accessor.WriteUInt16(offset + 12, height);
            accessor.WriteUInt16(offset + 14, position);
            accessor.WriteUInt16(offset + 16, kind);
            accessor.WriteUInt16(offset + 18, labelLength);
            offset += 20;
            // The label goes straight after the 20-byte header.
            accessor.WriteStringWithFlag(ref offset, label, false);
            dataSize = offset - start;
        }
        public override void ReadFields(BinaryAccessor accessor, int offset, int size, SerializationContext context)
        {
            id = accessor.ReadInt32(offset);
            this.weight = accessor.ReadUInt16(offset + 4);
            // flags keeps the whole word, so GetFlags returns bits 0 to 5 too even though they are
            // also decoded into the bools.
            flags = accessor.ReadUInt16(offset + 6);
            isTemporary = accessor.HasBit(offset + 6, 0);
            isSealed = accessor.HasBit(offset + 6, 1);
            isShared = accessor.HasBit(offset + 6, 2);
            isCached = accessor.HasBit(offset + 6, 3);
            isMarked = accessor.HasBit(offset + 6, 4);
            isPinned = accessor.HasBit(offset + 6, 5);
            depth = accessor.ReadUInt16(offset + 8);
            width = accessor.ReadUInt16(offset + 10);
            height = accessor.ReadUInt16(offset + 12);
            position = accessor.ReadUInt16(offset + 14);
            kind = accessor.ReadUInt16(offset + 16);
            labelLength = accessor.ReadUInt16(offset + 18);
            offset += 20;
            int consumed;
            // labelLength from the header tells ReadEncodedString how much to read; the consumed
            // count is not used, as nothing follows the label.
            label = accessor.ReadEncodedString(offset, labelLength, out consumed, false);
        }
        public ushort GetWidth()
        {
            return width;
        }
        public void SetWidth(ushort value)
        {
            width = value;
        }
        public ushort GetHeight()
        {
            return height;
        }
        public void SetHeight(ushort value)
        {
            height = value;
        }
        public bool GetIsMarked()
        {
            return isMarked;
        }
        public void SetIsMarked(bool value)
        {
            isMarked = value;
        }
        public bool GetIsPinned()
        {
            return isPinned;
        }
        public void SetIsPinned(bool value)
        {
            isPinned = value;
        }
        public bool GetIsSealed()
        {
            return isSealed;
        }
        public void SetIsSealed(bool value)
        {
            isSealed = value;
        }
        public bool GetIsCached()
        {
            return isCached;
        }
        public void SetIsCached(bool value)
        {
            isCached = value;
        }
        public bool GetIsShared()
        {
            return isShared;
        }
        public void SetIsShared(bool value)
        {
            isShared = value;
        }
        public bool GetIsTemporary()
        {
            return isTemporary;
        }
        public void SetIsTemporary(bool value)
        {
            isTemporary = value;
        }
        /// <summary>
        /// No matching setter; the word changes only through ReadFields, while the six bools are
        /// set separately and merged in on write.
        /// </summary>
        public ushort GetFlags()
        {
            return flags;
        }
        public ushort GetDepth()
        {
            return depth;
        }
        public void SetDepth(ushort value)
        {
            depth = value;
        }
        public int GetId()
        {
            return id;
        }
        public void SetId(int value)
        {
            id = value;
        }
        /// <summary>
        /// Returns the word at offset 14, the position field; there is no setter, so it changes
        /// only through ReadFields.
        /// </summary>
        public ushort GetOffset()
        {
            return position;
        }
        /// <summary>
        /// Casts the raw word at offset 16 to PatternFlags; a value with no named member passes
        /// through as that number.
        /// </summary>
        public PatternFlags GetKind()
        {
            return (PatternFlags)kind;
        }
        public void SetKind(PatternFlags value)
        {
            kind = (ushort)value;
        }
        public ushort GetWeight()
        {
            return this.weight;
        }
        public void SetWeight(ushort value)
        {
            this.weight = value;
        }
        public string GetLabel()
        {
            return label;
        }
        /// <summary>
        /// Rejects null, which keeps GetSize from meeting a null label after this call, then sets
        /// labelLength to the character count; the ushort cast keeps only the low 16 bits of longer
        /// lengths.
        /// </summary>
        public void SetLabel(string value)
        {
            int key = 14;
            if (value == null)
            {
                throw new ArgumentNullException(Module.Decode("", key));
            }
            label = value;
            labelLength = (ushort)label.Length;
        }
        public ushort GetLabelLength()
        {
            return labelLength;
        }
    }
}
