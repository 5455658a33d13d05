/*
 * Carries an opaque byte body whose length is dataSize. ReadBody fills a new payload array from
 * the stream and WriteBody copies the same count back, and the record reports itself as fixed
 * size.
 */
using System;
using System.IO;
using System.Collections;

namespace Valrozo.Documents.Xls
{
    internal partial class BinaryPayloadBlock : Record
    {
        public BinaryPayloadBlock(Record parent) : base(parent)
        {
        }

        public BinaryPayloadBlock(Record parent, Byte[] data, Int32 offset) : base(parent, data, offset)
        {
        }

        public override void WriteBody(Stream stream, Int32 position, ArrayList offsets, ArrayList records)
        {
            if (dataSize > 0)
            {
                // Writes dataSize bytes rather than payload.Length, so payload must hold at least
                // that many.
                stream.Write(payload, 0, dataSize);
            }
        }

        public override void ReadBody(Stream stream)
        {
            if (dataSize > 0)
            {
                payload = new Byte[dataSize];
                stream.Read(payload, 0, dataSize);
            }
        }

        internal override Boolean IsFixedSize()
        {
            return true;
        }
    }
}
