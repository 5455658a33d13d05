using System;

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Perset compound line types
    /// </summary>
    public enum CompoundLineType
    {
        Single,
        Double,
        ThickThin,
        ThinThick,
        Triple
    }
}
