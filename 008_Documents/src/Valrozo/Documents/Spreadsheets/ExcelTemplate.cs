/*
 * Locates a spreadsheet template stored as embedded resources of this assembly under a name
 * prefix, and supplies the defaults a new workbook starts from. The static Instance uses the
 * built-in prefix. WriteDocument opens that instance's package, reads it into a caller's document
 * through SpreadsheetReader and stamps fresh creation and modification times.
 * CreateDefaultStylesheet and CreateDefaultCellFormat build style objects in code and do not touch
 * the resources.
 */
using System;
using System.IO.Packaging;
using System.IO;
using System.Reflection;

namespace Valrozo.Documents.Spreadsheets
{
    internal class ExcelTemplate
    {
        private const string DefaultResourceName = "Valrozo.Documents.Spreadsheets.Resources.Excel2010";

        private string resourceName;

        public string ResourceName
        {
            get { return resourceName; }
            private set { resourceName = value; }
        }

        public ExcelTemplate(String resourceName)
        {
            ResourceName = resourceName;
        }

        /// <summary>
        /// The prefix and name are joined with no separator, so name must carry its own; the
        /// reflection call returns null when no resource has that full name.
        /// </summary>
        public Stream GetResourceStream(string name)
        {
            return typeof(ExcelTemplate).Assembly.GetManifestResourceStream(ResourceName + name);
        }

        public AssemblyResourcePackage OpenTemplatePackage()
        {
            return new AssemblyResourcePackage(typeof(ExcelTemplate).Assembly, ResourceName);
        }

        public Valrozo.Documents.Spreadsheets.SpreadsheetDocument WriteDocument(Valrozo.Documents.Spreadsheets.SpreadsheetDocument document)
        {
            // Reads the shared Instance's package, not this object's ResourceName, so a template
            // built with another prefix still fills the document from the default one.
            var package = ExcelTemplate.Instance.OpenTemplatePackage();

            using (SpreadsheetReader reader =
                new SpreadsheetReader(package))
            {
                reader.ReadDocument(document);
            }
            // Runs after reading so the template's own timestamps are replaced; one DateTime.Now
            // value is taken, so Created equals Modified.
            document.CoreFileProperties.Created = document.CoreFileProperties.Modified = DateTime.Now;
            // Returns the same object that was passed in, now filled.
            return document;
        }

        public Stylesheet2 CreateDefaultStylesheet()
        {
            Stylesheet2 stylesheet = new Stylesheet2();
            System.Boolean knownFonts = true;
            Valrozo.Documents.Spreadsheets.Font defaultFont = new Valrozo.Documents.Spreadsheets.Font() { FontSize = 11d, Color = new Valrozo.Documents.Spreadsheets.ThemeColor() { ThemeIndex = 1 }, FontName = "Calibri", FontFamilyNumbering = 2, FontScheme = FontSchemeType.Minor };
            stylesheet.n().KnownFonts = knownFonts;
            stylesheet.n().Add(defaultFont);
            // Fill 0 has no pattern and fill 1 the Gray125 pattern; the formats below use FillId
            // 0, the first of these.
            stylesheet.m().Add(new Valrozo.Documents.Spreadsheets.Fill() { PatternFill = new Valrozo.Documents.Spreadsheets.PatternFill() { PatternType = PatternType.None } });
            stylesheet.m().Add(new Valrozo.Documents.Spreadsheets.Fill() { PatternFill = new Valrozo.Documents.Spreadsheets.PatternFill() { PatternType = PatternType.Gray125 } });
            stylesheet.h().Add(new CellBorder() { LeftBorder = new Valrozo.Documents.Spreadsheets.Border(), RightBorder = new Valrozo.Documents.Spreadsheets.Border(), TopBorder = new Valrozo.Documents.Spreadsheets.Border(), BottomBorder = new Valrozo.Documents.Spreadsheets.Border(), DiagonalBorder = new Valrozo.Documents.Spreadsheets.Border() });
            // All ids are 0, the position of the first font, fill and border added above, so
            // reordering the Add calls changes what these formats refer to. This entry and the
            // next differ only in FormatId being set.
            stylesheet.b().Add(new Valrozo.Documents.Spreadsheets.CellFormat(0) { NumberFormatId = 0, FontId = 0, FillId = 0, BorderId = 0 });
            stylesheet.c().Add(new Valrozo.Documents.Spreadsheets.CellFormat(0) { NumberFormatId = 0, FontId = 0, FillId = 0, BorderId = 0, FormatId = 0 });
            // The single style is named Normal and points at FormatId 0.
            stylesheet.g().Add(new Valrozo.Documents.Spreadsheets.CellStyle() { Name = "Normal", FormatId = 0u, BuiltinId = 0u });
            stylesheet.k().DefaultTableStyle = "TableStyleMedium2";
            stylesheet.k().DefaultPivotStyle = "PivotStyleLight16";
            return stylesheet;
        }

        /// <summary>
        /// Gives a loose format with every id 0, the same values as the entry added to c() in
        /// CreateDefaultStylesheet; it is not added to any stylesheet.
        /// </summary>
        public CellFormat CreateDefaultCellFormat()
        {
            CellFormat format = new CellFormat();
            format.NumberFormatId = 0;
            format.FontId = 0;
            format.FillId = 0;
            format.BorderId = 0;
            format.FormatId = 0;
            CellFormat result = format;
            return result;
        }

        /// <summary>
        /// The field is not readonly, and WriteDocument reads through it, so assigning another
        /// template here changes the package every later WriteDocument reads.
        /// </summary>
        public static ExcelTemplate Instance =
            new ExcelTemplate(
                DefaultResourceName
                );
    }
}
