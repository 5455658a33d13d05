/*
 * Holds a start, a length, a low and a high value and a flag word. WriteFields always emits the
 * 14-byte layout with 32-bit start and length. ReadFields also accepts a 10-byte Compact layout
 * where those two are 16-bit. After either read, high is forced above low, and GetMinSize returns
 * 10 or 14 depending on ax(), matching the two layouts.
 */
using System.IO;
namespace Valrozo.Documents.Xls
{
    internal class SensorRecord : RecordBase2
    {
        private const int FullSize = 14;
        [FieldLayout(0, 4, true)]
        private int start;
        [FieldLayout(4, 4, true)]
        private int length;
        [FieldLayout(8, 2)]
        private ushort low;
        [FieldLayout(10, 2)]
        private ushort high;
        [FieldLayout(12, 2)]
        private ushort flags;
        public SensorRecord()
        {
            this.z(512);
        }
        public SensorRecord(int value)
            : base(value)
        {
            this.z(512);
        }
        public SensorRecord(Stream stream, out int bytesRead)
            : base(stream, out bytesRead)
        {
            this.z(512);
        }
        public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
        {
            // Sets dataSize to 14 regardless of context, so a record read in the Compact form is
            // written back in the long form.
            dataSize = 14;
            accessor.WriteInt32(offset, start);
            offset += 4;
            accessor.WriteInt32(offset, length);
            offset += 4;
            accessor.WriteUInt16(offset, low);
            offset += 2;
            accessor.WriteUInt16(offset, high);
            offset += 2;
            accessor.WriteUInt16(offset, flags);
        }
        /// <summary>
        /// Picks the layout from context: Compact reads start and length as unsigned 16-bit words
        /// at offsets 0 and 2, putting low, high and flags at 4, 6 and 8; every other context uses
        /// 32-bit values and offsets 8, 10 and 12.
        /// </summary>
        public override void ReadFields(BinaryAccessor accessor, int offset, int size, SerializationContext context)
        {
            if (context == SerializationContext.Compact)
            {
                start = accessor.ReadUInt16(offset);
                offset += 2;
                length = accessor.ReadUInt16(offset);
                offset += 2;
                low = accessor.ReadUInt16(offset);
                offset += 2;
                high = accessor.ReadUInt16(offset);
                offset += 2;
                flags = accessor.ReadUInt16(offset);
            }
            else
            {
                start = accessor.ReadInt32(offset);
                offset += 4;
                length = accessor.ReadInt32(offset);
                offset += 4;
                low = accessor.ReadUInt16(offset);
                offset += 2;
                high = accessor.ReadUInt16(offset);
                offset += 2;
                flags = accessor.ReadUInt16(offset);
            }
            // Keeps high strictly greater than low: low 5 and high 5 become high 6. If low is
            // 65535, low + 1 wraps to 0 under the ushort cast.
            if (high <= low)
            {
                high = (ushort)(low + 1);
            }
        }
        public ushort GetLow()
        {
            return low;
        }
        public void SetLow(ushort value)
        {
            low = value;
        }
        public int GetStart()
        {
            return start;
        }
        public void SetStart(int value)
        {
            start = value;
        }
        public ushort GetHigh()
        {
            return high;
        }
        public void SetHigh(ushort value)
        {
            high = value;
        }
        /// <summary>The last row of the sheet (rwMac less one), -1 for an empty sheet.</summary>
        internal int GetLastRow()
        {
            return this.length - 1;
        }

        public int GetLengthValue()
        {
            return length;
        }
        public void SetLength(int value)
        {
            length = value;
        }
        internal override int GetFixedSize()
        {
            return 14;
        }
        internal override int GetMinSize()
        {
            // Only the Compact case returns 10, five 16-bit words; Default2, Long and any other
            // value fall through to 14.
            switch (ax())
            {
            case SerializationContext.Default2:
                break;
            case SerializationContext.Long:
                break;
            case SerializationContext.Compact:
                return 10;
            }
            return 14;
        }
        public ushort GetFlags()
        {
            return flags;
        }
    }
}
