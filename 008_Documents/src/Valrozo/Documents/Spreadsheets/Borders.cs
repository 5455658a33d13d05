/*
 * An ordered, list-backed collection of CellBorder entries with no added behavior.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    public class Borders : List<CellBorder>
    {
        public Borders() : base() { }
    }
}
