using System.Collections.Generic;

namespace Valrozo.Documents.Xls
{
	/// <summary>The series of a chart, as they stand when the collection is made.</summary>
	public class XlsSeriesCollection : List<XlsSeries>
	{
		internal XlsSeriesCollection(SeriesCollection series)
		{
			foreach (object item in series)
			{
				SeriesItem serie = item as SeriesItem;
				if (serie != null)
				{
					base.Add(new XlsSeries(serie));
				}
			}
		}
	}
}
