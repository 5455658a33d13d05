/*
 * Reads and writes a record that is 19 bytes long, or 23 bytes when a trailing 16-bit code is
 * present. ReadFields decides the form from the incoming size, and WriteFields uses isExtended to
 * choose it. SetIsExtended(true) must therefore be called before writing for the code to be
 * emitted.
 */
using System.IO;
namespace Valrozo.Documents.Xls
{
    internal class ExtendedRecord2 : RecordBase2
    {
        private const int BaseSize = 19;
        private const int ExtendedSize = 23;
        /// <summary>
        /// Copied unchanged into bytes 11 to 18 of every written record.
        /// </summary>
        private readonly byte[] headerBytes = new byte[]
        {
            0,
            2,
            0,
            1,
            255,
            255,
            255,
            255
        }
        ;
        private bool isExtended;
        [FieldLayout(19, 2)]
        private ushort code;
        public ExtendedRecord2()
        {
            // 17408 is the code a record holds until one is read or set.
            code = 17408;
            this.z(2151);
        }
        public ExtendedRecord2(int value)
            : base(value)
        {
            code = 17408;
            this.z(2151);
        }
        public ExtendedRecord2(Stream stream, out int bytesRead)
            : base(stream, out bytesRead)
        {
            code = 17408;
            this.z(2151);
        }
        internal override int GetSize(SerializationContext context)
        {
            if (!isExtended)
            {
                return 19;
            }
            return 23;
        }
        public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
        {
            // dataSize is set from GetSize first, so it matches the form chosen by isExtended;
            // bytes 2 to 10 are not written by this method.
            dataSize = GetSize(context);
            accessor.WriteUInt16(offset, (ushort)2151);
            accessor.WriteByteRange(offset + 11, headerBytes, 0, 8);
            if (isExtended)
            {
                accessor.WriteUInt16(offset + 19, code);
            }
        }
        public override void ReadFields(BinaryAccessor accessor, int offset, int size, SerializationContext context)
        {
            // Any size above 19 counts as the extended form; the code is read from offset 19 and
            // only the low 16 bits of that read are kept.
            isExtended = size > 19;
            if (isExtended)
            {
                code = (ushort)accessor.ReadInt32(offset + 19);
            }
        }
        public bool GetIsExtended()
        {
            return isExtended;
        }
        public void SetIsExtended(bool value)
        {
            isExtended = value;
        }
        internal override int GetFixedSize()
        {
            return 23;
        }
        internal override int GetMinSize()
        {
            return 19;
        }
        public int GetCode()
        {
            return code;
        }
        public void SetCode(int value)
        {
            code = (ushort)value;
        }
    }
}
