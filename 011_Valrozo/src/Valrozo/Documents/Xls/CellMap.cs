/*
 * Models a workbook's sheets and defined names, and replays formulas in dependency order.
 * FromWorkbook wraps each worksheet in a SheetGrid and builds a table from name keys to formula
 * text, then hands both to the base constructor. Recalculate starts from the formula cells of a
 * named range on one sheet. CollectNodes follows their cell and range references to further
 * formula cells, and the nodes are then ordered so that referenced cells come first. Each ordered
 * formula is passed to SheetGrid.QueueCellEdit.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Valrozo.Documents.Xls
{
    class CellMap : ItemArchive
    {
        /// <summary>
        /// Source workbook, set by FromWorkbook after construction.
        /// </summary>
        private Document2 document;
        
        public CellMap(SheetGrid[] grids, Hashtable names) : base(grids, names)
        {
        }

        /// <summary>
        /// Builds the map from a document: one grid per worksheet in worksheet order, then the name
        /// table.
        /// </summary>
        internal static CellMap FromWorkbook(Document2 document)
        {
            Hashtable hashtable = null;
            int columnNo = 0;
            CellFormula item = null;
            SheetGrid[] array = new SheetGrid[document.GetWorksheets().Count];
            // Sheet titles, each followed by a line feed. The loop below searches this text to
            // tell whether a name's scope is a sheet title.
            string text = "";
            for (int i = 0; i < document.GetWorksheets().Count; i++)
            {
                array[i] = new SheetGrid(document.GetWorksheets().a(i));
                array[i].SetTitle(document.GetWorksheets().a(i).gh());
                string title = array[i].Title();
                text = text + title + "\n";
            }
            hashtable = new Hashtable();
            while (columnNo < document.GetNames().Count)
            {
                item = document.GetNames().NotifyEntries(columnNo);
                // A name scoped to a sheet gets the key SCOPE, line feed, NAME in upper case, so
                // scope "Data" and name "Total" give "DATA", line feed, "TOTAL". Any other name is
                // keyed by its upper-cased name alone. Hashtable.Add throws on a key already
                // present, so two names with the same key stop the build.
                if (item.GetScopeName().Length > 0 && text.IndexOf("\n" + item.GetScopeName() + "\n") > -1)
                {
                    hashtable.Add((item.GetScopeName() + "\n" + item.GetName()).ToUpper(), item.GetFormula().Replace("\n", ""));
                }
                else
                {
                    hashtable.Add(item.GetName().ToUpper(), item.GetFormula().Replace("\n", ""));
                }
                ++columnNo;
            }
            CellMap h = new CellMap(array, hashtable);
            h.document = document;
            return h;
        }

        /// <summary>The evaluator, whose recalculation of a changed cell's dependents the caller holds off (SetAutoUpdate).</summary>
        internal FormulaEvaluator GetSettings()
        {
            return this.GetLinker();
        }

        /// <summary>Recalculates every formula of every sheet.</summary>
        internal void RecalculateAll()
        {
            this.RefreshItems();
        }

        /// <summary>
        /// Adds the cell at (firstRecord, firstColunm) as a node keyed "rowNo,row,column", where
        /// rowNo carries the sheet index from Recalculate, for example "0,3,2". It then recurses
        /// into each referenced cell that holds a formula. The node's Dependents table collects the
        /// keys of referenced formula cells, and the ContainsKey check on entry stops repeated
        /// visits and cycles from recursing forever.
        /// </summary>
        private void CollectNodes(SheetGrid grid, int rowNo, int firstRecord, int firstColunm, Dictionary<string, CellNode> nodes)
        {
            string key = string.Format("{0},{1},{2}", rowNo, firstRecord, firstColunm);
            if (nodes.ContainsKey(key))
                return;
            CellNode node = new CellNode(firstRecord, firstColunm, grid.Separator().GetRangeAccess().GetCell(firstRecord, firstColunm).ToFormulaString());
            nodes.Add(key, node);
            // Only a CellRange2 exposes formula tokens; any other cell stays a node with no
            // references.
            CellRange2 range = grid.Separator().GetRangeAccess().GetCell(firstRecord, firstColunm) as CellRange2;
            if (range == null)
                return;
            FormulaToken[] tokens = range.GetFormulaTokens();
            for (int index = 0; index < tokens.Length; ++index)
            {
                if (tokens[index] is CellRef)
                {
                    CellRef cellRef = (CellRef)tokens[index];
                    // Reference tokens are shifted by one before they are used in keys and
                    // GetCell, so Row 0, Column 1 gives the key "...,1,2".
                    int recordNo = cellRef.Row + 1;
                    int columnNo = cellRef.Column + 1;
                    key = string.Format("{0},{1},{2}", rowNo, recordNo, columnNo);
                    if (nodes.ContainsKey(key))
                        continue;
                    // Cells with no R1C1 formula are constants and never become nodes or
                    // dependencies.
                    if (grid.Separator().GetRangeAccess().GetCell(recordNo, columnNo).GetFormulaR1C1() == null)
                        continue;
                    this.CollectNodes(grid, rowNo, recordNo, columnNo, nodes);
                    node.Dependents()[key] = key;
                }
                else if (tokens[index] is GridSpan)
                {
                    GridSpan span = (GridSpan)tokens[index];
                    // Each cell of the span, inclusive on all four bounds, is handled like a
                    // single reference; span bounds are used without the one-step shift.
                    for (int recordNo = span.Top(); recordNo <= span.Bottom(); ++recordNo)
                    {
                        for (int columnNo = span.Left(); columnNo <= span.Right(); ++columnNo)
                        {
                            key = string.Format("{0},{1},{2}", rowNo, recordNo, columnNo);
                            if (nodes.ContainsKey(key))
                                continue;
                            if (grid.Separator().GetRangeAccess().GetCell(recordNo, columnNo).GetFormulaR1C1() == null)
                                continue;
                            node.Dependents()[key] = key;
                            this.CollectNodes(grid, rowNo, recordNo, columnNo, nodes);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Orders and queues the formulas reachable from the range called name on the sheet at
        /// index.
        /// </summary>
        internal void Recalculate(int index, string name)
        {
            // QueueCellEdit raises nothing while AllowEdit() is true, so editing is switched off
            // before any formula is queued.
            this.GetItems().GetItemAt(index).SetAllowEdit(false);
            this.GetItems().GetItemAt(index).formatter.IncrementVersion();
            SheetGrid grid = (SheetGrid)this.GetItems().GetItemAt(index);
            Dictionary<string, CellNode> nodes = new Dictionary<string, CellNode>();
            int recordNo1 = grid.Separator().GetRangeAccess().GetCellByName(name).FirstRow();
            while (recordNo1 <= grid.Separator().GetRangeAccess().GetCellByName(name).GetRowStart())
            {
                int columnNo1 = grid.Separator().GetRangeAccess().GetCellByName(name).FirstColumn();
                for (; columnNo1 <= grid.Separator().GetRangeAccess().GetCellByName(name).GetColumnEnd(); ++columnNo1)
                {
                    object obj;
                    // A cell starts a traversal only when its value text begins with '='.
                    if ((obj = grid.GetValue(recordNo1, columnNo1)) != null && obj.ToString().Length > 0 && obj.ToString()[0] == '=')
                    {
                        this.CollectNodes(grid, index, recordNo1, columnNo1, nodes);
                    }
                }
                ++recordNo1;
            }
            List<CellNode> list = new List<CellNode>();
            // Repeatedly takes the first node whose Dependents table is empty, appends it, and
            // erases its key from every other node's table. For example, A1 "=B1" and B1 "=C1+1",
            // with C1 a constant, give B1 an empty table and A1 the set {B1}; B1 is taken first,
            // which empties A1, so A1 follows. Each round scans all remaining nodes.
            while (nodes.Count > 0)
            {
                CellNode next = null;
                string nextKey = null;
                foreach (string key in nodes.Keys)
                {
                    if (nodes[key].Dependents().Count == 0)
                    {
                        next = nodes[key];
                        nextKey = key;
                        break;
                    }
                }
                // If nodes remain but none has an empty table, the references form a cycle.
                if (next == null)
                    throw new XlsException("The formula cells cannot be ordered.");
                list.Add(next);
                nodes.Remove(nextKey);
                foreach (string str in nodes.Keys)
                    nodes[str].Dependents().Remove(nextKey);
            }
            // Queued in the computed order, so each formula comes after the formula cells it
            // reads.
            foreach (CellNode node in list)
                grid.QueueCellEdit(node.Row(), node.Column(), node.Formula());
        }
    }
}
