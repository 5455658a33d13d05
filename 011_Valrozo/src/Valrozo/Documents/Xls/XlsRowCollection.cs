/*
 * Lists the rows of a cell range lazily, building an XlsRow over a one-row slice of the range each
 * time an index is read or the enumerator advances. Nothing is cached, so repeated reads give new
 * objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Valrozo.Documents.Xls
{
  public class XlsRowCollection : System.Collections.Generic.IEnumerable<XlsRow>
  {
    private readonly CellRange2 range;

    internal XlsRowCollection(CellRange range)
    {
      // The range must be a CellRange2; any other type throws InvalidCastException here.
      this.range = (CellRange2)range;
    }

    public XlsRow this[int index]
    {
      get
      {
        // Valid indexes run from 0 to GetRowStart minus TopRow; with TopRow 3 and GetRowStart 7,
        // indexes 0 to 4 are accepted and Count is 5.
        if (index < 0 || index > range.GetRowStart() - range.TopRow())
        {
          throw new System.ArgumentOutOfRangeException(Module.Decode("", 15));
        }

        // The slice spans row TopRow plus index, from LeftColumn to GetColumnEnd.
        return new XlsRow(index, range.ed().GetRangeAccess().GetCellByBounds(range.TopRow() + index, range.LeftColumn(), range.TopRow() + index, range.GetColumnEnd()));
      }
    }

    public int Count
    {
      get
      {
        return range.GetRowStart() - range.TopRow() + 1;
      }
    }

    public IEnumerator<XlsRow> GetEnumerator()
    {
      // Uses the same bounds as the indexer, and re-reads them on each step.
      for (int position = 0; position <= range.GetRowStart() - range.TopRow(); position++)
      {
        yield return new XlsRow(position, range.ed().GetRangeAccess().GetCellByBounds(range.TopRow() + position, range.LeftColumn(), range.TopRow() + position, range.GetColumnEnd()));
      }
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}
