/*
 * Stores an unsigned 16-bit id at offset 0 and a signed 16-bit delta at offset 2, giving a fixed
 * 4-byte record that ReadFields and WriteFields handle in the same order. The id has only a
 * getter, so it changes only when a record is read.
 */
using System.IO;
namespace Valrozo.Documents.Xls
{
    internal class IdDeltaRecord : RecordBase2
    {
        private const int FixedSize = 4;
        [FieldLayout(2, 2, true)]
        private short delta;
        [FieldLayout(0, 2)]
        private ushort id;
        public IdDeltaRecord()
        {
            this.z(259);
        }
        public IdDeltaRecord(int value)
            : base(value)
        {
            this.z(259);
        }
        public IdDeltaRecord(Stream stream, out int bytesRead)
            : base(stream, out bytesRead)
        {
            this.z(259);
        }
        internal override int GetSize(SerializationContext context)
        {
            return 4;
        }
        public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
        {
            accessor.WriteUInt16(offset, id);
            // Written as signed, so a delta of -1 is stored as 0xFFFF and read back as -1.
            accessor.WriteInt16(offset + 2, delta);
            dataSize = 4;
        }
        public override void ReadFields(BinaryAccessor accessor, int offset, int size, SerializationContext context)
        {
            id = accessor.ReadUInt16(offset);
            // size is not consulted; the 4 bytes from offset are read regardless.
            delta = accessor.ReadInt16(offset + 2);
        }
        public short GetDelta()
        {
            return delta;
        }
        public void SetDelta(short value)
        {
            delta = value;
        }
        public ushort GetId()
        {
            return id;
        }
    }
}
