/*
 * Carries four unsigned 16-bit values in a fixed 8-byte record: A at offset 0, B at 2, C at 4 and
 * D at 6. WriteFields and ReadFields walk those offsets in the same order, and each value has a
 * plain getter and setter, so nothing ties the four together.
 */
using System.IO;
namespace Valrozo.Documents.Xls
{
    internal class QuadValueRecord : RecordBase2
    {
        /// <summary>
        /// Total bytes of the four values; GetSize, GetFixedSize, GetMinSize and the dataSize set
        /// by WriteFields all equal this 8.
        /// </summary>
        internal const int BlockSize = 8;
        /// <summary>
        /// The fields are declared out of offset order; the byte order comes from the offsets used
        /// in ReadFields and WriteFields, which match those attribute offsets.
        /// </summary>
        [FieldLayout(4, 2)]
        private ushort valueC;
        [FieldLayout(0, 2)]
        private ushort valueA;
        [FieldLayout(6, 2)]
        private ushort valueD;
        [FieldLayout(2, 2)]
        private ushort valueB;
        public QuadValueRecord()
        {
            this.z(4168);
        }
        public QuadValueRecord(int value)
            : base(value)
        {
            this.z(4168);
        }
        public QuadValueRecord(Stream stream, out int bytesRead)
            : base(stream, out bytesRead)
        {
            this.z(4168);
        }
        internal override int GetSize(SerializationContext context)
        {
            return 8;
        }
        public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
        {
            accessor.WriteUInt16(offset, valueA);
            accessor.WriteUInt16(offset + 2, valueB);
            accessor.WriteUInt16(offset + 4, valueC);
            accessor.WriteUInt16(offset + 6, valueD);
            dataSize = 8;
        }
        /// <summary>
        /// Reads the four words in offset order; size is not consulted, and the 8 bytes from offset
        /// are read regardless.
        /// </summary>
        public override void ReadFields(BinaryAccessor accessor, int offset, int size, SerializationContext context)
        {
            valueA = accessor.ReadUInt16(offset);
            valueB = accessor.ReadUInt16(offset + 2);
            valueC = accessor.ReadUInt16(offset + 4);
            valueD = accessor.ReadUInt16(offset + 6);
        }
        public ushort GetValueC()
        {
            return valueC;
        }
        public void SetValueC(ushort value)
        {
            valueC = value;
        }
        public ushort GetValueA()
        {
            return valueA;
        }
        public void SetValueA(ushort value)
        {
            valueA = value;
        }
        public ushort GetValueD()
        {
            return valueD;
        }
        public void SetValueD(ushort value)
        {
            valueD = value;
        }
        public ushort GetValueB()
        {
            return valueB;
        }
        public void SetValueB(ushort value)
        {
            valueB = value;
        }
        internal override int GetFixedSize()
        {
            return 8;
        }
        internal override int GetMinSize()
        {
            return 8;
        }
    }
}
