using System.Collections.Generic;

namespace Valrozo.Documents.Xls
{
	/// <summary>The trendlines of a series, as they stand when the collection is made.</summary>
	public class XlsTrendLineCollection : List<XlsTrendLine>
	{
		internal XlsTrendLineCollection(LayoutCollection trendLines)
		{
			foreach (object item in trendLines)
			{
				ParameterItem trendLine = item as ParameterItem;
				if (trendLine != null)
				{
					base.Add(new XlsTrendLine(trendLine));
				}
			}
		}
	}
}
