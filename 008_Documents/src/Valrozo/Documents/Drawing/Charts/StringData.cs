/*
 * An ordered list of StringPoint entries that adds no members of its own.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Drawing.Charts
{
    public class StringData : List<StringPoint>
    {
    }
}
