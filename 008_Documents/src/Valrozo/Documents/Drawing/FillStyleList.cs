/*
 * A named list of FillStyle objects that adds no members beyond List<FillStyle>.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Drawing
{
    public class FillStyleList : List<FillStyle>
    {
    }
}
