/*
 * A plain list of Comment objects with no members of its own.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    public class Comments : List<Comment>
    {
        public Comments() { }
    }
}
