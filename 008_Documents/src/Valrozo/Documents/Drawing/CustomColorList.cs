using System.Collections.Generic;
using Valrozo.Documents.Xml;

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Represents the custom color list.
    /// </summary>
    public class CustomColorList : List<CustomColor>
    {
    }
}
