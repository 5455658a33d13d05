/*
 * ListPair holds two ItemStore lists, primary and secondary, built for one owner, and routes
 * ChartKindNames items between them. Resolve picks a list for a new item by checking whether its
 * kind appears in ChartSeries.bnp. Move and MoveItem carry items across, and MergeRange and
 * Rebalance walk slots up to 7 over both lists, asking primary first. SwapLists exchanges the
 * lists while each position keeps its tag, and Classify derives a RecordKind from the two list
 * counts and a SeriesCollection. KindLookup fills a ValueRegistry with decoded string keys mapped
 * to RecordKind values and exposes it through one static instance.
 */
using System;
using System.Collections;

internal class ListPair
{
    /// <summary>
    /// Sixteen RecordKind values, set once by the static constructor in the order listed there.
    /// </summary>
    internal static readonly RecordKind[] OrderedKinds;

    /// <summary>
    /// Four decoded strings; ClassifySingle checks the first series item's key against them to
    /// decide whether every series item must match the first.
    /// </summary>
    internal static readonly string[] NameKeys;

    /// <summary>
    /// Null after the parameterless constructor until SetList or Clone assigns it; ClearAll,
    /// Classify and the slot walks dereference it without a check.
    /// </summary>
    private ItemStore primary;

    /// <summary>
    /// Null after the parameterless constructor until SetList or AssignSecondary on another pair
    /// fills it.
    /// </summary>
    private ItemStore secondary;

    /// <summary>
    /// Leaves both lists null; Clone relies on this and fills only primary.
    /// </summary>
    public ListPair()
    {

    }

    public ListPair(OwnerContext owner, DocumentView primaryView, DocumentView secondaryView)
    {
        this.primary = new ItemStore(owner, primaryView);
        this.secondary = new ItemStore(owner, secondaryView);
    }

    /// <summary>
    /// The list is chosen up front but written last. When either list's c holds for index, slots
    /// from 7 down to index are visited once each. For index 5 that is 7, 6, 5, and for each slot b
    /// runs on primary if primary's c holds there, otherwise on secondary. The item passes through
    /// unchanged.
    /// </summary>
    public ChartKindNames MergeRange(ChartKindNames item, int index, int value, bool usePrimary)
    {
        ItemStore target = this.GetList(usePrimary);
        if (this.primary.c(index) || this.secondary.c(index))
        {
            for (int slot = 7; slot >= index; slot--)
            {
                if (this.primary.c(slot))
                {
                    this.primary.b(slot);
                }
                else if (this.secondary.c(slot))
                {
                    this.secondary.b(slot);
                }
            }
        }
        // Runs whether or not the walk above happened.
        target.b(index, value);
        return item;
    }

    public void SwapLists()
    {
        ItemStore previous = this.primary;
        // Both tags are captured before the fields change, so each tag can be put back on the list
        // that ends up in its original position.
        object primaryTag = this.primary.GetTag();
        object secondaryTag = this.secondary.GetTag();
        this.primary = this.secondary;
        ((ObservableList)this.primary).SetTag(primaryTag);
        // d is called only after the tag is reassigned, so it sees the list with the position's
        // tag.
        this.primary.d();
        this.secondary = previous;
        ((ObservableList)this.secondary).SetTag(secondaryTag);
        this.secondary.d();
    }

    /// <summary>
    /// The position argument is only applied on the insert path; otherwise the converted item goes
    /// to target.c without it.
    /// </summary>
    private void MoveItem(ItemStore source, ItemStore target, int index, int position, bool insert)
    {
        // !insert is passed to source.a, so the insert and non-insert paths ask the source for the
        // item differently.
        ChartKindNames item = (ChartKindNames)(source.a(index, !insert).a((object)target));
        if (insert)
        {
            item.j(position);
            target.b(item);
            return;
        }
        target.c(item);
    }

    /// <summary>
    /// Both null checks run before anything is built or added, so a failed call leaves the lists
    /// untouched.
    /// </summary>
    public ChartKindNames Resolve(RecordKind kind, RecordKind previousKind, OwnerContext owner, ChartSeries series)
    {
        if (owner == null)
        {
            throw new ArgumentNullException(Module.Decode("", 9));
        }
        if (series == null)
        {
            throw new ArgumentNullException(Module.Decode("", 9));
        }
        // Array.IndexOf returns -1 when the kind is absent, so flag is true only when kind is one
        // of ChartSeries.bnp.
        bool flag = -1 != Array.IndexOf<RecordKind>(ChartSeries.bnp, kind);
        SeriesCollection collection = series.GetMonitor();
        ChartKindNames item;
        if (flag)
        {
            item = new ChartKindNames(owner, this.secondary);
        }
        else
        {
            item = new ChartKindNames(owner, this.primary);
        }
        item.c(kind, false);
        // The usage count comes from the series' monitor before the new item joins any list.
        item.j(collection.CountUsage(kind));
        // For example, a kind in bnp marks the series render-ready and goes to secondary. A kind
        // outside bnp whose previousKind was in bnp first calls series.g(false), then goes to
        // primary.
        if (flag)
        {
            series.SetRenderReady(true);
            this.secondary.b(item);
            return item;
        }
        if (-1 != Array.IndexOf<RecordKind>(ChartSeries.bnp, previousKind))
        {
            series.g(false);
        }
        this.primary.b(item);
        return item;
    }

    /// <summary>
    /// true moves from secondary into primary; false moves the other way.
    /// </summary>
    public void Move(bool fromSecondary, int index, bool insert, int position)
    {
        if (fromSecondary)
        {
            this.MoveItem(this.secondary, this.primary, index, position, insert);
            return;
        }
        this.MoveItem(this.primary, this.secondary, index, position, insert);
    }

    /// <summary>
    /// Both lists must be non-null here, or a NullReferenceException is thrown.
    /// </summary>
    public void ClearAll()
    {
        this.primary.c();
        this.secondary.c();
    }

    /// <summary>
    /// Only primary is converted; the copy's secondary stays null until AssignSecondary supplies
    /// one.
    /// </summary>
    public ListPair Clone(object owner)
    {
        ListPair copy = new ListPair();
        if (this.primary != null)
        {
            copy.primary = (ItemStore)((ObservableList)this.primary).Convert(owner);
        }
        return copy;
    }

    /// <summary>
    /// When this pair has no secondary, target keeps whatever secondary it already had.
    /// </summary>
    public void AssignSecondary(ListPair target, object owner)
    {
        if (target == null)
        {
            throw new ArgumentNullException(Module.Decode("", 1));
        }
        if (this.secondary == null)
        {
            return;
        }
        target.secondary = (ItemStore)((ObservableList)this.secondary).Convert(owner);
    }

    /// <summary>
    /// Replaces one list outright, discarding the old store and anything it held.
    /// </summary>
    public void SetList(OwnerContext owner, object view, bool isPrimary)
    {
        if (isPrimary)
        {
            this.primary = new ItemStore(owner, view);
            return;
        }
        this.secondary = new ItemStore(owner, view);
    }

    public RecordKind Classify(SeriesCollection collection)
    {
        if (collection == null)
        {
            throw new ArgumentNullException(Module.Decode("", 6));
        }
        int primaryCount = this.primary.Count;
        int seriesCount = collection.Count;
        if (primaryCount == 0)
        {
            return RecordKind.a;
        }
        if (primaryCount > 1)
        {
            return RecordKind.bl;
        }
        if (this.secondary.Count == 0)
        {
            return this.ClassifySingle(collection);
        }
        if (seriesCount < 4 || seriesCount > 5)
        {
            return RecordKind.bl;
        }
        if (!this.SecondaryList().c(1))
        {
            return RecordKind.bl;
        }
        // Read only after c(1) passed on secondary; a null result still falls to bl.
        ChartKindNames item = this.SecondaryList().e(1);
        if (item == null || !item.cf() || item.fa() != RecordKind2.a3 || item.am() != NodeType2.b)
        {
            return RecordKind.bl;
        }
        if (item.ei())
        {
            return RecordKind.az;
        }
        return RecordKind.ay;
    }

    /// <summary>
    /// Reached from Classify only when primary holds exactly one item and secondary is empty.
    /// </summary>
    private RecordKind ClassifySingle(SeriesCollection collection)
    {
        if (collection == null)
        {
            throw new ArgumentNullException(Module.Decode("", 4));
        }
        int count = collection.Count;
        ChartKindNames first = this.primary.e(0);
        // The series count must be 3 or 4 and the single item must pass all four checks; ei then
        // picks ax over aw.
        if (count >= 3 && count <= 4 && first.fa() == RecordKind2.a3 && first.ax() && first.cf() && first.am() == NodeType2.b)
        {
            if (first.ei())
            {
                return RecordKind.ax;
            }
            return RecordKind.aw;
        }
        SeriesItem item = collection.e(0);
        string key = item.a3();
        string name = item.ac();
        // Only keys listed in NameKeys trigger the uniformity check; any other key skips straight
        // to the first item's a5.
        if (-1 != Array.IndexOf<string>(NameKeys, key))
        {
            for (int i = 0; i < count; i++)
            {
                SeriesItem other = collection.e(i);
                // String != compares contents, not references, so equal names from different
                // instances match. Index 0 compares the first item with itself and always passes.
                if (other.ag() != item.ag() || other.ac() != name)
                {
                    return RecordKind.bl;
                }
            }
        }
        return item.a5();
    }

    private ItemStore GetList(bool usePrimary)
    {
        if (!usePrimary)
        {
            return this.secondary;
        }
        return this.primary;
    }

    /// <summary>
    /// Throws only on a null list; otherwise returns with position as it came in.
    /// </summary>
    public void CheckItems(IList items, ref int position)
    {
        if (items == null)
        {
            throw new ArgumentNullException(Module.Decode("", 16));
        }
    }

    public void Insert(ChartKindNames item)
    {
        if (item == null)
        {
            throw new ArgumentNullException(Module.Decode("", 6));
        }
        // The item's own slot decides which list receives it; primary is checked first.
        int slot = item.ev();
        if (this.primary.c(slot))
        {
            // With exactly one primary item, the lists are swapped before adding.
            if (this.primary.Count != 1)
            {
                this.primary.a(item);
                return;
            }
            this.SwapLists();
            // After the swap this.secondary is the store that held the single item, so the item
            // still joins that store, now carrying the secondary position's tag.
            this.secondary.a(item);
            return;
        }
        // When neither list's c holds for the slot, the item is not added anywhere.
        if (this.secondary.c(slot))
        {
            this.secondary.a(item);
        }
    }

    /// <summary>
    /// Calls d on the chosen list, then visits slots from after + 1 through 7 in ascending order,
    /// the reverse direction of MergeRange. For after = 5 only slots 6 and 7 are visited, and after
    /// of 7 or more skips the walk.
    /// </summary>
    public void Rebalance(int index, int after, bool usePrimary)
    {
        if (usePrimary)
        {
            this.primary.d(index);
        }
        else
        {
            this.secondary.d(index);
        }
        for (int slot = after + 1; slot < 8; slot++)
        {
            if (this.primary.c(slot))
            {
                this.primary.a(slot);
            }
            else if (this.secondary.c(slot))
            {
                this.secondary.a(slot);
            }
        }
    }

    /// <summary>
    /// Throws only on null; a non-null source is accepted without further checks.
    /// </summary>
    public void CheckSource(ItemCollection2 source)
    {
        if (source == null)
        {
            throw new ArgumentNullException(Module.Decode("", 14));
        }
    }

    public ItemStore PrimaryList()
    {
        return this.primary;
    }

    public ItemStore SecondaryList()
    {
        return this.secondary;
    }

    /// <summary>
    /// Runs once, before the first use of either static array.
    /// </summary>
    static ListPair()
    {
        int key = 3;
        ListPair.OrderedKinds = new RecordKind[]
		{
			RecordKind.aa, 
			RecordKind.ad, 
			RecordKind.ae, 
			RecordKind.ab, 
			RecordKind.ac, 
			RecordKind.n, 
			RecordKind.t, 
			RecordKind.q, 
			RecordKind.r, 
			RecordKind.s, 
			RecordKind.o, 
			RecordKind.p, 
			RecordKind.au, 
			RecordKind.av, 
			RecordKind.ao, 
			RecordKind.an
		};
        ListPair.NameKeys = new string[]
		{
			Module.Decode("", key), 
			Module.Decode("", key), 
			Module.Decode("", key), 
			Module.Decode("", key)
		};
    }
}

/// <summary>
/// A ValueRegistry whose entries map decoded strings to RecordKind values, reached through the
/// single static Instance.
/// </summary>
internal class KindLookup : ValueRegistry
{
    /// <summary>
    /// Created during type initialization; the private constructor makes this the only instance.
    /// </summary>
    internal static KindLookup Instance = new KindLookup();

    /// <summary>
    /// Registers 74 entries in base.entries in the order listed, all decoded with the same key
    /// value.
    /// </summary>
    private KindLookup()
    {
        int key = 19;
        base.entries.Add(Module.Decode("", key), RecordKind.af);
        base.entries.Add(Module.Decode("", key), RecordKind.ai);
        base.entries.Add(Module.Decode("", key), RecordKind.ag);
        base.entries.Add(Module.Decode("", key), RecordKind.ah);
        base.entries.Add(Module.Decode("", key), RecordKind.ak);
        base.entries.Add(Module.Decode("", key), RecordKind.aj);
        base.entries.Add(Module.Decode("", key), RecordKind.h);
        base.entries.Add(Module.Decode("", key), RecordKind.k);
        base.entries.Add(Module.Decode("", key), RecordKind.i);
        base.entries.Add(Module.Decode("", key), RecordKind.j);
        base.entries.Add(Module.Decode("", key), RecordKind.m);
        base.entries.Add(Module.Decode("", key), RecordKind.l);
        base.entries.Add(Module.Decode("", key), RecordKind.au);
        base.entries.Add(Module.Decode("", key), RecordKind.av);
        base.entries.Add(Module.Decode("", key), RecordKind.g);
        base.entries.Add(Module.Decode("", key), RecordKind.a);
        base.entries.Add(Module.Decode("", key), RecordKind.d);
        base.entries.Add(Module.Decode("", key), RecordKind.b);
        base.entries.Add(Module.Decode("", key), RecordKind.c);
        base.entries.Add(Module.Decode("", key), RecordKind.f);
        base.entries.Add(Module.Decode("", key), RecordKind.e);
        base.entries.Add(Module.Decode("", key), RecordKind.bl);
        base.entries.Add(Module.Decode("", key), RecordKind.ba);
        base.entries.Add(Module.Decode("", key), RecordKind.bb);
        base.entries.Add(Module.Decode("", key), RecordKind.bc);
        base.entries.Add(Module.Decode("", key), RecordKind.a7);
        base.entries.Add(Module.Decode("", key), RecordKind.bd);
        base.entries.Add(Module.Decode("", key), RecordKind.a8);
        base.entries.Add(Module.Decode("", key), RecordKind.a9);
        base.entries.Add(Module.Decode("", key), RecordKind.a3);
        base.entries.Add(Module.Decode("", key), RecordKind.a4);
        base.entries.Add(Module.Decode("", key), RecordKind.a5);
        base.entries.Add(Module.Decode("", key), RecordKind.a0);
        base.entries.Add(Module.Decode("", key), RecordKind.a6);
        base.entries.Add(Module.Decode("", key), RecordKind.a1);
        base.entries.Add(Module.Decode("", key), RecordKind.a2);
        base.entries.Add(Module.Decode("", key), RecordKind.al);
        base.entries.Add(Module.Decode("", key), RecordKind.am);
        base.entries.Add(Module.Decode("", key), RecordKind.n);
        base.entries.Add(Module.Decode("", key), RecordKind.t);
        base.entries.Add(Module.Decode("", key), RecordKind.q);
        base.entries.Add(Module.Decode("", key), RecordKind.r);
        base.entries.Add(Module.Decode("", key), RecordKind.s);
        base.entries.Add(Module.Decode("", key), RecordKind.o);
        base.entries.Add(Module.Decode("", key), RecordKind.p);
        base.entries.Add(Module.Decode("", key), RecordKind.u);
        base.entries.Add(Module.Decode("", key), RecordKind.v);
        base.entries.Add(Module.Decode("", key), RecordKind.z);
        base.entries.Add(Module.Decode("", key), RecordKind.x);
        base.entries.Add(Module.Decode("", key), RecordKind.y);
        base.entries.Add(Module.Decode("", key), RecordKind.w);
        base.entries.Add(Module.Decode("", key), RecordKind.bh);
        base.entries.Add(Module.Decode("", key), RecordKind.bi);
        base.entries.Add(Module.Decode("", key), RecordKind.bj);
        base.entries.Add(Module.Decode("", key), RecordKind.be);
        base.entries.Add(Module.Decode("", key), RecordKind.bk);
        base.entries.Add(Module.Decode("", key), RecordKind.bf);
        base.entries.Add(Module.Decode("", key), RecordKind.bg);
        base.entries.Add(Module.Decode("", key), RecordKind.an);
        base.entries.Add(Module.Decode("", key), RecordKind.ap);
        base.entries.Add(Module.Decode("", key), RecordKind.ao);
        base.entries.Add(Module.Decode("", key), RecordKind.ae);
        base.entries.Add(Module.Decode("", key), RecordKind.ad);
        base.entries.Add(Module.Decode("", key), RecordKind.aa);
        base.entries.Add(Module.Decode("", key), RecordKind.ac);
        base.entries.Add(Module.Decode("", key), RecordKind.ab);
        base.entries.Add(Module.Decode("", key), RecordKind.aw);
        base.entries.Add(Module.Decode("", key), RecordKind.ax);
        base.entries.Add(Module.Decode("", key), RecordKind.ay);
        base.entries.Add(Module.Decode("", key), RecordKind.az);
        base.entries.Add(Module.Decode("", key), RecordKind.aq);
        base.entries.Add(Module.Decode("", key), RecordKind.@as);
        base.entries.Add(Module.Decode("", key), RecordKind.ar);
        base.entries.Add(Module.Decode("", key), RecordKind.at);
    }
}
