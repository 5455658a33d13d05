/*
 * Seven static string-to-int lookup tables shared by all code; none has an initializer, so each
 * reads null until assigned.
 */
using System.Collections.Generic;

internal class Keywords
{
	internal static Dictionary<string, int> ReservedWords;

	internal static Dictionary<string, int> TypeKeywords;

	internal static Dictionary<string, int> OperatorNames;

	internal static Dictionary<string, int> ShortNames;

	internal static Dictionary<string, int> AliasMap;

	internal static Dictionary<string, int> ExtensionMap;

	internal static Dictionary<string, int> HeaderNames;
}
