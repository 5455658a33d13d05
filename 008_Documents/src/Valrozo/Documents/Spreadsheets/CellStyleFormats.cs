using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>When a Cell is styled, a CellStyleFormat object is used to provide a summary of the attributes of the style.</summary>
	public class CellStyleFormats : List<CellFormat>
	{
		public CellStyleFormats()
		{
		}
	}
}
