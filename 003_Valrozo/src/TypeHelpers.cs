/*
 * Small reflection and collection helpers: copyability checks, stripping generic markers from type
 * names, hiding a sequence's concrete type, and hashing that tolerates null.
 */
using System;
using System.Collections.Generic;

internal static class TypeHelpers
{
  public static bool CanCopyValue(Type A_0, out bool A_1)
  {
    A_1 = false;
    // ICloneable types such as string return true with A_1 false. Other value types such as int
    // return true with A_1 true. Anything else returns false.
    if (typeof (ICloneable).IsAssignableFrom(A_0))
      return true;
    if (!A_0.IsValueType)
      return false;
    A_1 = true;
    return true;
  }

  public static string GetBaseName(Type A_0)
  {
    string str = A_0.Name;
    int length = str.IndexOfAny(new char[3]
    {
      '<',
      '{',
      '`'
    });
    // Keeps only the text before the first marker, so List`1 becomes List.
    if (length >= 0)
      str = str.Substring(0, length);
    return str;
  }

  public static IEnumerable<T> AsOpaqueEnumerable<T>(IEnumerable<T> A_0)
  {
    return (IEnumerable<T>) new TypeHelpers.WrapEnumerable<T>(A_0);
  }

  public static int SafeHashCode<T>(T A_0, IEqualityComparer<T> A_1)
  {
    // Null gets a fixed hash without calling the comparer, so A_1 may be null only when A_0 is
    // null.
    if ((object) A_0 == null)
      return 394715708;
    return A_1.GetHashCode(A_0);
  }

  [Serializable]
  private class WrapEnumerable<T> : IEnumerable<T>
  {
    private IEnumerable<T> wrapped;

    public WrapEnumerable(IEnumerable<T> A_0)
    {
      this.wrapped = A_0;
    }

    public IEnumerator<T> GetEnumerator()
    {
      return this.wrapped.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return ((System.Collections.IEnumerable) this.wrapped).GetEnumerator();
    }
  }
}
