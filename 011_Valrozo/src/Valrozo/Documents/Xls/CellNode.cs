/*
 * Holds one formula cell of CellMap's dependency graph: its row, column, formula text and a table
 * of the keys of formula cells it references. CellMap.Recalculate removes keys from that table as
 * cells are ordered, and a node is ready once the table is empty.
 */
using System.Collections;

namespace Valrozo.Documents.Xls
{
    class CellNode
    {
        private int row;
        private int column;
        private string formula;
        /// <summary>
        /// Used as a set: each key, in "sheet,row,column" form, maps to itself.
        /// </summary>
        private Hashtable dependents;
                            

        public int Row()
        {
            return this.row;
        }


        public void Row(int value)
        {
            this.row = value;
        }


        public int Column()
        {
            return this.column;
        }


        public void Column(int value)
        {
            this.column = value;
        }


        public string Formula()
        {
            return this.formula;
        }


        public void Formula(string value)
        {
            this.formula = value;
        }


        public Hashtable Dependents()
        {
            return this.dependents;
        }


        private void Dependents(Hashtable value)
        {
            this.dependents = value;
        }

        public CellNode(int row, int column, string formula)
        {
            this.Row(row);
            this.Column(column);
            this.Formula(formula);
            this.Dependents(new Hashtable());
        }
    }
}
