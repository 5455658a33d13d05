/*
 * Holds the optional settings of a page break. Row and column breaks differ only in their starting
 * Max, which is MaxRowCount for a row break and MaxColumnCount for a column break. Because of that
 * default, Max is not null until a caller sets it.
 */
using System;

namespace Valrozo.Documents.Spreadsheets
{
    public class Break
    {
        internal const int MaxRowCount = 16383;
        internal const int MaxColumnCount = 1048575;

        public Break() { }

        public Int32? Id { get; set; }
        public Boolean? ManualPageBreak { get; set; }
        public virtual Int32? Max { get; set; }
        public Int32? Min { get; set; }
        internal Boolean? PivotTablePageBreak { get; set; }
    }

    public class RowBreak : Break
    {
        private Int32? _Max = MaxRowCount;

        public override int? Max
        {
            get { return _Max; }
            // The value is also written to the base auto-property, so both copies stay equal after
            // a set. Reads use only _Max.
            set { _Max = value; base.Max = _Max; }
        }
    }

    public class ColumnBreak : Break
    {
        private Int32? _Max = MaxColumnCount;

        public override int? Max
        {
            get { return _Max; }
            set { _Max = value; base.Max = _Max; }
        }
    }
}
