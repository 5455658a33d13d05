/*
 * Keeps an ordered list of SeriesItem objects belonging to a ChartSeries ancestor, together with
 * per-item numbers that the code keeps in step with list slots. Every add path ends in AddSeries,
 * which appends the item and hands it its new slot number. RemoveAt removes an item and then
 * RemoveRange hands each later item its ax() value minus one. ReorderByIndex re-sorts the list by
 * ax() values and renumbers from zero. The chart found in the constructor is used when adding,
 * removing and reordering, and Write resets the added and removed lists and both counters before
 * any item writes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

internal class SeriesCollection : ObservableList, ISeriesCollection, IValueConverter
{
    internal const string SeriesTypeName = "Serie";

    /// <summary>
    /// Cleared by Write and then appended to the target collection after every item has written;
    /// exposed through AddedItems.
    /// </summary>
    private IList addedItems;
    private IList removedItems;
    private ChartSeries chart;
    /// <summary>
    /// Set to Count by Write together with version; otherwise changed only through SetCurrentIndex
    /// and SetVersion.
    /// </summary>
    private int currentIndex;
    private int version;

    /// <summary>
    /// Linear scan that returns the ax() value of the first item whose au() equals the name, not
    /// its list position; returns -1 when nothing matches. A null name throws ArgumentException
    /// rather than ArgumentNullException.
    /// </summary>
    public int IndexOfName(string A_0)
    {
        if (A_0 == null)
            throw new ArgumentException(Module.Decode("䁢", 9));

        int i = 0;
        int num2 = this.Count;
        while (i < num2)
        {
            SeriesItem item = (SeriesItem) this.List[i];
            if (item.au() == A_0)
            {
                return item.ax();
            }
            i++;
        }
        return -1;
    }

    public SeriesCollection(OwnerContext A_0, object A_1) : base(A_0, A_1)
    {
        this.addedItems = new ArrayList();
        this.removedItems = new ArrayList();
        // AddSeries and RemoveAt dereference this field, so the collection needs a ChartSeries
        // ancestor before either is called.
        this.chart = (ChartSeries) base.FindAncestor(typeof(ChartSeries));
    }

    /// <summary>
    /// The item gets a generated name from Serialize before AddSeries appends it, so the name is
    /// computed against the list without the new item.
    /// </summary>
    public SeriesItem CreateSeries()
    {
        SeriesItem e = new SeriesItem(GetOwner(), this);
        e.d(this.Serialize());
        e.e(true);
        return this.AddSeries(e);
    }

    public SeriesItem AddData(RecordKind A_0)
    {
        SeriesItem item = this.CreateSeries();
        item.b(A_0, true);
        return item;
    }

    /// <summary>
    /// After Add, the item is given List.Count - 1, so the third item added receives 2. When aw()
    /// is true, the item's name is replaced with a fresh one from Serialize first. The final
    /// a(ax()) call runs only when the owning workbook's as() is false.
    /// </summary>
    public SeriesItem AddSeries(SeriesItem A_0)
    {
        if (A_0 == null)
            throw new ArgumentNullException(Module.Decode("", 2));

        if (A_0.aw())
        {
            A_0.d(this.Serialize());
        }
        this.List.Add(A_0);
        A_0.e(this.List.Count - 1);
        if (!this.chart.GetOwnerWorkbook().@as())
        {
            A_0.a(A_0.ax());
        }
        return A_0;
    }

    public SeriesItem CreateNamedSeries(string A_0)
    {
        SeriesItem item = new SeriesItem(GetOwner(), this);
        item.en(A_0);
        // Only the first series, added while the list is still empty, passes its name to the chart
        // as the data source name.
        if (this.Count == 0)
        {
            this.chart.SetDataSourceName(A_0);
        }
        return this.AddSeries(item);
    }

    public SeriesItem AddNamedSeries(string A_0, RecordKind A_1)
    {
        SeriesItem item = this.CreateNamedSeries(A_0);
        item.c(A_1);
        return item;
    }

    /// <summary>
    /// The selector must be 1 to 3. The target item is picked by the address's RightValue(), which
    /// is not bounds-checked here; RestoreState calls this only for values below Count.
    /// </summary>
    private void ApplyAddress(int A_0, CellAddress A_1)
    {
        if ((A_0 > 3) || (A_0 < 1))
            throw new ArgumentOutOfRangeException(Module.Decode("", 10));
        if (A_1 == null)
            throw new ArgumentNullException(Module.Decode("", 10));

        ((SeriesItem) this.List[A_1.RightValue()]).a(A_0, A_1);
    }

    /// <summary>
    /// Searches the layout collections of all series in order and links A_0 to the first parameter
    /// whose Offset equals A_0.an().a(). It returns at once, so at most one parameter is linked,
    /// and with no match nothing changes.
    /// </summary>
    public void ApplyRule(ChartOptions A_0)
    {
        if (A_0 == null)
            throw new ArgumentNullException(Module.Decode("", 8));

        int num = 0;
        int num2 = this.Count;
        while (num < num2)
        {
            SeriesItem item = (SeriesItem) this.List[num];
            LayoutCollection items = item.ar();
            int num5 = 0;
            int count = items.Count;
            while (num5 < count)
            {
                ParameterItem parameter = items.a(num5);
                if (parameter.Offset == A_0.an().a())
                {
                    parameter.AttachLink(A_0);
                    return;
                }
                num5++;
            }
            num++;
        }
    }

    public void ApplyStyle(AttributeList2 A_0)
    {
        int num = 0;
        int num2 = this.List.Count;
        while (num < num2)
        {
            ((SeriesItem) this.List[num]).a8().Accept(A_0);
            num++;
        }
    }

    /// <summary>
    /// For every series, passes false to c and g and empties its layout collection, while leaving
    /// the series in the list.
    /// </summary>
    internal void ResetSeries()
    {
        int num = 0;
        int num2 = this.Count;
        while (num < num2)
        {
            SeriesItem item = (SeriesItem) this.List[num];
            LayoutCollection mu = item.ar();
            item.c(false);
            item.g(false);
            mu.RemoveAll();
            num++;
        }
    }

    public void ClearSelection()
    {
        int num = 0;
        while (num < this.Count)
        {
            SeriesItem item = (SeriesItem) this.List[num];
            item.b(0);
            item.a8().Reset();
            num++;
        }
    }

    /// <summary>
    /// Builds a new collection with A_0 as its second constructor argument and fills it with each
    /// item's a(...) result. Null maps are passed here, whereas CloneWith forwards its own. Going
    /// through AddSeries gives the new items slot numbers 0, 1, 2 in order.
    /// </summary>
    public override object Convert(object A_0)
    {
        SeriesCollection item = new SeriesCollection(this.GetOwner(), A_0);
        ArrayList innerList = this.InnerList;
        int num = 0;
        int count = innerList.Count;
        while (num < count)
        {
            SeriesItem copy = (innerList[num] as SeriesItem).a((object) item, (Hashtable) null, (IDictionary) null);
            item.AddSeries(copy);
            num++;
        }
        return item;
    }

    public SeriesCollection CloneWith(object A_0, Hashtable A_1, IDictionary A_2)
    {
        SeriesCollection item = new SeriesCollection(this.GetOwner(), A_0);
        int num = 0;
        int count = this.InnerList.Count;
        while (num < count)
        {
            item.AddSeries((this.InnerList[num] as SeriesItem).a((object) item, A_1, A_2));
            num++;
        }
        return item;
    }

    /// <summary>
    /// First gathers the kind names of series, taking one per distinct ag() value; the first series
    /// with a given ag() decides. It then walks ChartSeries.bnr in order, counting names that are
    /// present until the name for A_0 is reached. Example: with bnr = [X, Y, Z], series kinds X and
    /// Z, and A_0 naming Z, X counts 1, Y is absent, and Z returns 1. A name that is not in bnr
    /// throws ChartStateException.
    /// </summary>
    public int CountUsage(RecordKind A_0)
    {
        Hashtable hashtable = new Hashtable();
        Hashtable hashtable2 = new Hashtable(5);
        int num = 0;
        while (num < this.Count)
        {
            SeriesItem item = (SeriesItem) this.List[num];
            int id = item.ag();
            if (!hashtable2.Contains(id))
            {
                hashtable2.Add(id, null);
                hashtable.Add(ChartKindNames.a(item.a5()), null);
            }
            num++;
        }

        string str2 = ChartKindNames.a(A_0);
        int num3 = 0;
        int num4 = 0;
        int length = ChartSeries.bnr.Length;
        while (num4 < length)
        {
            string str = ChartSeries.bnr[num4];
            if (str2 == str)
            {
                return num3;
            }
            if (hashtable.Contains(str))
            {
                num3++;
            }
            num4++;
        }
        throw new ChartStateException();
    }

    /// <summary>
    /// Returns null rather than an empty array when no series yields a list, and series returning
    /// null are skipped.
    /// </summary>
    private ArrayList[] CollectColumns(int A_0)
    {
        ArrayList list2 = new ArrayList();
        int num = 0;
        while (num < this.Count)
        {
            ArrayList list = ((SeriesItem) this.List[num]).c(A_0);
            if (list != null)
            {
                list2.Add(list);
            }
            num++;
        }

        if (list2.Count != 0)
        {
            return (ArrayList[]) list2.ToArray(typeof(ArrayList));
        }
        return null;
    }

    public int CountWithId(int A_0)
    {
        int num = 0;
        int num2 = 0;
        int count = this.List.Count;
        while (num2 < count)
        {
            if (((SeriesItem) this.List[num2]).ag() == A_0)
            {
                num++;
            }
            num2++;
        }
        return num;
    }

    public int CountWithName(RecordKind A_0)
    {
        string str = ChartKindNames.a(A_0);
        int num = 0;
        int num2 = 0;
        int count = this.List.Count;
        while (num2 < count)
        {
            // Compares each series' a1() string with the kind's name, whereas CountWithItem
            // compares a5() with the kind itself.
            if (((SeriesItem) this.List[num2]).a1() == str)
            {
                num++;
            }
            num2++;
        }
        return num;
    }

    public int CountWithItem(RecordKind A_0)
    {
        int num = 0;
        int num2 = 0;
        int count = this.List.Count;
        while (num2 < count)
        {
            if (((SeriesItem) this.List[num2]).a5() == A_0)
            {
                num++;
            }
            num2++;
        }
        return num;
    }

    public string Serialize()
    {
        return ObservableList.NextUniqueName((ICollection) this.List, Module.Decode("䃢", 13));
    }

    /// <summary>
    /// Only the first A_0 items take part, with 0 to Count allowed. When A_0 equals Count the live
    /// list is passed directly, and when A_0 is 0 an empty list is passed.
    /// </summary>
    public string TakeItems(int A_0)
    {
        IList list;
        int count = this.List.Count;
        if ((A_0 > count) || (A_0 < 0))
            throw new ArgumentOutOfRangeException(Module.Decode("䃢", 7));

        if (A_0 == this.List.Count)
        {
            list = this.List;
        }
        else
        {
            list = new ArrayList(A_0);
            int num = 0;
            while (num < A_0)
            {
                list.Add(this.List[num]);
                num++;
            }
        }
        return ObservableList.NextUniqueName((ICollection) list, Module.Decode("䃢", 7));
    }

    /// <summary>
    /// Interleaves the per-series lists row by row and skips lists that are too short. Example:
    /// [a1, a2, a3] and [b1] give a1, b1, a2, a3. Returns null when CollectColumns finds nothing.
    /// </summary>
    public ArrayList MergeColumns(int A_0)
    {
        if ((A_0 > 3) || (A_0 < 1))
            throw new ArgumentOutOfRangeException(Module.Decode("", 19));

        ArrayList list = new ArrayList();
        ArrayList[] a = this.CollectColumns(A_0);
        if (a == null)
        {
            return null;
        }

        int length = a[0].Count;
        int num2 = 1;
        while (num2 < a.Length)
        {
            length = Math.Max(length, a[num2].Count);
            num2++;
        }

        int num5 = 0;
        while (num5 < length)
        {
            int num3 = 0;
            while (num3 < a.Length)
            {
                ArrayList column = a[num3];
                if (column.Count > num5)
                {
                    list.Add(column[num5]);
                }
                num3++;
            }
            num5++;
        }
        return list;
    }

    /// <summary>
    /// Sums the layout counts of the series before A_0 and adds the total number of series.
    /// Example: with 3 series and layout counts 2 and 4 for the first two, A_0 = 2 gives 6 + 3 = 9.
    /// A negative A_0 skips the loop and returns Count.
    /// </summary>
    public int GetTotalPoints(int A_0)
    {
        if (A_0 >= this.Count)
            throw new ArgumentOutOfRangeException(Module.Decode("", 4));

        int num = 0;
        int index = 0;
        while (index < A_0)
        {
            num += ((SeriesItem) this.List[index]).ar().Count;
            index++;
        }
        return num + this.Count;
    }

    /// <summary>
    /// Returns the a5() of the first series whose ag() matches; no match throws instead of
    /// returning a default.
    /// </summary>
    public RecordKind FindPointById(int A_0)
    {
        int num2 = 0;
        int num = this.Count;
        while (num2 < num)
        {
            SeriesItem item = (SeriesItem) this.List[num2];
            if (item.ag() == A_0)
            {
                return item.a5();
            }
            num2++;
        }
        throw new ArgumentOutOfRangeException(Module.Decode("", 1));
    }

    public void ApplyVisibility(bool[] A_0)
    {
        ArrayList innerList = this.InnerList;
        int num = 0;
        int count = this.Count;
        while (num < count)
        {
            ((SeriesItem) innerList[num]).a(A_0);
            num++;
        }
    }

    protected override void OnClear()
    {
        base.OnClear();
    }

    /// <summary>
    /// A_1 is the read position in A_0. The record there must be an AxisGroup, and its Value
    /// becomes the 1-to-3 selector passed to ApplyAddress. Every following Dirty, Locked or g
    /// record is consumed as a CellAddress, including those whose RightValue() is not below Count,
    /// which are skipped. On return A_1 points at the first record of any other kind.
    /// </summary>
    public void RestoreState(IList A_0, ref int A_1)
    {
        if (A_0 == null)
            throw new ArgumentNullException(Module.Decode("$?;9", 2));

        RecordBase2 current = (RecordBase2) A_0[A_1];
        if (current.ek() != RecordKind2.AxisGroup)
            throw new ArgumentOutOfRangeException(Module.Decode("$?;9", 2));

        int length = ((UShortField2) current).Value;
        A_1++;
        current = (RecordBase2) A_0[A_1];

        while ((current.ek() == RecordKind2.Dirty) || (current.ek() == RecordKind2.Locked) || (current.ek() == RecordKind2.g))
        {
            CellAddress address = (CellAddress) current;
            A_1++;
            current = (RecordBase2) A_0[A_1];
            if (address.RightValue() < this.Count)
            {
                this.ApplyAddress(length, address);
            }
        }
    }

    /// <summary>
    /// Removes by the item's ax() value, not by the loop index. After a removal the loop steps back
    /// and shrinks its bound so the item that shifted into this slot is also checked, which removes
    /// all items with the name.
    /// </summary>
    public void RemoveByName(string A_0)
    {
        if (A_0 == null)
            throw new ArgumentException(Module.Decode("䃢", 17));

        int num = 0;
        int num2 = this.Count;
        while (num < num2)
        {
            SeriesItem item = (SeriesItem) this.List[num];
            if (item.au() == A_0)
            {
                this.RemoveAt(item.ax());
                num--;
                num2--;
            }
            num++;
        }
    }

    /// <summary>
    /// The shadow is told before the removal, while the item is still at A_0. If no remaining
    /// series shares the removed item's ag() and the list held more than one item, the chart gets
    /// the item's u() as its base binding. RemoveRange then lowers the numbers of the shifted
    /// items: removing slot 1 of 4 gives the items now at slots 1 and 2 their ax() minus one.
    /// </summary>
    public void RemoveAt(int A_0)
    {
        int num = this.List.Count;
        if ((A_0 < 0) || (A_0 >= num))
            throw new ArgumentOutOfRangeException(Module.Decode("䃢", 3));

        SeriesItem item = this[A_0];
        if (this.chart.IsHighlighted())
        {
            this.chart.GetShadow().aa().e(A_0);
        }
        this.List.RemoveAt(A_0);
        if ((this.CountWithId(item.ag()) == 0) && (num != 1))
        {
            this.chart.SetBaseBinding(item.u());
        }
        this.RemoveRange(A_0);
    }

    internal void a(Dictionary<int, int> A_0)
    {
        this.ReorderByIndex(A_0);
    }

    /// <summary>
    /// A SortedList keyed by ax() puts the items in ascending order, so duplicate ax() values throw
    /// ArgumentException. With zero or one item nothing happens, including the A_0 pass.
    /// </summary>
    internal void ReorderByIndex(Dictionary<int, int> A_0)
    {
        int num2 = this.Count;
        if (num2 <= 1)
        {
            return;
        }

        ArrayList innerList = this.InnerList;
        SortedList<int, SeriesItem> list = new SortedList<int, SeriesItem>();
        int index = 0;
        while (index < num2)
        {
            SeriesItem item = (SeriesItem) innerList[index];
            int key = item.ax();
            list.Add(key, item);
            index++;
        }

        IList<SeriesItem> values = list.Values;
        Dictionary<int, int> dictionary = new Dictionary<int, int>();
        int num3 = 0;
        while (num3 < num2)
        {
            SeriesItem num5 = values[num3];
            innerList[num3] = num5;
            int oldIndex = num5.ax();
            // Records the pre-sort ax() for each new slot, so A_0, which is keyed by the old
            // numbers, can be looked up after renumbering.
            dictionary[num3] = oldIndex;
            num5.e(num3);
            num3++;
        }

        int num = 0;
        while (num < num2)
        {
            int group;
            if (A_0.TryGetValue(dictionary[num], out group))
            {
                AxisCore primary = this.chart.GetPrimaryProfile();
                AxisCore active = this.chart.GetActiveConfig() as AxisCore;
                // A series is passed d(false) only when its old number maps to a group matching
                // neither the primary profile's bm() nor the active config's bm().
                if ((group != primary.bm()) && (group != active.bm()))
                {
                    SeriesItem num4 = (SeriesItem) innerList[num];
                    num4.d(false);
                }
            }
            num++;
        }
    }

    /// <summary>
    /// Both lists and counters are reset before the items write. addedItems is passed to A_0 only
    /// after every item has written, so its contents are appended after everything the items added.
    /// </summary>
    public void Write(ItemCollection2 A_0)
    {
        if (A_0 == null)
            throw new ArgumentNullException(Module.Decode("", 13));

        this.addedItems.Clear();
        this.removedItems.Clear();
        this.currentIndex = this.Count;
        this.version = this.Count;
        foreach (SeriesItem item in this.List)
        {
            item.e(A_0);
        }
        A_0.AddFromCollection((ICollection) this.addedItems);
    }

    public void WriteDetails(ItemCollection2 A_0)
    {
        if (A_0 == null)
            throw new ArgumentNullException(Module.Decode("䬢", 3));

        int num = 0;
        int count = this.Count;
        while (num < count)
        {
            ((SeriesItem) this.InnerList[num]).f(A_0);
            num++;
        }
    }

    public void ApplyAccess(AccessMode A_0, Defaults A_1)
    {
        int num = 0;
        while (num < this.Count)
        {
            // Each series' attribute list is reached through a8().GetOwnerProxy().u(), and both
            // the access mode and the defaults are applied to it.
            AttributeList2 num2 = ((SeriesItem) this.List[num]).a8().GetOwnerProxy().u();
            num2.a(A_0);
            num2.a(A_1);
            num++;
        }
    }

    public void LayoutAll(int A_0, int A_1, Rectangle A_2, int A_3, Rectangle A_4)
    {
        ArrayList innerList = this.InnerList;
        int num = 0;
        int count = innerList.Count;
        while (num < count)
        {
            ((SeriesItem) innerList[num]).a(A_0, A_1, A_2, A_3, A_4);
            num++;
        }
    }

    public void SetValues(int[] A_0)
    {
        ArrayList innerList = this.InnerList;
        int num = 0;
        int count = this.Count;
        while (num < count)
        {
            ((SeriesItem) innerList[num]).a(A_0);
            num++;
        }
    }

    /// <summary>
    /// Removes nothing: it passes each item from A_0 to the end its ax() minus one. A_0 equal to
    /// Count is allowed and changes nothing.
    /// </summary>
    public void RemoveRange(int A_0)
    {
        if ((A_0 < 0) || (A_0 > this.List.Count))
            throw new ArgumentOutOfRangeException(Module.Decode("", 11));

        int item = A_0;
        int num2 = this.List.Count;
        while (item < num2)
        {
            SeriesItem num = (SeriesItem) this.List[item];
            num.e(num.ax() - 1);
            item++;
        }
    }

    /// <summary>
    /// Returns null when no au() matches, and a null name is compared like any other value instead
    /// of throwing.
    /// </summary>
    public SeriesItem FindByName(string A_0)
    {
        int num = 0;
        int num2 = this.Count;
        while (num < num2)
        {
            SeriesItem item = (SeriesItem) this.List[num];
            if (item.au() == A_0)
            {
                return item;
            }
            num++;
        }
        return null;
    }

    public SeriesItem this[int A_0]
    {
        get { return (SeriesItem) this.List[A_0]; }
    }

    /// <summary>A new series of the given chart type, put in a chart group of that type.</summary>
    public SeriesItem d(RecordKind A_0)
    {
        return this.AddData(A_0);
    }

    /// <summary>The object the collection belongs to.</summary>
    internal object ex()
    {
        return this.GetTag();
    }

    /// <summary>Writes the data labels of the series.</summary>
    public void WriteData(ItemCollection2 A_0)
    {
        this.WriteDetails(A_0);
    }

    /// <summary>
    /// Same result as the indexer, GetItem and GetSeries, with the list's own bounds check.
    /// </summary>
    public SeriesItem e(int A_0)
    {
        return this[A_0];
    }

    public SeriesItem GetItem(int A_0)
    {
        return this[A_0];
    }

    public SeriesItem GetSeries(int A_0)
    {
        return this[A_0];
    }

    internal int CurrentIndex()
    {
        return this.currentIndex;
    }

    internal void SetCurrentIndex(int A_0)
    {
        this.currentIndex = A_0;
    }

    internal IList AddedItems()
    {
        return this.addedItems;
    }

    internal int GetVersion()
    {
        return this.version;
    }

    internal void SetVersion(int A_0)
    {
        this.version = A_0;
    }

    internal IList RemovedItems()
    {
        return this.removedItems;
    }
}
