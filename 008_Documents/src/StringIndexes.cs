/*
 * Six static string-to-int dictionaries with no initializers, so each field holds null until some
 * code assigns it, and every user of the class shares the same six.
 */
using System.Collections.Generic;

internal class StringIndexes
{
    internal static Dictionary<string, int> Lookup1;

    internal static Dictionary<string, int> Lookup2;

    internal static Dictionary<string, int> Lookup3;

    internal static Dictionary<string, int> Lookup4;

    internal static Dictionary<string, int> Lookup5;

    internal static Dictionary<string, int> Lookup6;
}
