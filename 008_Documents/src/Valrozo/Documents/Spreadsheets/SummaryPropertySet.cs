using System.IO;

namespace Valrozo.Documents.Spreadsheets
{
	/// <summary>
	/// The summary information property set of a binary document (title, author, dates…), kept
	/// by name as DocumentProperties keeps the document summary.
	/// </summary>
	internal class SummaryPropertySet
	{
		private BlockMap<string, PropertyValue> properties;

		public BlockMap<string, PropertyValue> Properties
		{
			get { return properties; }
		}

		public void Read(MemoryStream stream)
		{
			properties = new PropertySetParser().ReadFirstSection(stream);
		}

		public void Write(MemoryStream stream)
		{
			new PropertySetWriter(PropertySetWriter.SummaryInformation).a(stream, properties);
		}
	}
}
