using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// Represents a generic collection of <see cref="ConditionalFormatValueObject"/> instances
	/// </summary>
	public class ConditionalFormatValueObjects : List<ConditionalFormatValueObject>
	{
	}
}
