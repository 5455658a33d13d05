/*
 * Two setters only, a SortOrder2 owner and a string name, with no getters here.
 */
using System.Runtime.CompilerServices;

internal interface IDisplayTarget
{
	[SpecialName]
	void Owner(SortOrder2 value);

	[SpecialName]
	void Name(string value);
}
