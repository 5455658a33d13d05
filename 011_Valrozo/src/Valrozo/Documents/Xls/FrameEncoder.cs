/*
 * A cloneable builder that makes a ContainerNode for a given SheetBase.
 */
using System;

namespace Valrozo.Documents.Xls
{
    internal interface FrameEncoder : ICloneable
    {
        ContainerNode Create(SheetBase sheet);
    }
}
