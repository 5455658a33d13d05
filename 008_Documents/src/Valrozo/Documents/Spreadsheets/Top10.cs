/*
 * Settings for a Top10 filter: two optional numbers plus percent and top flags.
 */
#region


#endregion

namespace Valrozo.Documents.Spreadsheets
{
	public class Top10
	{
		public Top10()
		{
		}

		public double? FilterValue { get; set; }
		public bool? Percent { get; set; }
		public bool? Top { get; set; }
		public double? Val { get; set; }
	}
}
