#region


#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	/// <summary>
	/// Chart legend; every member may stay null (not written).
	/// </summary>
	public class Legend
	{
		public LegendPositionType? LegendPosition { get; set; }
		public LegendEntry LegendEntry { get; set; }
		public Layout Layout { get; set; }
		public bool? Overlay { get; set; }
		public ShapeProperties ChartShapeProperties { get; set; }
		public TextBody TextProperties { get; set; }
	}
}
