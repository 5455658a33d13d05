/*
 * One SpecialName getter returning an int, with no setter declared.
 */
using System.Runtime.CompilerServices;

internal interface ICountable
{
	[SpecialName]
	int Reset();
}
