#region


#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	/// <summary>
	/// One legend entry, chosen by index: hidden or with its own text properties.
	/// </summary>
	public class LegendEntry
	{
		public int? Index { get; set; }
		public bool? Delete { get; set; }
		public TextBody TextProperties { get; set; }
	}
}
