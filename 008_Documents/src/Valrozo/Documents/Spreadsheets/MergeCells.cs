/*
 * List of MergeCell with no members beyond those of List.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	public class MergeCells : List<MergeCell>
	{
		public MergeCells ()
		{
		}
	}
}
