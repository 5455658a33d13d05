/*
 * Compares two objects as strings by ordinal character code, treating any pair with a non-string
 * or null as equal.
 */
using System.Collections;
using System.Runtime.CompilerServices;
#nullable enable

internal class OrdinalStringComparer : IComparer
{
	public int Compare(object first, object second)
	{
		string strA = first as string;
		string strB = second as string;
		if (strA == null || strB == null)
		{
			return 0;
		}
		return string.CompareOrdinal(strA, strB);
	}
}
