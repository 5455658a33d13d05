namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Represents the Cell Format.
    /// </summary>
    internal class CellFormat3
    {
        /// <summary>
        /// Each part starts as null and stays null until assigned, so a new format has no border,
        /// protection, fill, number format, alignment or font.
        /// </summary>
        private CellBorder _cellBorder;
        private BoolPair _cellProtection;
        private Fill _fill;
        private NumberingFormat _numberingFormat;
        private Alignment _alignment;
        private Font _font;
        /// <summary>
        /// Gets or sets the cell border.
        /// </summary>
        /// <value>The cell border.</value>
        public CellBorder Border()
        {
            return _cellBorder;
        }

        public void a(CellBorder value)
        {
            _cellBorder = value;
        }
        /// <summary>
        /// Gets or sets the cell protection.
        /// </summary>
        /// <value>The cell protection.</value>
        // Protection and NumberFormat are internal while the other parts are public, so code
        // outside the assembly cannot read or set them.
        internal BoolPair Protection()
        {
            return _cellProtection;
        }

        internal void a(BoolPair value)
        {
            _cellProtection = value;
        }
        /// <summary>
        /// Gets or sets the fill.
        /// </summary>
        /// <value>The fill.</value>
        public Fill FillStyle()
        {
            return _fill;
        }

        // Parts are held by reference; sharing one object between formats means a change
        // through one format appears in the others.
        public void a(Fill value)
        {
            _fill = value;
        }
        /// <summary>
        /// Gets or sets the numbering format.
        /// </summary>
        /// <value>The numbering format.</value>
        internal NumberingFormat NumberFormat()
        {
            return _numberingFormat;
        }

        internal void a(NumberingFormat value)
        {
            _numberingFormat = value;
        }
        /// <summary>
        /// Gets or sets the alignment.
        /// </summary>
        /// <value>The alignment.</value>
        public Alignment TextAlignment()
        {
            return _alignment;
        }

        public void a(Alignment value)
        {
            _alignment = value;
        }
        /// <summary>
        /// Gets or sets the font.
        /// </summary>
        /// <value>The font.</value>
        public Font FontStyle()
        {
            return _font;
        }

        public void a(Font value)
        {
            _font = value;
        }
    }
}
