#region


#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	/// <summary>
	/// Placement of a chart element; null ManualLayout means automatic layout.
	/// </summary>
	public class Layout
	{
		public ManualLayout ManualLayout { get; set; }
	}
}
