/*
 * Holds a single 16-bit mode word, default 1, exposed as a Sign2 value and written or read as the
 * 2 bytes at the record's start.
 */
using System.IO;
namespace Valrozo.Documents.Xls
{
    internal class ModeRecord : RecordBase2
    {
        [FieldLayout(0, 2)]
        private ushort mode;
        public ModeRecord()
        {
            mode = 1;
            this.z(13);
        }
        public ModeRecord(int value)
            : base(value)
        {
            mode = 1;
            this.z(13);
        }
        public ModeRecord(Stream stream, out int bytesRead)
            : base(stream, out bytesRead)
        {
            mode = 1;
            this.z(13);
        }
        public override void WriteFields(BinaryAccessor accessor, int offset, SerializationContext context)
        {
            // Always 2 bytes; dataSize is fixed to match GetFixedSize and GetMinSize.
            accessor.WriteUInt16(offset, mode);
            dataSize = 2;
            this.z(13);
        }
        public override void ReadFields(BinaryAccessor accessor, int offset, int size, SerializationContext context)
        {
            mode = accessor.ReadUInt16(offset);
        }
        /// <summary>
        /// Casts the stored word to Sign2; a value read from a buffer with no named Sign2 member
        /// comes back as that raw number.
        /// </summary>
        public Sign2 GetMode()
        {
            return (Sign2)mode;
        }
        public void SetMode(Sign2 value)
        {
            mode = (ushort)value;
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
