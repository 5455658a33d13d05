#region


#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	/// <summary>
	/// Rotation, perspective and depth of a 3-D chart.
	/// </summary>
	public class View3D
	{
		public int? RotateX { get; set; }
		public int? RotateY { get; set; }
		public int? HeightPercent { get; set; }
		public int? DepthPercent { get; set; }
		public bool? RightAngleAxes { get; set; }
		public byte? Perspective { get; set; }
	}
}
