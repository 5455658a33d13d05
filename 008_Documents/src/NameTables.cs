/*
 * Five static string-to-int dictionaries with no initializers, so each field holds null until some
 * code assigns it.
 */
using System.Collections.Generic;

internal class NameTables
{
    internal static Dictionary<string, int> IdLookup;

    internal static Dictionary<string, int> NameLookup;

    internal static Dictionary<string, int> KeyLookup;

    internal static Dictionary<string, int> CodeLookup;

    internal static Dictionary<string, int> AliasLookup;
}
