#region


#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	/// <summary>
	/// Label of the display units of a value axis.
	/// </summary>
	public class DisplayUnitsLabel
	{
		public Layout Layout { get; set; }
		public ChartText ChartText { get; set; }
		public ShapeProperties ChartShapeProperties { get; set; }
		public TextBody TextProperties { get; set; }
	}
}
