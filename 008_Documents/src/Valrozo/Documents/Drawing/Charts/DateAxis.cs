/*
 * Holds the settings of a date axis as plain auto-properties with no logic, defaults or
 * validation, so every value starts as null and nothing checks that related settings agree with
 * each other.
 */
#region


#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	/// <summary>
	/// Date axis settings; every value is nullable so null means "not set".
	/// </summary>
	public class DateAxis : BaseChartAxis
	{
		public int? AxisId { get; set; }
		/// <summary>
		/// Reference-typed settings such as Scaling, the gridlines, Title, ChartShapeProperties and
		/// TextProperties have no separate flag, so null is their only way to be absent.
		/// </summary>
		public Scaling Scaling { get; set; }
		public bool? Delete { get; set; }
		public AxisPositionType? AxisPosition { get; set; }
		public ChartLines MajorGridlines { get; set; }
		public ChartLines MinorGridlines { get; set; }
		public Title Title { get; set; }
		public string NumberingFormat { get; set; }
		public TickMarkType? MajorTickMark { get; set; }
		public TickMarkType? MinorTickMark { get; set; }
		public TickLabelPositionType? TickLabelPosition { get; set; }
		public ShapeProperties ChartShapeProperties { get; set; }
		public TextBody TextProperties { get; set; }
		public int? CrossingAxis { get; set; }
		public CrossesType? Crosses { get; set; }
		public double? CrossesAt { get; set; }
		public bool? AutoLabeled { get; set; }
		public int? LabelOffset { get; set; }
		public TimeUnitType? BaseTimeUnit { get; set; }
		public double? MajorUnit { get; set; }
		public TimeUnitType? MajorTimeUnit { get; set; }
		public double? MinorUnit { get; set; }
		public TimeUnitType? MinorTimeUnit { get; set; }
		public bool? NoMultiLevelLabels { get; set; }
	}
}
