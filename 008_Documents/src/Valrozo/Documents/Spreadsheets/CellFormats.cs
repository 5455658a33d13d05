using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>A list of cell formats.</summary>
	public class CellFormats : List<CellFormat>
	{
		public CellFormats()
		{
		}
	}
}
