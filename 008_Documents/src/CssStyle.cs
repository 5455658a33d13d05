/*
 * Keeps an inline CSS declaration string and a case-insensitive name-to-value map in step. Adding
 * a new name appends to the existing text. Changing or removing a name rewrites the text from the
 * map as name:value; pairs. SetText and the string constructor reparse from scratch.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Web;

internal class CssStyle
{
	private ListDictionary values;

	private StringBuilder text = new System.Text.StringBuilder();

	internal CssStyle()
	{
		values = new System.Collections.Specialized.ListDictionary(System.StringComparer.OrdinalIgnoreCase);
	}

	internal CssStyle(string A_0) : this()
	{
		text.Append(A_0);
		this.Parse();
	}

	private void Parse()
	{
		values.Clear();
		if (text.Length > 0)
		{
			int position = 0;
			while (position >= 0)
			{
				position = this.ParseEntry(position);
			}
		}
	}

	/// <summary>
	/// Reads one name:value pair from start and returns the index just after its semicolon, or -1
	/// to stop. For "color: red; width:5" it stores color=red and returns 11, then stores width=5
	/// and returns -1 because no semicolon follows.
	/// </summary>
	private int ParseEntry(int start)
	{
		int colon = -1;
		for (int i = start; i < text.Length; i++)
		{
			if (text[i] == ':')
			{
				colon = i;
				break;
			}
		}
		// A trailing piece with no colon, or one whose colon ends the text, gets no entry. For
		// "a:b;c:" only a=b is stored.
		if (colon == -1 || colon + 1 == text.Length)
		{
			return -1;
		}
		string name = text.ToString(start, colon - start).Trim();
		int semicolon = -1;
		for (int i = colon + 1; i < text.Length; i++)
		{
			if (text[i] == ';')
			{
				semicolon = i;
				break;
			}
		}
		string value;
		if (semicolon != -1)
		{
			value = text.ToString(colon + 1, semicolon - colon - 1).Trim();
		}
		else
		{
			value = text.ToString(colon + 1, text.Length - colon - 1).Trim();
		}
		// A name repeated in the text, in any case, keeps the last value.
		values[name] = value;
		if (semicolon == -1 || semicolon + 1 == text.Length)
		{
			return -1;
		}
		return semicolon + 1;
	}

	private void Rebuild()
	{
		text.Length = 0;
		foreach (string key in values.Keys)
		{
			string value = (string)values[key];
			CssStyle.AppendEntry(text, key, value);
		}
	}

	private static void AppendEntry(StringBuilder A_0, string A_1, string A_2)
	{
		// A background-image value of three or more characters that does not begin with url is
		// wrapped as url(...) with its path URL-encoded. Shorter values are written unchanged.
		if (string.Compare(A_1, "background-image", System.StringComparison.OrdinalIgnoreCase) == 0
			&& A_2.Length >= 3
			&& string.Compare("url", 0, A_2, 0, 3, System.StringComparison.OrdinalIgnoreCase) != 0)
		{
			A_0.AppendFormat("{0}:url({1});", A_1, System.Web.HttpUtility.UrlPathEncode(A_2));
			return;
		}
		A_0.AppendFormat("{0}:{1};", A_1, A_2);
	}

	public int Count()
	{
		return values.Count;
	}

	public string this[string key]
	{
		get
		{
			return values[key] as string;
		}
		set
		{
			this.SetValue(key, value);
		}
	}

	public ICollection Keys()
	{
		return values.Keys;
	}

	public void SetValue(string key, string value)
	{
		if (key == null)
		{
			throw new ArgumentNullException("key");
		}
		if (value == null)
		{
			this.Remove(key);
			return;
		}
		string current = (string)values[key];
		if (current == null)
		{
			values[key] = value;
			// A new name is appended without a rebuild, adding ';' first when the last non-space
			// character isn't one. So "color:red" plus width=5 becomes "color:red;width:5;".
			int last = text.Length - 1;
			while (last >= 0 && char.IsWhiteSpace(text[last]))
			{
				last--;
			}
			if (last >= 0 && text[last] != ';')
			{
				text.Append(';');
			}
			CssStyle.AppendEntry(text, key, value);
			return;
		}
		// An identical value, compared case-sensitively, skips the rebuild, which would otherwise
		// drop the original spacing.
		if (string.CompareOrdinal(current, value) == 0)
		{
			return;
		}
		values[key] = value;
		this.Rebuild();
	}

	public void Clear()
	{
		values.Clear();
		this.ResetText(null);
	}

	public void Remove(string key)
	{
		if (values[key] == null)
		{
			return;
		}
		values.Remove(key);
		if (values.Count == 0)
		{
			this.ResetText(null);
			return;
		}
		this.Rebuild();
	}

	public string GetText()
	{
		return text.ToString();
	}

	public void SetText(string value)
	{
		this.ResetText(value);
		this.Parse();
	}

	private void ResetText(string value)
	{
		text.Length = 0;
		if (value != null)
		{
			text.Append(value);
		}
	}
}
