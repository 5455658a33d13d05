/*
 * List of RgbColor entries addressed by position, adding nothing to List beyond a constructor.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	public class IndexedColors: List<RgbColor>
	{
		public IndexedColors ()
		{
		}
	}
}
