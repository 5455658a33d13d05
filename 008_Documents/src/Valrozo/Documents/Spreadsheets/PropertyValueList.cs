/*
 * List of property values searched linearly: FindById and FindByName return the first match or
 * null, and HasNamedValues and NamedCount scan for entries whose HasName is true.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	internal class PropertyValueList : List<PropertyValue>
	{
		public PropertyValueList()
		{
		}

		public new PropertyValue this[int index]
		{
			get
			{
				return base[index];
			}
			set
			{
				base[index] = value;
			}
		}

		public PropertyValue FindById(int id)
		{
			for (int i = 0; i < Count; i++)
			{
				if (this[i].Id == id)
				{
					return this[i];
				}
			}
			return null;
		}

		public PropertyValue FindByName(string name)
		{
			for (int i = 0; i < Count; i++)
			{
				// String == is an ordinal, case-sensitive comparison, and a null name matches
				// entries whose Name is null.
				if (this[i].Name == name)
				{
					return this[i];
				}
			}
			return null;
		}

		public bool HasNamedValues
		{
			get
			{
				for (int i = 0; i < Count; i++)
				{
					if (this[i].HasName)
					{
						return true;
					}
				}
				return false;
			}
		}

		public int NamedCount
		{
			get
			{
				int num = 0;
				for (int i = 0; i < Count; i++)
				{
					if (this[i].HasName)
					{
						num++;
					}
				}
				return num;
			}
		}
	}
}
