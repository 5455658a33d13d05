#region


#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	/// <summary>
	/// Error bars of a series: direction, type, value type and the custom plus and minus values.
	/// </summary>
	public class ErrorBars
	{
		public ErrorBarDirectionType? ErrorDirection { get; set; }
		public ErrorBarType? ErrorBarType { get; set; }
		public ErrorType? ErrorBarValueType { get; set; }
		public bool? NoEndCap { get; set; }
		public NumberDataSource Plus { get; set; }
		public NumberDataSource Minus { get; set; }
		public double? ErrorBarValue { get; set; }
		public ShapeProperties ChartShapeProperties { get; set; }
	}
}
