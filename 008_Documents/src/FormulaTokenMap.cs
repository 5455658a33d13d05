/*
 * Holds sixteen static Dictionary<string, int> fields, Lookup0 to Lookup14 plus d, shared
 * program-wide because they belong to the type. No initializer is declared, so each field is null
 * until assigned. Once a field is set, a missing key makes the indexer throw, while TryGetValue
 * returns false.
 */
using System.Collections.Generic;

internal class FormulaTokenMap
{
	internal static Dictionary<string, int> Lookup0;

	internal static Dictionary<string, int> Lookup1;

	internal static Dictionary<string, int> Lookup2;

	internal static Dictionary<string, int> Lookup3;

	internal static Dictionary<string, int> Lookup4;

	internal static Dictionary<string, int> Lookup5;

	internal static Dictionary<string, int> Lookup6;

	internal static Dictionary<string, int> Lookup7;

	internal static Dictionary<string, int> Lookup8;

	internal static Dictionary<string, int> Lookup9;

	internal static Dictionary<string, int> Lookup10;

	internal static Dictionary<string, int> Lookup11;

	internal static Dictionary<string, int> Lookup12;

	internal static Dictionary<string, int> Lookup13;

	internal static Dictionary<string, int> Lookup14;

	internal static Dictionary<string, int> d;
}
