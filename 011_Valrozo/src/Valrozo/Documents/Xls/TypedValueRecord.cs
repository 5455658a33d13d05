/*
 * Holds one 16-bit word, read and written as the only 2 bytes of the record and exposed as a
 * NodeType2 value.
 */
using System.IO;
namespace Valrozo.Documents.Xls
{
    internal class TypedValueRecord : RecordBase2
    {
        private const int FixedSize = 2;
        [FieldLayout(0, 2)]
        private ushort nodeType;
        public TypedValueRecord()
        {
            this.z(4124);
        }
        public TypedValueRecord(int value)
            : base(value)
        {
            this.z(4124);
        }
        public TypedValueRecord(Stream stream, out int bytesRead)
            : base(stream, out bytesRead)
        {
            this.z(4124);
        }
        internal override int GetSize(SerializationContext context)
        {
            return 2;
        }
        public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
        {
            accessor.WriteUInt16(offset, this.nodeType);
            dataSize = 2;
        }
        public override void ReadFields(BinaryAccessor accessor, int offset, int size, SerializationContext context)
        {
            // size is not consulted; only the 2 bytes at offset are read.
            this.nodeType = accessor.ReadUInt16(offset);
        }
        /// <summary>
        /// Casts the stored word to NodeType2; a number with no named member is returned as is.
        /// </summary>
        public NodeType2 GetValue()
        {
            return (NodeType2)this.nodeType;
        }
        /// <summary>
        /// The ushort cast keeps only the low 16 bits of the enum's numeric value.
        /// </summary>
        public void SetValue(NodeType2 value)
        {
            this.nodeType = (ushort)value;
        }
    }
}
