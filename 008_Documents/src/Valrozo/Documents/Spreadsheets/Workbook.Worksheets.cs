/*
 * Worksheet collection whose Add creates, registers and then names each sheet.
 */
namespace Valrozo.Documents.Spreadsheets
{
    public class Worksheets : Sheets<Worksheet>
    {
        public Worksheets(Workbook workbook)
            : base(workbook)
        {
        }

        public override Worksheet Add()
        {
            Worksheet sheet = new Worksheet() { Workbook = this.Workbook };
            base.Add(sheet);
            // Named after base.Add, so Count already includes the new sheet: the first one gets
            // "Sheet1".
            sheet.Name = GenerateNewSheetName();
            return sheet;
        }
    }
}
