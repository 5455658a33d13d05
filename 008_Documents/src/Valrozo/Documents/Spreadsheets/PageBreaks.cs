/*
 * List of Break with an internal count of entries whose ManualPageBreak is true. The count starts
 * at 0, so an empty list yields 0, never null.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	public class PageBreaks : List<Break>
	{
		internal uint? ManualBreakCount {
			get {
				uint? manualBreakCount = new uint? (0);
				for (int i = 0; i < this.Count; i++) {
					if (this [i].ManualPageBreak != null && this [i].ManualPageBreak == true)
						manualBreakCount = manualBreakCount != null ? manualBreakCount.Value + 1 : default (uint?);
				}

				return manualBreakCount;
			}
		}
	}
}
