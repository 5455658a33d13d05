/*
 * Mirrors every change to this List of PdfTableColumn into the table's column list. Each change is
 * applied first to the table list, using the column's impl, and then to the base List. The range
 * and predicate methods loop over the single-item methods, so both lists change together. These
 * members hide the List methods rather than override them, so they run only when called through
 * this type.
 */
namespace Valrozo.Documents.Pdf
{
  using System;
  using System.Collections.Generic;

  #region MemberDoc

  #endregion
  public class PdfTableColumnCollection : List<PdfTableColumn>
  {
    private TableImpl table;
    private TableColumnListImpl columns;

    internal PdfTableColumnCollection(TableImpl table)
    {
      this.table=table;
      this.columns=table.GetColumns();
    }

    #region MemberDoc

    #endregion
    public new void Add(PdfTableColumn item)
    {
      this.columns.Add(item.GetImpl());
      base.Add(item);
    }

    #region MemberDoc

    #endregion
    public new void AddRange(IEnumerable<PdfTableColumn> collection)
    {
      IEnumerator<PdfTableColumn> ie=collection.GetEnumerator();
      while(ie.MoveNext())
      {
        this.Add(ie.Current);
      }
    }

    #region MemberDoc

    #endregion
    public new void Clear()
    {
      this.columns.Clear();
      base.Clear();
    }

    #region MemberDoc

    #endregion
    public new void Insert(int index, PdfTableColumn item)
    {
      this.columns.Insert(index, item.GetImpl());
      base.Insert(index, item);
    }

    #region MemberDoc

    #endregion
    public new void InsertRange(int index, IEnumerable<PdfTableColumn> collection)
    {
      IEnumerator<PdfTableColumn> ie=collection.GetEnumerator();
      while(ie.MoveNext())
      {
        this.Insert(index++, ie.Current);
      }
    }

    #region MemberDoc

    #endregion
    public new bool Remove(PdfTableColumn item)
    {
      this.columns.Remove(item.GetImpl());
      return base.Remove(item);
    }

    #region MemberDoc

    #endregion
    /// <summary>
    /// The index steps back after a removal because the next column has moved into slot i. Example:
    /// for [a,b,c] where b and c match, b and then c are both removed at index 1, and 2 is
    /// returned.
    /// </summary>
    public new int RemoveAll(Predicate<PdfTableColumn> match)
    {
      int r=0;
      for(int i=0;i < this.Count;++i)
      {
        if(match(this[i]))
        {
          if(this.Remove(this[i]))
          {
            ++r;
            --i;
          }
        }
      }
      return r;
    }

    #region MemberDoc

    #endregion
    public new void RemoveAt(int index)
    {
      this.columns.RemoveAt(index);
      base.RemoveAt(index);
    }

    #region MemberDoc

    #endregion
    /// <summary>
    /// Removes at the same index count times; index 0 with count 2 on [a,b,c] leaves [c].
    /// </summary>
    public new void RemoveRange(int index, int count)
    {
      for(int i=0;i < count;++i)
      {
        this.columns.RemoveAt(index);
        base.RemoveAt(index);
      }
    }
  }
}
