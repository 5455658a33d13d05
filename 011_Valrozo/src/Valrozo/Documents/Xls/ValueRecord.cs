/*
 * Stores a single unsigned 16-bit value as the whole 2-byte record, with a plain getter and setter
 * and fixed and minimum sizes of 2.
 */
using System.IO;
namespace Valrozo.Documents.Xls
{
    internal class ValueRecord : RecordBase2
    {
        private const int FixedSize = 2;
        [FieldLayout(0, 2)]
        private ushort rawValue;
        public ValueRecord()
        {
            this.z(17);
        }
        public ValueRecord(int value)
            : base(value)
        {
            this.z(17);
        }
        public ValueRecord(Stream stream, out int bytesRead)
            : base(stream, out bytesRead)
        {
            this.z(17);
        }
        public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
        {
            // dataSize is set before the write and is always 2, matching GetFixedSize and
            // GetMinSize.
            dataSize = 2;
            accessor.WriteUInt16(offset, this.rawValue);
        }
        public override void ReadFields(BinaryAccessor accessor, int offset, int size, SerializationContext context)
        {
            // Takes the word at offset and ignores size.
            this.rawValue = accessor.ReadUInt16(offset);
        }
        public ushort GetValue()
        {
            return this.rawValue;
        }
        public void SetValue(ushort value)
        {
            this.rawValue = value;
        }
        internal override int GetFixedSize()
        {
            return 2;
        }
        internal override int GetMinSize()
        {
            return 2;
        }
    }
}
