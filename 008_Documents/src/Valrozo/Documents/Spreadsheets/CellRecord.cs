/*
 * Plain holder for one cell's settings (address, formula, format, index, alignment and merge
 * state) plus a SheetOptions reference; every property stores and returns its value with no
 * checks.
 */
using System;
using System.Security.Cryptography;

namespace Valrozo.Documents.Spreadsheets
{
    internal class CellRecord
    {
        /// <summary>
        /// Nullable fields start as null, so an unset value stays distinct from false or zero until
        /// a caller assigns one.
        /// </summary>
        private System.Nullable<bool> isMerged;
        private System.Nullable<DrawAspect> horizontalAlign;
        private string address;
        private string formula;
        private System.Nullable<Toggle3> verticalAlign;
        private string format;
        private System.Nullable<uint> index;
        /// <summary>
        /// SheetOptions is a class, so any change made through this reference shows in every record
        /// sharing the same instance.
        /// </summary>
        private SheetOptions options;

        public System.Nullable<bool> IsMerged { get { return isMerged; } set { isMerged = value; } }
        public System.Nullable<DrawAspect> HorizontalAlign { get { return horizontalAlign; } set { horizontalAlign = value; } }
        public string Address { get { return address; } set { address = value; } }
        public string Formula { get { return formula; } set { formula = value; } }
        public System.Nullable<Toggle3> VerticalAlign { get { return verticalAlign; } set { verticalAlign = value; } }
        public string Format { get { return format; } set { format = value; } }
        public System.Nullable<uint> Index { get { return index; } set { index = value; } }
        public SheetOptions Options { get { return options; } set { options = value; } }
    }
}
