/*
 * Adds a typed series list to the base chart, created empty so that series can be added without a
 * null check.
 */
#region

using System.Collections.Generic;

#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	public abstract class BaseChart<TSeries> : BaseChart
		where TSeries : BaseChartSeries
	{
		public BaseChart()
		{
			Serieses = new List<TSeries>();
		}

		public virtual List<TSeries> Serieses { get; protected set; }
	}
}
