using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>Describes a list of CellStyle objects.</summary>
	public class CellStyles : List<CellStyle>
	{
		public CellStyles()
		{
		}
	}
}
