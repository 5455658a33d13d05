/*
 * A range wrapper for one row that also keeps the row's zero-based position in its row collection,
 * fixed at construction.
 */
using System;

namespace Valrozo.Documents.Xls
{
  public class XlsRow : XlsRange
  {
    private readonly int index;

    internal XlsRow(int index, CellRange range) : base(range)
    {
      this.index = index;
    }

    public int Index
    {
      get
      {
        return index;
      }
    }
  }
}
