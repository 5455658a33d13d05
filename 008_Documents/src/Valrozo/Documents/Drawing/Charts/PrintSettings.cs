/*
 * Bundles header and footer, margins and page setup for printing a chart, and the constructor
 * creates each one so none of them starts null.
 */
using Valrozo.Documents.Spreadsheets;
namespace Valrozo.Documents.Drawing.Charts
{
    public class PrintSettings
    {
        public PrintSettings()
        {
            this.HeaderFooter = new HeaderFooter();

            this.PageMargins = new PageMargins
            {
                Left = 0.75,
                Right = 0.75,
                Top = 1,
                Bottom = 1,
                Header = 0.5,
                Footer = 0.5
            };

            // PageSetup declares no constructor, so every one of its options starts null.
            this.PageSetup = new PageSetup();
        }

        public HeaderFooter HeaderFooter { get; set; }
        public PageMargins PageMargins { get; set; }
        public PageSetup PageSetup { get; set; }
    }
}
