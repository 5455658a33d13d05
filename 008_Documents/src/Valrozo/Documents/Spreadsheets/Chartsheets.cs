namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// Represents a collection of <see cref="Chartsheet"/>.
	/// </summary>
	public class Chartsheets : Sheets<Chartsheet>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Chartsheets"/> class with the specified workbook, that contains the current instance.
		/// </summary>
		/// <param name="workbook">The workbook that cotains the current instance.</param>
		public Chartsheets(Workbook workbook)
			:base(workbook)
		{
		}

		/// <summary>
		/// Creates a new sheet and add it to the sheet collection.
		/// </summary>
		/// <returns>A new instance of <see cref="Chartsheet"/>.</returns>
		public override Chartsheet Add()
		{
			// The new sheet gets its owning workbook before it is added, so the base collection
			// sees a sheet that already belongs to this workbook.
			Chartsheet sheet = new Chartsheet();
			sheet.Workbook = this.Workbook;

			// A chart sheet needs one view (sheetViews is required) and, like a worksheet, a name.
			sheet.ChartsheetViews = new ChartsheetViews { new ChartsheetView { WorkbookViewId = 0 } };
			base.Add(sheet);
			sheet.Name = GenerateNewSheetName();
			return sheet;
		}
	}
}
