/*
 * An ElementBase that, when created without data, passes DefaultVersion 15 to i and DefaultLength
 * 1 to j, and refreshes j from the length of b() before each write.
 */
using System;
using System.IO;
using System.Collections;

namespace Valrozo.Documents.Xls
{
    internal class VariableTagBlock : ElementBase
    {
        private const Int32 DefaultLength = 1;

        private const Int32 DefaultVersion = 15;

        public VariableTagBlock(Record parent) : base(parent)
        {
            i(DefaultVersion);
            j(DefaultLength);
        }

        public VariableTagBlock(Record parent, Byte[] data, Int32 offset) : base(parent, data, offset)
        {
        }

        public VariableTagBlock(Record parent, Byte[] data, Int32 offset, FrameOptions loader) : base(parent, data, offset, loader)
        {
        }

        public override void WriteBody(Stream stream, Int32 position, ArrayList offsets, ArrayList records)
        {
            // j is updated before base.WriteBody runs, so at every write the value set at
            // construction is replaced by b().Length.
            j(b().Length);
            base.WriteBody(stream, position, offsets, records);
        }
    }
}
