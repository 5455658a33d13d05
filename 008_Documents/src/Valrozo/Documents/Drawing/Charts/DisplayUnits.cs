#region


#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	/// <summary>
	/// Display units of a value axis: a built-in unit or a custom divisor, with an optional label.
	/// </summary>
	public class DisplayUnits
	{
		public BuiltInUnitType? BuiltInUnit { get; set; }
		public double? CustomDisplayUnit { get; set; }
		public DisplayUnitsLabel DisplayUnitsLabel { get; set; }
	}
}
