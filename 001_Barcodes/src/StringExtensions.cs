using System;

#region Extensions

/// <summary>Provides extensions to <see cref="String"/> objects.</summary>
static class StringExtensions {
  /////////////////////////////////////////////////////////////////////////////

  /// <summary>Provides cutting off NULL characters from the end side of current string.</summary>
  /// <param name="source">Current string object.</param>
  /// <returns></returns>
  public static string TrimNulls (this string source) {
    if (source != null) {
      // An empty string starts at index -1, skips the loop and gives Substring(0, 0), which is
      // empty.
      int index = source.Length - 1;
      for (; index >= 0; index--)
        if (source[index] != (Char)0) break;
      // Only trailing NULL characters are removed and embedded ones stay. For example, "AB\0C\0\0"
      // becomes "AB\0C".
      return source.Substring(0, index + 1);
    }
    return source;
  }

  /// <summary>Checks whether current string is alphanumeric or not.</summary>
  /// <param name="source">Current string object.</param>
  /// <returns><see langword="true"/> - <paramref name="source"/> string is alphanumeric, empty or <see langword="null"/>.</returns>
  public static bool IsAlphanumeric (this string source) {
    if (source != null) {
      // Char.IsLetterOrDigit follows Unicode categories, so non-ASCII letters and digits also
      // pass.
      for (int iterator = 0; iterator < source.Length; iterator++) if (!Char.IsLetterOrDigit(source[iterator])) return false;
    }
    return true;
  }

  /// <summary>Checks whether current string is numerical or not.</summary>
  /// <param name="source">Current string object.</param>
  /// <returns><see langword="true"/> - <paramref name="source"/> string is consists of numerals only, is empty or <see langword="null"/>.</returns>
  public static bool IsAllDigits (this string source) {
    if (source != null) {
      // Char.IsDigit accepts any Unicode decimal digit, not only '0' to '9'.
      for (int iterator = 0; iterator < source.Length; iterator++) if (!Char.IsDigit(source[iterator])) return false;
    }

    return true;
  }

  /// <summary>Checks whether current string holds a character beyond the Latin-1 range.</summary>
  /// <param name="source">Current string object.</param>
  /// <returns><see langword="true"/> - <paramref name="source"/> string contains a character with a code above 0xFF.</returns>
  public static bool IsLatin1 (this string source) {
    if (source != null && source.Length > 0) {
      // This returns true at the first character above 0xFF. Null and empty strings give false.
      for (int iterator = 0; iterator < source.Length; iterator++) if ((int)source[iterator] > 0xFF) return true;
    }

    return false;
  }
}

#endregion
