/*
 * Holds a flat area chart's grouping, drop lines and series; ConvertTo makes an element that
 * ChartSerializer fills from this object.
 */
#region

using System.Xml;

#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	public class AreaChart : BaseChart<AreaChartSeries>
	{
		public GroupingType? Grouping { get; set; }
		public ChartLines DropLines { get; set; }

		internal override XmlNode ConvertTo(WriteContext context)
		{
			var chart = new AreaChartElement();
			ChartSerializer.WriteAreaChart(this, chart, context);
			return chart;
		}
	}
}
