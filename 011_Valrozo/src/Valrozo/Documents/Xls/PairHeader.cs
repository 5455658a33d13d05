/*
 * Stores an unsigned offset at body position 0 and a signed count at position 4, writing and
 * reading them in that order. It reports a fixed 8-byte record size regardless of the
 * serialization context.
 */
using System;
using System.IO;
using System.Collections;

namespace Valrozo.Documents.Xls
{
    internal class PairHeader : Record
    {
        private const Int32 DefaultLength = 1;
        private const Int32 RecordSize = 8;

        [FieldLayoutAttribute(4, 4)]
        private Int32 count;

        [FieldLayoutAttribute(0, 4)]
        private UInt32 offset;

        /// <summary>
        /// Only a newly created header gets j(1); one built from data leaves that to the base
        /// constructor.
        /// </summary>
        public PairHeader(Record parent) : base(parent)
        {
            j(DefaultLength);
        }

        public PairHeader(Record parent, Byte[] data, Int32 offset) : base(parent, data, offset)
        {
        }

        internal override Int32 GetRecordSize(SerializationContext context)
        {
            return RecordSize;
        }

        public override void WriteBody(Stream stream, Int32 position, ArrayList offsets, ArrayList records)
        {
            // dataSize is fixed to 8 before writing, which agrees with GetRecordSize.
            dataSize = RecordSize;
            a(stream, offset);
            a(stream, count);
        }

        public override void ReadBody(Stream stream)
        {
            offset = b(stream);
            count = d(stream);
        }

        public Int32 GetCount()
        {
            return count;
        }

        public void SetCount(Int32 value)
        {
            count = value;
        }

        public UInt32 GetOffset()
        {
            return offset;
        }

        public void SetOffset(UInt32 value)
        {
            offset = value;
        }
    }
}
