/*
 * Keeps a byte array of any length as the whole record body. It is read from the stream using the
 * incoming dataSize and written back with dataSize taken from the array's own length.
 */
using System;
using System.IO;
using System.Collections;

namespace Valrozo.Documents.Xls
{
    internal class RawDataBlock : Record
    {
        private Byte[] data;

        public RawDataBlock(Record parent) : base(parent)
        {
        }

        /// <summary>
        /// The data parameter is passed to the base constructor only; the data field stays null
        /// until ReadBody fills it.
        /// </summary>
        public RawDataBlock(Record parent, Byte[] data, Int32 offset) : base(parent, data, offset)
        {
        }

        public override void WriteBody(Stream stream, Int32 position, ArrayList offsets, ArrayList records)
        {
            if (data != null)
            {
                dataSize = data.Length;
            }
            else
            {
                dataSize = 0;
            }
            // A null array writes nothing and leaves dataSize at 0.
            if (dataSize > 0)
            {
                stream.Write(data, 0, dataSize);
            }
        }

        public override void ReadBody(Stream stream)
        {
            if (dataSize > 0)
            {
                data = new Byte[dataSize];
                stream.Read(data, 0, dataSize);
            }
        }
    }
}
