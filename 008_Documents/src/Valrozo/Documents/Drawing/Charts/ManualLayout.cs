#region


#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	/// <summary>
	/// Position and size of a chart element as fractions of the chart, each edge by its own mode.
	/// </summary>
	public class ManualLayout
	{
		public LayoutTargetType? LayoutTarget { get; set; }
		public LayoutModeType? LeftMode { get; set; }
		public LayoutModeType? TopMode { get; set; }
		public LayoutModeType? WidthMode { get; set; }
		public LayoutModeType? HeightMode { get; set; }
		public double? Left { get; set; }
		public double? Top { get; set; }
		public double? Width { get; set; }
		public double? Height { get; set; }
	}
}
