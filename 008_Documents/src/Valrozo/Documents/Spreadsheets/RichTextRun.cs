using System;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
	/// Represents a portion of Rich Text within the cell.
	/// </summary>
	public class RichTextRun
	{
		/// <summary>
		/// Instantiate a new rich text run with the default <see cref="Spreadsheets.Font"/> font.
		/// </summary>
		public RichTextRun()
		{
			this.Font = Valrozo.Documents.Spreadsheets.Font.CreateDefault();
		}


		/// <summary>
		/// Gets the font for the rich text block.
		/// </summary>
		public Font Font { get; private set; }


		/// <summary>
		/// Gets the text of the rich text block.
		/// </summary>
		public String Text { get; set; }


		internal Boolean IsSameRun(RichTextRun another)
		{
			if (another == null) return false;
			// String.Compare with no options is case-sensitive and uses the current culture. Two
			// null texts compare as equal.
			if (String.Compare(another.Text, this.Text) != 0) return false;
			// The font is compared with Font.Equals, so runs whose font objects are distinct but
			// equal still count as the same run.
			if (!this.Font.Equals(another.Font)) return false;
			return true;
		}
	}
}
