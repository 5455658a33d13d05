/*
 * One shared instance, created when the type loads, maps two decoded keys to Hidden and Visible,
 * storing the same pairs both in the inherited entries and in a private table returned by
 * GetTable.
 */
using System.Reflection;
using System.Runtime.CompilerServices;

internal class LookupRegistry : ValueRegistry
{
	internal static LookupRegistry Instance = new LookupRegistry();

	private LookupTable table;

	private LookupRegistry()
	{
		table = new LookupTable(2);
		entries.Add(Module.Decode("", 2), VisibilityMode.Hidden);
		entries.Add(Module.Decode("", 2), VisibilityMode.Visible);
		table.Add(Module.Decode("", 2), VisibilityMode.Hidden);
		table.Add(Module.Decode("", 2), VisibilityMode.Visible);
	}

	public LookupTable GetTable()
	{
		return table;
	}
}
