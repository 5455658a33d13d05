namespace Valrozo.Documents.Spreadsheets {
	/// <summary>
	/// Public class that defines a charts sheet.
	/// </summary>
	public class Chartsheet : Sheet {
		/// <summary>
		/// Constructor
		/// </summary>
		public Chartsheet() {
			// Drawings is created here and has only an internal setter, so callers add to this
			// list and never see it as null; the other sheet parts stay null until they are set.
			Drawings = new Drawings();
		}

		/// <summary>
		/// Gets / sets the codename of the sheet
		/// </summary>
		internal string CodeName { get; set; }

		/// <summary>
		/// Gets / sets if the page has been published
		/// </summary>
		internal bool? Published { get; set; }

		/// <summary>
		/// Gets / sets the tab color of the sheet
		/// </summary>
		internal Color TabColor { get; set; }

		/// <summary>
		/// Gets / sets the chart sheet views of the sheet
		/// </summary>
		public ChartsheetViews ChartsheetViews { get; set; }

		/// <summary>
		/// Gets / sets the chart sheet protection of the sheet
		/// </summary>
		public ChartsheetProtection ChartsheetProtection { get; set; }

		/// <summary>
		/// Gets / sets the custom chart sheet views
		/// </summary>
		internal SheetList2 CustomChartsheetViews { get; set; }

		/// <summary>
		/// Gets / sets the page margins of the sheet
		/// </summary>
		public PageMargins PageMargins { get; set; }

		/// <summary>
		/// Gets / sets the page setup of the chart sheet
		/// </summary>
		public PageSetup ChartSheetPageSetup { get; set; }

		/// <summary>
		/// Gets / sets the header footer of the chart sheet
		/// </summary>
		public HeaderFooter HeaderFooter { get; set; }

		/// <summary>
		/// Gets / sets the drawings of the chart sheet
		/// </summary>
		public Drawings Drawings { get; internal set; }

        /// <summary>
        /// Gets / sets the background of the chart sheet
        /// </summary>
        public Valrozo.Documents.Drawing.Picture BackgroundPicture { get; set; }
	}
}
