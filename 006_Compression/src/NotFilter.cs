using System;
using Valrozo.Documents.Compression;

/// <summary>
/// An extended logical NOT filter to invert the result of other filters.
/// </summary>
internal class NotFilter : CompressionFilter {
  private CompressionFilter filter;

  #region Constructor

  public NotFilter(object filter)
    : base(FilterMode.Default) {
    if(filter == null)
      throw new ArgumentNullException("filter");
    // An array is accepted only when it holds exactly one filter.
    if(filter is Array && ((Array)filter).Length != 1)
      throw new ArgumentException("A NotFilter must be created with only one filter.", "filter");

    // Filter creation goes through CreateFilters, so a raw object is turned into a filter the same
    // way as elsewhere.
    CompressionFilter[] filters = CompressionFilter.CreateFilters(new object[] { filter });
    this.filter = filters[0];
  }
  public NotFilter(CompressionFilter filter)
    : this((object)filter) {
  }

  #endregion

  /// <summary>
  /// Performs logic on a CompressedItem to determine if it passes the filter.
  /// </summary>
  /// <param name="entry">The CompressedItem to apply logic on.</param>
  /// <returns>True, if the file reported by the CompressedItem passes the filter; false otherwise.</returns>
  public override bool Matches(CompressedItem entry) {
    if(entry == null)
      throw new ArgumentNullException("item");

    // The inner filter's result is negated, and an item it rejects passes.
    return !filter.Matches(entry);
  }

  #region Properties

  /// <summary>
  /// Retrieves the filter being inverted by this filter.
  /// </summary>
  public CompressionFilter InnerFilter {
    get { return filter; }
  }

  #region Overridden

  /// <summary>
  /// Retrieves or sets the filter mode of the inverted filter.
  /// </summary>
  public override FilterMode FilterFlags {
    // The mode is forwarded to the inner filter, so this filter keeps no mode of its own.
    get { return filter.FilterFlags; }
    set { filter.FilterFlags = value; }
  }

  #endregion
  #endregion
}
