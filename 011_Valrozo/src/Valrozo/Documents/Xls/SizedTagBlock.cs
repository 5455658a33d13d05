/*
 * Same shape as FixedTagBlock: there are no extra fields, and only the constructor without data
 * passes DefaultVersion 15 to i, while the data and loader constructors defer to ElementBase.
 */
using System;

namespace Valrozo.Documents.Xls
{
    internal class SizedTagBlock : ElementBase
    {
        private const Int32 DefaultVersion = 15;

        public SizedTagBlock(Record parent) : base(parent)
        {
            i(DefaultVersion);
        }

        public SizedTagBlock(Record parent, Byte[] data, Int32 offset) : base(parent, data, offset)
        {
        }

        public SizedTagBlock(Record parent, Byte[] data, Int32 offset, FrameOptions loader) : base(parent, data, offset, loader)
        {
        }
    }
}
