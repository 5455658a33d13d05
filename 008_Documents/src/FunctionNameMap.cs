/*
 * Holds forty-one static Dictionary<string, int> fields mapping strings to integers, shared by
 * every caller because they belong to the type rather than to an instance. No initializer or
 * static constructor appears, so each field is null until assigned, and reading through an
 * unassigned one throws NullReferenceException. Once a field is set, indexing with an absent key
 * throws KeyNotFoundException, TryGetValue returns false instead, and a null key throws
 * ArgumentNullException.
 */
using System.Collections.Generic;

internal class FunctionNameMap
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

	/// <summary>
	/// Lookup38, Lookup39 and Lookup40 sit between Lookup12 and Lookup13, so field numbers don't
	/// follow declaration order. Pair fields by name, not by position.
	/// </summary>
	internal static Dictionary<string, int> Lookup38;

	internal static Dictionary<string, int> Lookup39;

	internal static Dictionary<string, int> Lookup40;

	internal static Dictionary<string, int> Lookup13;

	internal static Dictionary<string, int> Lookup14;

	internal static Dictionary<string, int> Lookup15;

	internal static Dictionary<string, int> Lookup16;

	internal static Dictionary<string, int> Lookup17;

	internal static Dictionary<string, int> Lookup18;

	internal static Dictionary<string, int> Lookup19;

	internal static Dictionary<string, int> Lookup20;

	internal static Dictionary<string, int> Lookup21;

	internal static Dictionary<string, int> Lookup22;

	internal static Dictionary<string, int> Lookup23;

	internal static Dictionary<string, int> Lookup24;

	internal static Dictionary<string, int> Lookup25;

	internal static Dictionary<string, int> Lookup26;

	internal static Dictionary<string, int> Lookup27;

	internal static Dictionary<string, int> Lookup28;

	internal static Dictionary<string, int> Lookup29;

	internal static Dictionary<string, int> Lookup30;

	internal static Dictionary<string, int> Lookup31;

	internal static Dictionary<string, int> Lookup32;

	internal static Dictionary<string, int> Lookup33;

	internal static Dictionary<string, int> Lookup34;

	internal static Dictionary<string, int> Lookup35;

	internal static Dictionary<string, int> Lookup36;

	internal static Dictionary<string, int> Lookup37;
}
