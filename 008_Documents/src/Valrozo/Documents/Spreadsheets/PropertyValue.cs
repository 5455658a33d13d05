/*
 * One parsed property: numeric Id, optional Name and boxed Value; HasName is false for null or
 * empty names.
 */
namespace Valrozo.Documents.Spreadsheets
{
	internal class PropertyValue
	{
		public int Id;

		public string Name;

		public object Value;

		public bool HasName
		{
			get
			{
				return !string.IsNullOrEmpty(Name);
			}
		}

		public PropertyValue(int id, string name, object value)
		{
			Id = id;
			Name = name;
			Value = value;
		}
	}
}
