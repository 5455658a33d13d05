using System;

#region Extensions

/// <summary>Provides extensions to <see cref="Byte"/> array objects.</summary>
static class ByteArrayExtensions {
  /////////////////////////////////////////////////////////////////////////////

  /// <summary>Determines whether current array begins with a specified sub-array.</summary>
  /// <param name="data">Current array of bytes.</param>
  /// <param name="stub">Checked sub-array as markup bytes.</param>
  /// <param name="length">Length og the cheked part.</param>
  /// <returns><see langword="true"/> - <paramref name="data"/> array starts with "..markup..".</returns>
  public static bool PrefixEquals (this byte[] data, byte[] stub, int length) {
    // A length of 0 always gives false, because RangeEquals treats an empty comparison as unequal.
    return data.RangeEquals(0, stub, 0, length);
  }

  /// <summary>Determines whether part of current array begins with a specified sub-array.</summary>
  /// <param name="data">Current array of bytes.</param>
  /// <param name="offset">Start point of determining the array begining.</param>
  /// <param name="stub">Checked sub-array as markup bytes.</param>
  /// <param name="stubOffset">Start point of comparing in the stub.</param>
  /// <param name="length">Length og the cheked part.</param>
  /// <returns><see langword="true"/> - <paramref name="data"/> array from <paramref name="offset"/> starts with "..markup..".</returns>
  public static bool RangeEquals (this byte[] data, int offset, byte[] stub, int stubOffset, int length) {
    int i = 0;
    // The loop stops at the end of either array, so a range that runs past an array fails the
    // length check below instead of throwing.
    for (int d = offset, t = stubOffset; d < data.Length && t < stub.Length && i < length; i++, d++, t++) if (data[d] != stub[t]) return false;
    // For example, if data has 3 bytes from offset and length is 5, i stops at 3 and the result is
    // false.
    if (i != length) return false;
    // A zero-length match counts as false, so callers that want empty arrays to be equal must
    // check for them first.
    return i == 0 ? false : true;
  }

  /// <summary>Determines whether current array contains the same values there are in a specified sub-array.</summary>
  /// <param name="data">Current array of bytes.</param>
  /// <param name="stub">Comparable array of bytes.</param>
  /// <returns><see langword="true"/> - <paramref name="data"/> array contains the same values there are in the "..stub..".</returns>
  public static bool ContentEquals (this byte[] data, byte[] stub) {
    if (data == null && stub == null) return true;
    if (data != null && stub != null) {
      // The same reference always has the same content, so the byte loop is skipped.
      if (data == stub) return true;
      if (data.Length != stub.Length) return false;
      // This check is needed because PrefixEquals reports false for length 0.
      if (data.Length == 0) return true;
      return  data.PrefixEquals(stub, stub.Length);
    }
    return false;
  }

  /// <summary>Provides bringing a byte array to a specified length, filling the tail with a specified value or cutting it off.</summary>
  /// <param name="data">Current array of bytes.</param>
  /// <param name="length">Required length of the array.</param>
  /// <param name="value">Value that must be placed after the data of the array.</param>
  /// <returns>Required array, or the <paramref name="data"/> array if it already has the required length.</returns>
  public static byte[] PadRight (this byte[] data, int length, byte value) {
    byte[] alignment = new byte[length];
    int addLength = length - data.Length;
    // The input instance itself is returned, not a copy, so changing the result changes the input.
    if (addLength == 0) return data;
    if (addLength < 0) {
      // Truncating keeps the first length bytes. For example, 5 bytes cut to 3 keeps indexes 0 to
      // 2.
      System.Buffer.BlockCopy(data, 0, alignment, 0, alignment.Length);
      return alignment;
    }
    System.Buffer.BlockCopy(data, 0, alignment, 0, data.Length);
    for (int index = data.Length; index < length; index++) alignment[index] = value;
    return  alignment;
  }

  /// <summary>Copies data from one array to another.</summary>
  /// <param name="sourceData">Source array of bytes.</param>
  /// <param name="sourceIndex">Index of the first value in the source array.</param>
  /// <param name="destinationData">Destination array of bytes.</param>
  /// <param name="destignationIndex">Index of the first value in the destination array.</param>
  /// <param name="sourceLength">Length of the source part.</param>
  public static void CopyRange (this byte[] sourceData, int sourceIndex, int sourceLength, byte[] destinationData, int destignationIndex) {
    // There are no bounds checks, so a range outside either array throws IndexOutOfRangeException
    // part-way through, after some bytes are already copied.
    for (int index = 0; index < sourceLength; index++)
      destinationData[destignationIndex + index] = sourceData[sourceIndex + index];
  }
}

#endregion
