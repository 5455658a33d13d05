/*
 * Three phases in order: Begin 0, Middle 1, End 2.
 */
using System.Resources;

internal enum Phase
{
	Begin,
	Middle,
	End
}
