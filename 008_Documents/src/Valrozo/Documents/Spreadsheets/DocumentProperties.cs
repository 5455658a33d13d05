/*
 * Holds a property map: ReadDocumentSummary replaces it with the first section parsed from the
 * stream, while ReadSummary hands the stream and current map to PropertySetWriter.a.
 */
using System.IO;

namespace Valrozo.Documents.Spreadsheets
{
	internal class DocumentProperties
	{
		private BlockMap<string, PropertyValue> properties;

		public BlockMap<string, PropertyValue> Properties
		{
			get
			{
				return properties;
			}
			private set
			{
				properties = value;
			}
		}

		public void ReadSummary(MemoryStream stream)
		{
			new PropertySetWriter().a(stream, Properties);
		}

		public void ReadDocumentSummary(MemoryStream stream)
		{
			Properties = new PropertySetParser().ReadFirstSectionAlt(stream);
		}
	}
}
