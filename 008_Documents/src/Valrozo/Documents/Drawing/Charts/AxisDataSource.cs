/*
 * Axis data as a number, string or multi-level string reference, or as literal numbers or strings;
 * nothing here prevents setting more than one.
 */
#region


#endregion

namespace Valrozo.Documents.Drawing.Charts
{
	public class AxisDataSource
	{
		public NumberReference NumberReference { get; set; }
		public NumberData NumberLiteral { get; set; }
		public StringReference StringReference { get; set; }
		public StringData StringLiteral { get; set; }
		public MultiLevelStringReference MultiLevelStringReference { get; set; }
	}
}
