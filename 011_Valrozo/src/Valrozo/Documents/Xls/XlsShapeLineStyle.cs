using System;

namespace Valrozo.Documents.Xls
{
    /// <summary>
    /// Specifies a shape border style.
    /// </summary>
    public enum XlsShapeLineStyle
    {
        /// <summary>Single line.</summary>
        Single = 1,

        /// <summary>Thin then thick.</summary>
        ThinThick = 3,

        /// <summary>Thick then thin.</summary>
        ThickThin = 4,

        /// <summary>Thin, thick, then thin.</summary>
        ThickBetweenThin = 5,

        /// <summary>Double thin lines.</summary>
        ThinThin = 2,
    }
}
