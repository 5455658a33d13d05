using System;
using System.Text.RegularExpressions;
using Valrozo.Documents.Xls;

/// <summary>
/// The preset patterns and textures a drawing's fill names its picture by (the words of the name joined by '_', in any case),
/// to their kinds: the names of the public enums, whose values are the kinds' values.
/// </summary>
internal class FillNameRegistry : ValueRegistry
{
	internal FillNameRegistry(Type names, Type kinds)
	{
		foreach (object value in Enum.GetValues(names))
		{
			int code = System.Convert.ToInt32(value);
			if (code > 0)
			{
				string words = Regex.Replace(Enum.GetName(names, value), "(?<=[a-z0-9])(?=[A-Z])", "_");
				this.entries[words] = Enum.ToObject(kinds, code);
			}
		}
	}

	/// <summary>The kind of a name, or null.</summary>
	internal object a(string key)
	{
		return this.Get(key);
	}
}

/// <summary>The preset patterns by name.</summary>
internal static class TextStyleLoader
{
	internal static readonly FillNameRegistry a = new FillNameRegistry(typeof(XlsGradientPatternType), typeof(BorderKind));
}

/// <summary>The preset textures by name.</summary>
internal static class ColorStyleLoader
{
	internal static readonly FillNameRegistry a = new FillNameRegistry(typeof(XlsTextureType), typeof(ColorStyleKind));
}
