/*
 * Holds one 16-bit word in a fixed 2-byte record, with bits 0 and 1 also exposed as the bools
 * isReady and isActive. ReadFields keeps the whole word in code and decodes the two bits from the
 * same bytes. WriteFields writes code first and then the two bits over it.
 */
using System.IO;
namespace Valrozo.Documents.Xls
{
    internal class StatusRecord2 : RecordBase2
    {
        internal const int Size = 2;
        [FieldLayout(0, 1, FieldKind.Packed)]
        private bool isActive;
        [FieldLayout(0, 0, FieldKind.Packed)]
        private bool isReady;
        [FieldLayout(0, 2)]
        private ushort code;
        public StatusRecord2()
        {
            this.z(4159);
        }
        public StatusRecord2(int value)
            : base(value)
        {
            this.z(4159);
        }
        public StatusRecord2(Stream stream, out int bytesRead)
            : base(stream, out bytesRead)
        {
            this.z(4159);
        }
        public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
        {
            // The bools are written after the word, so they override bits 0 and 1 of code; bits 2
            // to 15 come only from code, which has no setter and changes only through ReadFields.
            accessor.WriteUInt16(offset, code);
            accessor.WriteBool(offset, isReady, 0);
            accessor.WriteBool(offset, isActive, 1);
            dataSize = 2;
        }
        public override void ReadFields(BinaryAccessor accessor, int offset, int size, SerializationContext context)
        {
            code = accessor.ReadUInt16(offset);
            isReady = accessor.HasBit(offset, 0);
            isActive = accessor.HasBit(offset, 1);
        }
        public bool GetIsActive()
        {
            return isActive;
        }
        public void SetIsActive(bool value)
        {
            isActive = value;
        }
        public bool GetIsReady()
        {
            return isReady;
        }
        public void SetIsReady(bool value)
        {
            isReady = value;
        }
        internal override int GetFixedSize()
        {
            return 2;
        }
        internal override int GetMinSize()
        {
            return 2;
        }
        /// <summary>
        /// Returns the word as last read, which may disagree with isReady or isActive after their
        /// setters are used.
        /// </summary>
        public ushort GetCode()
        {
            return code;
        }
    }
}
