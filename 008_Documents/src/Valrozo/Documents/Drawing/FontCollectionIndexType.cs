using System;

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Index of font to use
    /// </summary>
    public enum FontCollectionIndexType
    {
        Major,
        Minor,
        None
    }
}
