/*
 * Pairs conditional-format value objects with colors. Both lists are created empty in the
 * constructor, so they are never null unless code in this assembly replaces them.
 */
using System.Collections.Generic;
using Valrozo.Documents.Spreadsheets;

namespace Valrozo.Documents.Spreadsheets
{
	public class ColorScale
	{
		public ColorScale()
		{
			this.ConditionalFormatValueObjects = new List<ConditionalFormatValueObject>();
			this.Colors = new List<Color>();
		}

		public List<ConditionalFormatValueObject> ConditionalFormatValueObjects { get; internal set; }
		public List<Color> Colors { get; internal set; }
	}
}
