using System;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// The setters under the names the BIFF8 reader calls them (SpreadsheetStyleMapper2, the
    /// custom workbook view): each one fills the property that the customWorkbookView writer
    /// reads for the same value.
    /// </summary>
    internal partial class ObjectOptions
    {
        public void a(Guid? value)
        {
            SetIdentifier(value);
        }

        public void a(string value)
        {
            SetCaption(value);
        }

        public void b(int? value)
        {
            SetOffset(value);
        }

        public void a(int? value)
        {
            SetSize(value);
        }

        public void d(uint? value)
        {
            SetLastRow(value);
        }

        public void b(uint? value)
        {
            SetFirstRow(value);
        }

        public void e(uint? value)
        {
            SetIndex(value);
        }

        public void k(bool? value)
        {
            SetAutoFill(value);
        }
    }
}
