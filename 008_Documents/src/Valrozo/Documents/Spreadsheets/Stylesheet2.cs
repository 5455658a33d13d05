using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// The style sheet of a workbook (styles.xml): number formats, fonts, fills, borders, the
    /// style and cell formats (xf), the cell styles, the differential formats, the table styles
    /// and the colour palette. Cell formats refer to fonts, fills, borders and number formats by
    /// index; a(CellFormat) gives a format its index, adding what it changed.
    /// The callers also name this class FillCollection.
    /// </summary>
    internal class Stylesheet2
    {
        private static Stylesheet2 defaultStylesheet;

        private Workbook workbook;
        private NumberingFormats numberingFormats = new NumberingFormats();
        private Fonts fonts = new Fonts();
        private Fills fills = new Fills();
        private Borders borders = new Borders();
        private CellStyleFormats cellStyleFormats = new CellStyleFormats();
        private CellFormats cellFormats = new CellFormats();
        private CellStyles cellStyles = new CellStyles();
        private CellFormatList differentialFormats = new CellFormatList();
        private TableStyles tableStyles = new TableStyles();
        private Colors colors;

        /// <summary>
        /// The shared default style sheet (one font, the two default fills, one border, one style
        /// and one cell format), the base of formats made without a workbook.
        /// </summary>
        internal static Stylesheet2 dgw
        {
            get
            {
                if (defaultStylesheet == null)
                    defaultStylesheet = ExcelTemplate.Instance.CreateDefaultStylesheet();
                return defaultStylesheet;
            }
        }

        internal static Stylesheet2 EmptyStyleSheet
        {
            get { return dgw; }
        }

        internal Workbook Workbook
        {
            get { return workbook; }
        }

        public void a(Workbook workbook)
        {
            this.workbook = workbook;
        }

        #region Collections

        /// <summary>The style formats (cellStyleXfs).</summary>
        public CellStyleFormats b() { return cellStyleFormats; }

        /// <summary>The cell formats (cellXfs).</summary>
        public CellFormats c() { return cellFormats; }

        public NumberingFormats d() { return numberingFormats; }

        public CellStyles g() { return cellStyles; }

        public Borders h() { return borders; }

        public Colors i() { return colors; }

        public TableStyles k() { return tableStyles; }

        /// <summary>The differential formats (dxfs).</summary>
        public CellFormatList l() { return differentialFormats; }

        public Fills m() { return fills; }

        public Fonts n() { return fonts; }

        public void a(NumberingFormats value) { numberingFormats = value; }

        public void a(Fonts value) { fonts = value; }

        public void a(Fills value) { fills = value; }

        public void a(Borders value) { borders = value; }

        public void a(CellStyleFormats value) { cellStyleFormats = value; }

        public void a(CellFormats value) { cellFormats = value; }

        public void a(CellStyles value) { cellStyles = value; }

        public void a(CellFormatList value) { differentialFormats = value; }

        public void a(TableStyles value) { tableStyles = value; }

        public void a(Colors value) { colors = value; }

        public NumberingFormats NumberingFormats { get { return numberingFormats; } }

        public Fonts Fonts { get { return fonts; } }

        public CellStyleFormats CellStyleXfs { get { return cellStyleFormats; } }

        public CellStyleFormats CellStyleFormats { get { return cellStyleFormats; } }

        public CellFormats CellXfs { get { return cellFormats; } }

        public CellFormats CellFormats { get { return cellFormats; } }

        public CellStyles CellStyles { get { return cellStyles; } }

        public TableStyles TableStyles { get { return tableStyles; } }

        /// <summary>The elements of all table styles.</summary>
        public List<TableStyleElement> TableStyleElements
        {
            get
            {
                List<TableStyleElement> elements = new List<TableStyleElement>();
                foreach (TableStyle style in tableStyles)
                    elements.AddRange(style);
                return elements;
            }
        }

        /// <summary>The table styles that the workbook defines itself.</summary>
        public TableStyles CustomTableStyles() { return tableStyles; }

        public NumberingFormats GetNumberingFormats() { return numberingFormats; }

        public Fonts GetFonts() { return fonts; }

        public Fills GetFills() { return fills; }

        public Fills GetDataSource() { return fills; }

        public Borders GetBorders() { return borders; }

        public CellStyles GetCellStyles() { return cellStyles; }

        /// <summary>The colour palette, created when there is none.</summary>
        public Colors GetColors()
        {
            if (colors == null)
                colors = new Colors();
            if (colors.IndexedColors == null)
                colors.IndexedColors = new IndexedColors();
            return colors;
        }

        public void SetColors(Colors value) { colors = value; }

        public void ClearFills() { fills.Clear(); }

        #endregion

        #region Parts by index

        /// <summary>The border at the index, linked to this style sheet; the first border when there is no such index.</summary>
        public CellBorder e(int? borderId)
        {
            return b(borderId) ? new CellBorder(borderId.Value, this) : (borders.Count > 0 ? new CellBorder(0, this) : null);
        }

        /// <summary>The fill at the index, linked to this style sheet; the first fill when there is no such index.</summary>
        public Fill f(int? fillId)
        {
            return g(fillId) ? new Fill(fillId.Value, this) : (fills.Count > 0 ? new Fill(0, this) : null);
        }

        /// <summary>The font at the index, linked to this style sheet; the first font when there is no such index.</summary>
        public Font h(int? fontId)
        {
            return c(fontId) ? new Font(fontId.Value, this) : (fonts.Count > 0 ? new Font(0, this) : null);
        }

        /// <summary>
        /// The number format with the id, linked to it: the style sheet's own, else the built-in
        /// one; null when neither has the id.
        /// </summary>
        public NumberingFormat d(int? numberFormatId)
        {
            NumberingFormat format;
            if (numberFormatId.HasValue && (numberingFormats.TryGet((uint)numberFormatId.Value, out format) || NumberFormatTable.Default.TryGetFormatById((uint)numberFormatId.Value, out format)))
                return new NumberingFormat((uint)numberFormatId.Value, format);
            return null;
        }

        public bool a(int? numberFormatId)
        {
            return numberFormatId.HasValue && numberingFormats.Contains((uint)numberFormatId.Value);
        }

        public bool b(int? borderId)
        {
            return borderId.HasValue && borderId.Value >= 0 && borderId.Value < borders.Count;
        }

        public bool g(int? fillId)
        {
            return fillId.HasValue && fillId.Value >= 0 && fillId.Value < fills.Count;
        }

        public bool c(int? fontId)
        {
            return fontId.HasValue && fontId.Value >= 0 && fontId.Value < fonts.Count;
        }

        #endregion

        #region Indices

        /// <summary>The index of an equal font, or of the font added for it.</summary>
        public int? a(Font font)
        {
            if (font == null)
                return null;
            for (int i = 0; i < fonts.Count; i++)
            {
                if (font.Equals(fonts[i]))
                    return i;
            }
            Font copy = new Font();
            SheetXmlConverter.CopyFont(font, copy);
            fonts.Add(copy);
            return fonts.Count - 1;
        }

        public int a(Fill fill)
        {
            for (int i = 0; i < fills.Count; i++)
            {
                if (fill.Equals(fills[i]))
                    return i;
            }
            Fill copy = new Fill();
            SheetXmlConverter.CopyFill(fill, copy);
            fills.Add(copy);
            return fills.Count - 1;
        }

        public int a(CellBorder border)
        {
            for (int i = 0; i < borders.Count; i++)
            {
                if (border.Equals(borders[i]))
                    return i;
            }
            CellBorder copy = new CellBorder();
            SheetXmlConverter.CopyCellBorder(border, copy);
            borders.Add(copy);
            return borders.Count - 1;
        }

        public int a(NumberingFormat format)
        {
            uint builtInId;
            if (NumberFormatTable.Default.TryGetFormatId(format.FormatCode, out builtInId))
                return (int)builtInId;
            foreach (NumberingFormat existing in numberingFormats)
            {
                if (existing.MatchesFormat(format))
                    return existing.NumberFormatId.Value;
            }
            NumberingFormat added = new NumberingFormat();
            added.FormatCode = format.FormatCode;
            added.NumberFormatId = numberingFormats.NextFreeId();
            numberingFormats.Add(added);
            return added.NumberFormatId.Value;
        }

        /// <summary>
        /// The index of the cell format among the cell formats: the font, fill, border and number
        /// format it changed get their own index first, then an equal cell format is looked up,
        /// or a copy of it is added.
        /// </summary>
        public int a(CellFormat format)
        {
            if (format == null)
                return 0;
            if (format.IsFontDirty())
                format.FontId = a(format.Font);
            if (format.IsFillChanged())
                format.FillId = a(format.Fill);
            if (format.IsBorderDirty())
                format.BorderId = a(format.Border);
            if (format.IsNumberingFormatChanged())
                format.NumberFormatId = a(format.NumberingFormat);
            for (int i = 0; i < cellFormats.Count; i++)
            {
                if (cellFormats[i].HasSameSettings(format))
                    return i;
            }
            CellFormat copy = new CellFormat(0);
            SheetXmlConverter.CopyCellFormat(format, copy);
            copy.FontId = format.FontId;
            copy.FillId = format.FillId;
            copy.BorderId = format.BorderId;
            copy.NumberFormatId = format.NumberFormatId;
            copy.FormatId = format.FormatId;
            copy.Stylesheet = this;
            cellFormats.Add(copy);
            return cellFormats.Count - 1;
        }

        public int IndexCellFormat(CellFormat format)
        {
            return a(format);
        }

        #endregion
    }
}
