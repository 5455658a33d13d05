using System;

namespace Valrozo.Documents.Xls
{
    internal partial class BinaryPayloadBlock
    {
        /// <summary>The body of a drawing record of an unknown type, kept as read.</summary>
        private Byte[] payload;
    }
}
