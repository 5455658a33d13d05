using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// A selection in a sheet view: the pane it belongs to, the active cell and the selected
    /// ranges. The converters also call it Selection2.
    /// </summary>
    public class SheetSelection
    {
        private PaneType? pane;
        private string activeCell;
        private uint? activeCellId;
        private List<string> ranges;

        /// <summary>The pane.</summary>
        internal PaneType? a()
        {
            return pane;
        }

        internal void a(PaneType? value)
        {
            pane = value;
        }

        /// <summary>The selected ranges (sqref), one reference each.</summary>
        internal List<string> b()
        {
            return ranges;
        }

        internal void a(List<string> value)
        {
            ranges = value;
        }

        /// <summary>The index of the active cell among the ranges.</summary>
        internal uint? c()
        {
            return activeCellId;
        }

        internal void a(uint? value)
        {
            activeCellId = value;
        }

        /// <summary>The active cell reference.</summary>
        internal string d()
        {
            return activeCell;
        }

        internal void a(string value)
        {
            activeCell = value;
        }
    }
}
