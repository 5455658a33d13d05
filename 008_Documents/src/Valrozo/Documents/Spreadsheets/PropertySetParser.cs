/*
 * Turns a property set stream into a map keyed by property name. Both read entry points parse a
 * PropertySetHeader and add the first section through AddSummaryProperties when header.a() holds
 * any section; otherwise they return an empty map. AddNamedProperties keys values by their own
 * Name, and AddIdentifiedProperties keys them by the Second name table of GetPropertyName.
 * ToMinutes and FromMinutes convert between a DateTime and minutes counted from FileTimeEpoch.
 */
using System;
using System.IO;

namespace Valrozo.Documents.Spreadsheets
{
	internal class PropertySetParser
	{
		/// <summary>
		/// TotalEditingTime arrives as a DateTime, and its offset from this epoch is taken as the
		/// duration.
		/// </summary>
		private static readonly DateTime FileTimeEpoch = new DateTime(1601, 1, 1);

		public BlockMap<string, PropertyValue> ReadFirstSection(Stream stream)
		{
			PropertySetHeader header = new PropertySetHeader(stream);
			BlockMap<string, PropertyValue> properties = new BlockMap<string, PropertyValue>();
			if (header.a().Count > 0)
			{
				return AddSummaryProperties(header.a().a(0), properties);
			}
			return properties;
		}

		public BlockMap<string, PropertyValue> ReadFirstSectionAlt(Stream stream)
		{
			PropertySetHeader header = new PropertySetHeader(stream);
			BlockMap<string, PropertyValue> properties = new BlockMap<string, PropertyValue>();
			if (header.a().Count > 0)
			{
				return AddSummaryProperties(header.a().a(0), properties);
			}
			return properties;
		}

		public BlockMap<string, PropertyValue> AddNamedProperties(PropertySection section, BlockMap<string, PropertyValue> properties)
		{
			PropertyValueList values = section.a();
			for (int i = 0; i < values.Count; i++)
			{
				PropertyValue value = values[i];
				string key = value.Name;
				properties.Add(key, value);
			}
			return properties;
		}

		public BlockMap<string, PropertyValue> AddIdentifiedProperties(PropertySection section, BlockMap<string, PropertyValue> properties)
		{
			PropertyValueList values = section.a();
			for (int i = 0; i < values.Count; i++)
			{
				PropertyValue value = values[i];
				// Names come from the Second table, for example Company or Manager.
				string text = GetPropertyName(value.Id, Level3Alt.Second);
				properties.Add(text, value);
			}
			return properties;
		}

		/// <summary>
		/// Converts two special ids in place, then adds every value whose id has a First-table
		/// name.
		/// </summary>
		private BlockMap<string, PropertyValue> AddSummaryProperties(PropertySection section, BlockMap<string, PropertyValue> properties)
		{
			PropertyValueList values = section.a();
			for (int i = 0; i < values.Count; i++)
			{
				PropertyValue value = values[i];
				string key = "";
				key = GetPropertyName(value.Id, Level3Alt.First);
				switch ((SummaryPropertyId)value.Id)
				{
				case SummaryPropertyId.TotalEditingTime:
					if (value.Value != null)
					{
						try
						{
							// A DateTime of 02:30 on the epoch day becomes 150.0, and
							// DateTime.MinValue becomes 0. A value that is not a DateTime fails
							// the cast and is left as it was.
							value.Value = ToMinutes((DateTime)value.Value);
						}
						catch
						{
						}
					}
					break;
				case SummaryPropertyId.RevisionNumber:
					if (value.Value != null)
					{
						// Text "12" becomes 12, while unparsable text or a null value becomes 0.
						if (int.TryParse(value.Value.ToString(), out var result))
						{
							value.Value = result;
						}
						else
						{
							value.Value = 0;
						}
					}
					else
					{
						value.Value = 0;
					}
					break;
				}
				// GetPropertyName returns null for ids outside the First table, so those values
				// are converted but never added.
				if (key != null)
				{
					properties.Add(key, value);
				}
			}
			return properties;
		}

		/// <summary>
		/// Maps an id to its name in the table chosen by kind, First for summary ids and Second for
		/// document ids; any id or kind not listed gives null.
		/// </summary>
		internal static string GetPropertyName(int id, Level3Alt kind)
		{
			switch (kind)
			{
			case Level3Alt.First:
				switch ((SummaryPropertyId)id)
				{
				case SummaryPropertyId.Title:
					return "Title";
				case SummaryPropertyId.Subject:
					return "Subject";
				case SummaryPropertyId.Author:
					return "Author";
				case SummaryPropertyId.Keywords:
					return "Keywords";
				case SummaryPropertyId.Comments:
					return "Comments";
				case SummaryPropertyId.Template:
					return "Template";
				case SummaryPropertyId.LastSavedBy:
					return "LastSavedBy";
				case SummaryPropertyId.RevisionNumber:
					return "RevisionNumber";
				case SummaryPropertyId.TotalEditingTime:
					return "TotalEditingTime";
				case SummaryPropertyId.LastPrinted:
					return "LastPrinted";
				case SummaryPropertyId.CreateTime:
					return "CreateTime";
				case SummaryPropertyId.LastSavedTime:
					return "LastSavedTime";
				case SummaryPropertyId.Pages:
					return "Pages";
				case SummaryPropertyId.Words:
					return "Words";
				case SummaryPropertyId.Characters:
					return "Characters";
				case SummaryPropertyId.Security:
					return "Security";
				case SummaryPropertyId.NameOfApplication:
					return "NameOfApplication";
				}
				break;
			case Level3Alt.Second:
				switch ((DocumentPropertyId)id)
				{
				case DocumentPropertyId.Category:
					return "Category";
				case DocumentPropertyId.Format:
					return "Format";
				case DocumentPropertyId.Bytes:
					return "Bytes";
				case DocumentPropertyId.Lines:
					return "Lines";
				case DocumentPropertyId.Paragraphs:
					return "Paragraphs";
				case DocumentPropertyId.Slides:
					return "Slides";
				case DocumentPropertyId.Notes:
					return "Notes";
				case DocumentPropertyId.HiddenSlides:
					return "HiddenSlides";
				case DocumentPropertyId.MultimediaClips:
					return "MultimediaClips";
				case DocumentPropertyId.ScaleCrop:
					return "ScaleCrop";
				case DocumentPropertyId.HeadingPairs:
					return "HeadingPairs";
				case DocumentPropertyId.TitlesOfParts:
					return "TitlesOfParts";
				case DocumentPropertyId.Manager:
					return "Manager";
				case DocumentPropertyId.Company:
					return "Company";
				case DocumentPropertyId.LinksUpToDate:
					return "LinksUpToDate";
				case DocumentPropertyId.CharactersWithSpaces:
					return "CharactersWithSpaces";
				case DocumentPropertyId.Version:
					return "Version";
				}
				break;
			}
			return null;
		}

		private static double ToMinutes(DateTime time)
		{
			if (time == DateTime.MinValue)
			{
				return 0.0;
			}
			return (time - FileTimeEpoch).TotalMinutes;
		}

		/// <summary>
		/// Inverse of ToMinutes: 0 gives DateTime.MinValue, and 150 gives 02:30 on the epoch day.
		/// </summary>
		private static DateTime FromMinutes(double minutes)
		{
			if (minutes == 0.0)
			{
				return DateTime.MinValue;
			}
			return FileTimeEpoch + TimeSpan.FromMinutes(minutes);
		}
	}
}
