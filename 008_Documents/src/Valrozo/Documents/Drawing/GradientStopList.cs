/*
 * A named list of GradientStop objects that adds no members beyond List<GradientStop>.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Drawing
{
    public class GradientStopList : List<GradientStop>
    {
    }
}
