internal partial class LookupTables {
  /// <summary>
  /// As const uint values, these are substituted into each use at compile time.
  /// </summary>
  internal const uint UnitValue = 1u;
  internal const uint ScaleFactor = 260038656u;

  /// <summary>
  /// Readonly fixes only each array reference once the type is initialized; the elements themselves
  /// can still be overwritten.
  /// </summary>
  internal static readonly byte[] ByteTable;
  internal static readonly uint[] WordTable;
  internal static readonly Record[] SlotTable;
  internal static readonly char[] CharTable;
  internal static readonly uint[] SecondWordTable;
  internal static readonly byte[] SecondByteTable;
}
