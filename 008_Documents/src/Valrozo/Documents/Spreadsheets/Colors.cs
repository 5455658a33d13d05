namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>Every Stylesheet provides a Colors object. The Colors object provides information about colors that are used in the spreadsheet.</summary>
	public class Colors
	{
		/// <summary>
		/// Both lists stay null until they are set; the constructor creates neither.
		/// </summary>
		IndexedColors indexedColors;
		MruColors mruColors;

		public Colors()
		{
		}

		public IndexedColors IndexedColors
		{
			get { return this.indexedColors; }
			set { this.indexedColors = value; }
		}

		public MruColors MruColors
		{
			get { return this.mruColors; }
			set { this.mruColors = value; }
		}
	}
}
