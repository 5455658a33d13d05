/*
 * A named list of Path objects that adds no members beyond List<Path>.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Drawing
{
    public class PathList : List<Path>
    {
    }
}
