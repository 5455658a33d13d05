/*
 * An ElementBase with no extra fields. Only the constructor that takes no data passes
 * DefaultVersion 15 to i, while the data and loader constructors leave that to the base.
 */
using System;

namespace Valrozo.Documents.Xls
{
    internal class FixedTagBlock : ElementBase
    {
        private const Int32 DefaultVersion = 15;

        public FixedTagBlock(Record parent) : base(parent)
        {
            i(DefaultVersion);
        }

        public FixedTagBlock(Record parent, Byte[] data, Int32 offset) : base(parent, data, offset)
        {
        }

        public FixedTagBlock(Record parent, Byte[] data, Int32 offset, FrameOptions loader) : base(parent, data, offset, loader)
        {
        }
    }
}
