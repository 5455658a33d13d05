/*
 * List of Color values with no members beyond those of List.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	public class MruColors : List<Color>
	{
		public MruColors ()
		{
		}
	}
}
