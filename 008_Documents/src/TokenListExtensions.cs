using System.Collections.Generic;

internal static class TokenListExtensions
{
    /// <summary>Removes the first item of the list and returns it, as a queue does.</summary>
    public static T Dequeue<T>(List<T> list)
    {
        T item = list[0];
        list.RemoveAt(0);
        return item;
    }
}
