/*
 * Fields shared by every chart series: index, order, series text, shape and picture options,
 * labels, points, trendlines, smoothing, 3D bubble flag and values. Every member is virtual, so a
 * subclass can map one onto its own property.
 */
#region

using System.Collections.Generic;

#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	public abstract class BaseChartSeries
	{
		public BaseChartSeries()
		{
			// Points and trendlines start as empty lists, while the other members start null.
			DataPoints = new List<DataPoint>();
			Trendlines = new List<Trendline>();
		}

		public virtual int? Index { get; set; }
		public virtual int? Order { get; set; }
		public virtual SeriesText SeriesText { get; set; }
		public virtual ShapeProperties ChartShapeProperties { get; set; }
		public virtual PictureOptions PictureOptions { get; set; }
		public virtual DataLabels DataLabels { get; set; }
		public virtual List<DataPoint> DataPoints { get; set; }
		public virtual List<Trendline> Trendlines { get; set; }
		public virtual bool? Smooth { get; set; }
		public virtual bool? Bubble3D { get; set; }
		public virtual string Values { get; set; }
	}
}
