/*
 * Wraps one Worksheet as a grid of text cells. A read returns a cell's formula text when it has
 * one, and otherwise its value text. A write parses the text as a number, then as a date, and
 * otherwise stores it as text. SetCellText then raises a CellEdit through RaiseCellChanged unless
 * AllowEdit() is true. QueueCellEdit raises the same event without writing, and
 * CellMap.Recalculate uses it to replay formulas in order.
 */
using System;

namespace Valrozo.Documents.Xls
{
    class SheetGrid : DelimitedGrid
    {
        private Worksheet sheet;

        public SheetGrid()
        {
            this.Sheet(null);
        }

        public SheetGrid(Worksheet sheet)
        {
            this.Sheet(sheet);
        }

        public override void SetCellText(int row, int column, string text)
        {
            this.SetCellObject(text, row, column);
            if (this.AllowEdit())
                return;
            CellEdit edit = new CellEdit(row, column, text);
            base.RaiseCellChanged(edit);
        }

        public void QueueCellEdit(int row, int column, string text)
        {
            if (this.AllowEdit())
                return;
            CellEdit edit = new CellEdit(row, column, text);
            base.RaiseCellChanged(edit);
        }

        /// <summary>
        /// Counts the first dimension of the worksheet's row array; ColumnCount does the same with
        /// its column ranges.
        /// </summary>
        public int RowCount()
        {
            return this.Separator().a6().GetRows().GetLength(0);
        }

        public int ColumnCount()
        {
            return this.Separator().a6().GetColumnRanges().GetLength(0);
        }

        public override object GetCell(int firstRecord, int firstColunm)
        {
            // Formula text takes precedence over the displayed value; null is returned when the
            // cell has neither.
            object cellValue = this.Separator().GetRangeByPoint(firstRecord, firstColunm).ToFormulaString();
            if (cellValue != null)
                return cellValue.ToString();
            cellValue = this.Separator().GetRangeByPoint(firstRecord, firstColunm).GetValueText();
            if (cellValue == null)
                return cellValue;
            return cellValue.ToString();
        }

        /// <summary>
        /// Parse order matters: because double.TryParse runs first, "2" becomes a number, not a
        /// date, and both parses use the current culture. value must be non-null, since ToString is
        /// called on it.
        /// </summary>
        public override void SetCellObject(object value, int row, int column)
        {
            double result = 0.0d;
            DateTime result1 = DateTime.MinValue;
            if (double.TryParse(value.ToString(), out result))
            {
                if (Math.Abs(this.Separator().GetRangeByPoint(row, column).ReadNumber() - result) < 0.0001)
                {
                    // Logs row, column and the cell's current value text, separated by tabs,
                    // before the number overwrites the cell.
                    Console.WriteLine(string.Concat(new string[6]
                    {
                        row.ToString(),
                        "\t",
                        column.ToString(),
                        "\t",
                        this.Separator().GetRangeByPoint(row, column).GetValueText(),
                        "\t"
                    }));
                }
                else
                {
                    Console.WriteLine(string.Concat(new string[6]
                    {
                        row.ToString(),
                        "\t",
                        column.ToString(),
                        "\t",
                        this.Separator().GetRangeByPoint(row, column).GetValueText(),
                        "\t"
                    }));
                }
                this.Separator().GetRangeByPoint(row, column).ApplyNumber(result);
            }
            else if (DateTime.TryParse(value.ToString(), out result1))
                this.Separator().GetRangeByPoint(row, column).DateValue(result1);
            else
                this.Separator().GetRangeByPoint(row, column).SetNameRecursive(value.ToString());
        }

        /// <summary>
        /// Returns the wrapped worksheet, which is null for a grid made with the parameterless
        /// constructor.
        /// </summary>
        public Worksheet Separator()
        {
            return this.sheet;
        }


        public void Sheet(Worksheet value)
        {
            this.sheet = value;
        }
    }
}
