using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// Represents a list of the <see cref="RichTextRun"/>
	/// </summary>
	public class RichTextRuns : List<RichTextRun>
	{

	}
}
