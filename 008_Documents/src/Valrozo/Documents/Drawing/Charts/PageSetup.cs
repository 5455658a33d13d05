namespace Valrozo.Documents.Drawing.Charts
{
    /// <summary>
    /// Every setting is nullable, so a page setup can leave any value unset.
    /// </summary>
    public class PageSetup
    {
        /// <summary>
        /// True/False value indicating that the printed image shows only black and white values.
        /// </summary>
        public bool? BlackAndWhite { get; set; }

        /// <summary>
        /// Number of copies printed.
        /// </summary>
        public int? Copies { get; set; }

        /// <summary>
        /// Whether to print with draft quality or not
        /// </summary>
        public bool? Draft { get; set; }

        /// <summary>
        /// Page number for the first page in the printed document.
        /// </summary>
        public int? FirstPageNumber { get; set; }

        /// <summary>
        /// DPI (Dots Per Inch) used by the printer to print the document.
        /// </summary>
        public int? HorizontalDpi { get; set; }

        /// <summary>
        /// Orientation of the page when printing. Valid values are portrait and landscape. The default value is portrait.
        /// </summary>
        public PageSetupOrientationType? Orientation { get; set; }

        /// <summary>
        /// The paper size that is used when printing the document.
        /// </summary>
        public int? PaperSize { get; set; }

        /// <summary>
        /// Indicates that the sheet's first page number is printed on the worksheet.
        /// </summary>
        public bool? UseFirstPageNumber { get; set; }

        /// <summary>
        /// DPI (Dots Per Inch) used by the printer to print the document.
        /// </summary>
        public int? VerticalDpi { get; set; }
    }
}
