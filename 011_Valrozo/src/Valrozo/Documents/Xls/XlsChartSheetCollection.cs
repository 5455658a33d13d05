/*
 * Keeps a List of chart-sheet wrappers alongside an underlying ChartCollection. The constructor
 * wraps every entry that is a ChartSeries, and the Add, Insert and removal members hide the List
 * versions with new so that they change the chart collection as well as the list. Because these
 * are hidden rather than overridden, calls made through a List<XlsChartSheet> reference reach only
 * the list. The string indexer and Remove(string) work on the chart collection by name.
 */
namespace Valrozo.Documents.Xls
{
  public class XlsChartSheetCollection : System.Collections.Generic.List<XlsChartSheet>
  {
    private readonly ChartCollection charts;

    internal XlsChartSheetCollection(ChartCollection charts)
    {
      this.charts = charts;

      // Entries that are not ChartSeries are skipped by the as cast, so the list can hold fewer
      // items than charts.Count.
      for (int i = 0; i < charts.Count; i++)
      {
        ChartSeries chart = charts.GetByIndex(i) as ChartSeries;

        if (chart != null)
        {
          base.Add(new XlsChartSheet(chart));
        }
      }
    }

    public XlsChartSheet Add()
    {
      XlsChartSheet sheet = new XlsChartSheet((ChartSeries)charts.AddNew());
      base.Add(sheet);
      return sheet;
    }

    public XlsChartSheet Add(string name)
    {
      XlsChartSheet sheet = new XlsChartSheet((ChartSeries)charts.CreateNamed(name));
      base.Add(sheet);
      return sheet;
    }

    public void Remove(string name)
    {
      charts.Remove(name);
    }

    /// <summary>
    /// Returns a new wrapper from the chart collection rather than the list element, so the result
    /// is not reference-equal to any item in the list.
    /// </summary>
    public XlsChartSheet this[string name]
    {
      get
      {
        return new XlsChartSheet((ChartSeries)charts.GetByKey(name));
      }
    }

    public new void Add(XlsChartSheet item)
    {
      charts.Add((ISheetSettings)item.GetHandle());
      base.Add(item);
    }

    /// <summary>
    /// Each item goes through the hiding Add, so every one is registered with the chart collection
    /// too.
    /// </summary>
    public new void AddRange(System.Collections.Generic.IEnumerable<XlsChartSheet> collection)
    {
      foreach (XlsChartSheet item in collection)
      {
        Add(item);
      }
    }

    /// <summary>
    /// Clears the chart collection first, then the list.
    /// </summary>
    public new void Clear()
    {
      charts.Clear();
      base.Clear();
    }

    public new void Insert(int index, XlsChartSheet item)
    {
      charts.Add((ISheetSettings)item.GetHandle());
      base.Insert(index, item);
    }

    public new void InsertRange(int index, System.Collections.Generic.IEnumerable<XlsChartSheet> collection)
    {
      foreach (XlsChartSheet item in collection)
      {
        Insert(index, item);
      }
    }

    public new bool Remove(XlsChartSheet item)
    {
      charts.Remove(item.Name);
      return base.Remove(item);
    }

    public new int RemoveAll(System.Predicate<XlsChartSheet> match)
    {
      int removed = 0;
      int i = 0;

      // The index only advances when nothing was removed, because a removal shifts the next item
      // into position i; for example, removing the item at 1 out of A, B, C brings C to index 1,
      // which is then tested.
      while (i < Count)
      {
        if (match.Invoke(base[i]) && Remove(base[i]))
        {
          removed++;
        }
        else
        {
          i++;
        }
      }

      return removed;
    }

    public new void RemoveAt(int index)
    {
      charts.RemoveAt(index);
      base.RemoveAt(index);
    }

    /// <summary>
    /// Removes at the same index count times, since each removal closes the gap; index 2 with count
    /// 3 takes out what were positions 2, 3 and 4.
    /// </summary>
    public new void RemoveRange(int index, int count)
    {
      for (int i = 0; i < count; i++)
      {
        charts.RemoveAt(index);
        base.RemoveAt(index);
      }
    }
  }
}
