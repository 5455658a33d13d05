/*
 * Keeps a table of ChartArea objects keyed by integer, plus a separate owner area under the
 * reserved index 65535, on a proxy wrapper whose target must yield a SeriesItem. Item fetches or
 * lazily creates an area, checks its index against the series unless locked, and pushes the owner
 * area's attribute list onto it. Accept, Apply, Release and Shutdown pass their call on to the
 * owner area and each stored area. Construction and DeepCopy resolve the series first and throw if
 * it is missing.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;

[DefaultMember("Item")]
internal class SlotTable : ProxyWrapper, ISlotContainer
{
    /// <summary>
    /// The index argument is not used; the key comes from the area itself, as in Store.
    /// </summary>
    internal void StoreAt(int index, ChartArea area)
    {
        Store(area);
    }

    internal void Forget(ChartArea area)
    {
        // Sets the value to null rather than removing the key, so the key still counts in Count.
        areas[area.ae()] = null;
    }

    internal void ForgetAt(int index)
    {
        areas[index] = null;
    }

    public SlotTable(OwnerContext context, object target) : base(context, target)
    {
        areas = new Hashtable();
        // Index 65535 is the one that Item hands to GetOwnerProxy instead of the table.
        ownerArea = new ChartArea(Owner(), this, 65535);
        ResolveSeries();
    }

    public void Store(ChartArea area)
    {
        if (area == null)
            throw new ArgumentNullException("worksheet");
        // Storing a second area with the same key replaces the first.
        int key = area.ae();
        areas[key] = area;
    }

    public void Reset()
    {
        areas.Clear();
        ownerArea = new ChartArea(Owner(), this, 65535);
        ownerArea.u().a(AccessMode.a);
        ownerArea.u().a(Defaults.a);
    }

    public void Accept(AttributeList2 attributes)
    {
        ownerArea.a(attributes);
        foreach (DictionaryEntry entry in areas)
            ((ChartArea)entry.Value).a(attributes);
    }

    public object DeepCopy(object target, Document2 document, IDictionary sourceMap, IDictionary targetMap)
    {
        // MemberwiseClone shares the original's table and series, so both are replaced before any
        // area is stored in the copy.
        SlotTable copy = (SlotTable)MemberwiseClone();
        copy.SetTarget(target);
        copy.ResolveSeries();
        int count = areas.Count;
        copy.areas = new Hashtable(count);
        if (ownerArea != null)
            copy.ownerArea = (ChartArea)ownerArea.a(copy, sourceMap, targetMap);
        foreach (ChartArea area in areas.Values)
        {
            ChartArea areaCopy = (ChartArea)area.a(copy, sourceMap, targetMap);
            copy.Store(areaCopy);
        }
        return copy;
    }

    public IEnumerator GetEnumerator()
    {
        return areas.Values.GetEnumerator();
    }

    public void Apply(ItemCollection2 items)
    {
        // Stored areas are handled before the owner area, here and in Release.
        foreach (ChartArea area in areas.Values)
            area.a(items);
        if (ownerArea != null)
            ownerArea.a(items);
    }

    public void Release(ItemCollection2 items)
    {
        foreach (ChartArea area in areas.Values)
            area.b(items);
        if (ownerArea != null)
            ownerArea.b(items);
    }

    private void ResolveSeries()
    {
        // A target with no SeriesItem, or one of another type, ends in ArgumentNullException.
        series = GetAs(typeof(SeriesItem)) as SeriesItem;
        if (series == null)
            throw new ArgumentNullException("settings");
    }

    public void Shutdown()
    {
        series.ax();
        ownerArea.l();
        foreach (ChartArea area in areas.Values)
            area.l();
    }

    [SpecialName]
    public ChartArea GetOwnerProxy()
    {
        // If either check holds, the owner area is returned without applying the kind names.
        if (series.@as().fk() || series.@as().e7())
            return ownerArea;
        ChartKindNames kindNames = series.u();
        ownerArea.b(kindNames.a1());
        return ownerArea;
    }

    [SpecialName]
    public AttributeList2 Snapshot()
    {
        return ownerArea.n();
    }

    [SpecialName]
    public int Count()
    {
        return areas.Count;
    }

    [SpecialName]
    public bool IsLocked()
    {
        return series.bm().@as();
    }

    [SpecialName]
    public ChartArea Item(int index)
    {
        ChartArea area = null;
        if (index < 0)
            throw new ArgumentOutOfRangeException("index");
        // 65535 returns the owner area before any upper-bound check, even when it exceeds the
        // series limit.
        if (index == 65535)
            return GetOwnerProxy();
        if (!IsLocked())
        {
            int limit = series.az();
            // With a limit of 10, index 10 throws; a locked table skips this upper bound.
            if (index >= limit)
                throw new ArgumentOutOfRangeException("index");
        }

        if (!areas.Contains(index))
        {
            area = new ChartArea(Owner(), this, index);
            Store(area);
        }
        else
        {
            area = (ChartArea)areas[index];
        }
        ChartArea owner = GetOwnerProxy();
        AttributeList2 attributes = owner.n();
        // Attributes are passed on only when the owner's list is non-null and ar() holds.
        if (attributes != null && attributes.ar())
            area.b(attributes);
        return area;
    }

    private ChartArea ownerArea;
    private Hashtable areas;
    private SeriesItem series;
}
