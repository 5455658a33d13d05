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

		/// <summary>
		/// The revision number and the editing time, which reading turns into numbers, are written
		/// in their stored types again: text, and a duration in FILETIME units.
		/// </summary>
		public void Write(MemoryStream stream)
		{
			BlockMap<string, PropertyValue> stored = properties;
			if (properties != null)
			{
				stored = new BlockMap<string, PropertyValue>();
				foreach (System.Collections.Generic.KeyValuePair<string, PropertyValue> item in properties)
				{
					PropertyValue value = item.Value;
					if (value != null && value.Id == (int)SummaryPropertyId.RevisionNumber && value.Value is int)
					{
						value = new PropertyValue(value.Id, value.Name, value.Value.ToString());
					}
					else if (value != null && value.Id == (int)SummaryPropertyId.TotalEditingTime && value.Value is double)
					{
						value = new PropertyValue(value.Id, value.Name, PropertySection.FileTimeEpoch.AddMinutes((double)value.Value));
					}
					stored.Add(item.Key, value);
				}
			}
			new PropertySetWriter(PropertySetWriter.SummaryInformation).a(stream, stored);
		}
	}
}
