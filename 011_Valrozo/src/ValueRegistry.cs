/*
 * Keeps a case-insensitive Hashtable mapping string keys to values, with lookups by key and a
 * reverse search from an integer to its key.
 */
using System;
using System.Collections;

#region class ValueRegistry
internal class ValueRegistry
{
	internal Hashtable entries = new Hashtable(StringComparer.InvariantCultureIgnoreCase);

	public ValueRegistry()
	{
	}

	internal object Get(string key)
	{
		return entries[key];
	}

	internal bool Contains(string key)
	{
		return entries.Contains(key);
	}

	internal string FindKey(int value)
	{
		// Returns the first match in the table's unspecified enumeration order, or an empty string
		// when nothing matches.
		foreach (object key in entries.Keys)
		{
			if ((int)entries[key] == value)
			{
				return (string)key;
			}
		}

		return "";
	}

	internal string a(int value)
	{
		return FindKey(value);
	}

	internal int a(string key)
	{
		return System.Convert.ToInt32(entries[key]);
	}

	internal int Parse(string key)
	{
		return a(key);
	}

	internal int Convert(string key)
	{
		return a(key);
	}
}
#endregion
