/*
 * Holds a bubble chart's scale, negative-bubble flag, size rule and series; ConvertTo makes an
 * element that ChartSerializer fills from this object.
 */
#region

using System.Xml;

#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	public class BubbleChart : BaseChart<BubbleChartSeries>
	{
		public BubbleChart()
		{
			VaryColors = false;
			// The scale starts at 100, and negative bubbles start not shown.
			BubbleScale = 100;
			ShowNegativeBubbles = false;
		}

		public int? BubbleScale { get; set; }
		public bool? ShowNegativeBubbles { get; set; }
		public SizeRepresentsType? SizeRepresents { get; set; }

		internal override XmlNode ConvertTo(WriteContext context)
		{
			var chart = new BubbleChartElement();
			ChartSerializer.WriteBubbleChart(this, chart, context);
			return chart;
		}
	}
}
