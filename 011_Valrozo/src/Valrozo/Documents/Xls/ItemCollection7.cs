/*
 * Holds the CellView2 items built from a run of RecordTable3 records that follow a RecordHeader,
 * and keeps a Hashtable from each view's Content to the view alongside the inner list. When built
 * from a record list, the constructor only copies the records into entries and sets the deferred
 * flag. Most lookups and edits first call LoadRecords, which turns those records into views and
 * clears the flag. Save either writes the header and raw entries back unchanged while deferred, or
 * sets the header's Tag to the view count and has each view write itself. The header's flags, rank
 * and level are exposed through paired getter and setter methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Valrozo.Documents.Xls
{
  internal class ItemCollection7 : ObservableList
  {
    /// <summary>
    /// Raw records kept while loading is deferred; LoadRecords sets this to null once it has built
    /// their views.
    /// </summary>
    private ArrayList entries;
    /// <summary>
    /// True only while entries holds records that have not yet been turned into views.
    /// </summary>
    private bool deferred;
    /// <summary>
    /// Kept in step with the inner list; GetOrCreateView keys by the RecordTable3 itself, while
    /// GetOrAdd, Convert and the rebuild methods key by view.Content.
    /// </summary>
    private Hashtable views;
    /// <summary>
    /// NodeCollection3 ancestor found at construction; Factory and Serializer reach through it.
    /// </summary>
    private NodeCollection3 backend;
    private RecordHeader header;

    public ItemCollection7(OwnerContext xls, object owner) : base(xls, owner)
    {
      this.views = new Hashtable();
      // InitializeBackend throws if no NodeCollection3 ancestor exists, so a constructed instance
      // always has a backend.
      this.InitializeBackend();
    }

    public ItemCollection7(OwnerContext xls, object owner, RecordHeader source)
      : this(xls, owner)
    {
      // Takes a clone of the header and loads no records, so the collection starts empty and not
      // deferred.
      header = (RecordHeader)source.Clone();
    }

    public ItemCollection7(OwnerContext xls, object owner,
      List<RecordBase2> records, ref int section)
      : this(xls, owner)
    {
      // Loads lazily: section moves only past the header, and the following records are copied
      // into entries.
      this.Load(records, ref section, false);
    }

    /// <summary>
    /// If a view with the same Content already exists, it takes item's store through CopyStoreFrom
    /// and is returned instead of item, so callers should keep the returned view.
    /// </summary>
    public CellView2 GetOrAdd(CellView2 item)
    {
      // Deferred records are built first so the duplicate check also sees them.
      if (this.deferred)
      {
        var index = 0;
        this.LoadRecords(this.entries, ref index, this.entries.Count);
      }
      var key = item.Content;
      if (this.views.ContainsKey(key))
      {
        var existing = (CellView2)this.views[key];
        if (existing != item)
        {
          existing.CopyStoreFrom(item);
        }
        return existing;
      }
      this.views.Add(key, item);
      this.List.Add(item);
      return item;
    }

    public CellView2 Lookup(RecordTable3 record)
    {
      if (record == null)
      {
        throw new ArgumentNullException(null);
      }
      if (this.deferred)
      {
        var index = 0;
        this.LoadRecords(this.entries, ref index, this.entries.Count);
      }
      return this.GetOrCreateView(record);
    }

    /// <summary>
    /// Copies every view of source into this collection, shifted by the distance between the two
    /// corners; for example row 2 and targetRow 5 give rowOffset 3. Each copy goes through
    /// GetOrAdd, so a copy whose Content matches an existing view merges into it.
    /// </summary>
    internal void MergeFrom(ItemCollection7 source, int row, int column, int targetRow, int targetColumn, int rowCount, int columnCount)
    {
      var rowOffset = targetRow - row;
      int columnOffset = targetColumn - column;
      // Both sides are loaded so source.views holds all of its views and GetOrAdd can match
      // against every view here.
      this.EnsureLoaded();
      source.EnsureLoaded();
      foreach (var obj in source.views)
      {
        DictionaryEntry dictionaryEntry = (DictionaryEntry)obj;
        CellView2 copy = ((CellView2)dictionaryEntry.Value).CreateBorderedCopy(this, row, column, rowOffset, columnOffset, rowCount, columnCount);
        this.GetOrAdd(copy);
      }
    }

    /// <summary>
    /// Shared by Lookup and LoadRecords, so a record that already has a view gets that same view
    /// back.
    /// </summary>
    private CellView2 GetOrCreateView(RecordTable3 record)
    {
      if (record == null)
      {
        throw new ArgumentNullException(nameof(record));
      }
      CellView2 view;
      if (this.views.ContainsKey(record))
      {
        view = (CellView2)this.views[record];
      }
      else
      {
        view = this.GetOwnerBase().a(this, record);
        // The new view goes into both the map and the list so the two stay in step.
        this.views.Add(record, view);
        this.List.Add(view);
      }
      return view;
    }

    /// <summary>
    /// A deferred copy gets its own deep-cloned entries and no views; otherwise the copy's map is
    /// refilled by Content from its inner list.
    /// </summary>
    public override object Convert(object owner)
    {
      var copy = (ItemCollection7)base.Convert(owner);
      copy.header = (RecordHeader)DeepCopyHelper.CloneOrNull(this.header);
      if (this.deferred)
      {
        copy.deferred = this.deferred;
        copy.entries = DeepCopyHelper.DeepCloneArrayList(this.entries);
        return copy;
      }
      var innerList = copy.InnerList;
      var num = 0;
      var count = innerList.Count;
      while (num < count)
      {
        var view = (CellView2)innerList[num];
        copy.views.Add(view.Content, view);
        num++;
      }
      return copy;
    }

    private void EnsureLoaded()
    {
      if (this.deferred)
      {
        var index = 0;
        this.LoadRecords(this.entries, ref index, this.entries.Count);
      }
    }

    /// <summary>
    /// Linear scan that returns the first view whose IsHit accepts key, or null if none does.
    /// </summary>
    public CellView2 FindByKey(long key)
    {
      var innerList = InnerList;
      if (deferred)
      {
        var index = 0;
        LoadRecords(entries, ref index, entries.Count);
      }
      var num = 0;
      var count = Count;
      while (num < count)
      {
        var view = (CellView2)innerList[num];
        if (view.IsHit(key))
        {
          return view;
        }
        num++;
      }
      return null;
    }

    /// <summary>
    /// Passes flags to each view already built; records still deferred are not loaded here.
    /// </summary>
    public void ApplyFlags(bool[] flags)
    {
      var innerList = InnerList;
      var num = 0;
      var count = innerList.Count;
      while (num < count)
      {
        ((CellView2)innerList[num]).ApplyFlags(flags);
        num++;
      }
    }

    /// <summary>
    /// The header at records[section] gives in Tag the number of records after it. For example,
    /// with 10 records and section 3, the header is records[3], section becomes 4 and Tag may be at
    /// most 6. Throws if section is out of range, the record there is not a header, or Tag exceeds
    /// what remains.
    /// </summary>
    private void Load(List<RecordBase2> records, ref int section, bool immediate)
    {
      if (records == null)
      {
        throw new ArgumentNullException(nameof(records));
      }
      if (section >= 0)
      {
        if (section < records.Count)
        {
          this.header = records[section] as RecordHeader;
          section++;
          if (this.header == null)
          {
            throw new ArgumentNullException(nameof(records));
          }
          var tag = this.header.Tag;
          if (tag > (uint)(records.Count - section))
          {
            throw new ArgumentOutOfRangeException(nameof(records));
          }
          var count = (int)tag;
          // On the deferred path section stays just past the header rather than past the copied
          // records.
          if (!immediate)
          {
            this.entries = new ArrayList(count);
            var range = records.GetRange(section, count);
            this.entries.AddRange(range);
            this.deferred = true;
            return;
          }
          // The immediate path advances section past all count records.
          this.LoadRecords(records, ref section, count);
          return;
        }
      }
      throw new ArgumentOutOfRangeException(nameof(section), section, nameof(section));
    }

    /// <summary>
    /// Walks from the last view to the first and passes bounds to each view already built.
    /// </summary>
    public void ApplyBounds(Rectangle[] bounds)
    {
      var num = Count - 1;
      while (num >= 0)
      {
        this[num].SetRegions(bounds);
        num--;
      }
    }

    /// <summary>
    /// An item not in the list is ignored; otherwise it leaves both the list and the Content map.
    /// </summary>
    public void RemoveItem(CellView2 item)
    {
      if (this.deferred)
      {
        var index = 0;
        this.LoadRecords(this.entries, ref index, this.entries.Count);
      }
      if (this.List.IndexOf(item) >= 0)
      {
        this.List.Remove(item);
        this.views.Remove(item.Content);
      }
    }

    /// <summary>
    /// While deferred, the stored header is written unchanged with the raw entries, so its Tag
    /// still matches. Otherwise nothing at all is written when empty, and Tag is set to Count
    /// before the header goes out so a later Load reads exactly this many records.
    /// </summary>
    public void Save(ItemCollection2 writer)
    {
      if (writer == null)
      {
        throw new ArgumentNullException(nameof(writer));
      }
      if (this.deferred)
      {
        writer.AddItem(this.header);
        writer.CopyFromList(this.entries);
        return;
      }
      if (Count == 0)
      {
        return;
      }
      this.header.Tag = (uint)Count;
      writer.AddItem(this.header);
      var num = 0;
      var count = Count;
      while (num < count)
      {
        ((CellView2)List[num]).WriteTo(writer);
        num++;
      }
    }

    private void InitializeBackend()
    {
      this.backend = base.FindAncestor(typeof(NodeCollection3)) as NodeCollection3;
      if (this.backend == null)
      {
        throw new ArgumentNullException(nameof(backend));
      }
    }

    /// <summary>
    /// Deferred records are rewritten in place by the parser on both block sets without being built
    /// into views. Built views get ApplyIndexes, and the map is then cleared and refilled from each
    /// view's Content.
    /// </summary>
    public void RebuildIndex(int[] indices)
    {
      if (indices == null)
      {
        throw new ArgumentNullException(nameof(indices));
      }
      if (this.deferred)
      {
        var parser = this.Factory().GetParser();
        var num2 = 0;
        var count2 = this.entries.Count;
        while (num2 < count2)
        {
          var record = (RecordTable3)this.entries[num2];
          parser.b(record.PrimaryBlocks(), indices);
          parser.b(record.SecondaryBlocks(), indices);
          num2++;
        }
      }
      this.views.Clear();
      var num = 0;
      var count = Count;
      while (num < count)
      {
        CellView2 view = (CellView2)InnerList[num];
        view.ApplyIndexes(indices);
        this.views.Add(view.Content, view);
        num++;
      }
    }

    /// <summary>
    /// Same pattern as RebuildIndex, using map in place of the index array.
    /// </summary>
    public void ApplyDictionary(IDictionary map)
    {
      if (map == null)
      {
        throw new ArgumentNullException(nameof(map));
      }
      if (this.deferred)
      {
        var parser = this.Factory().GetParser();
        var num2 = 0;
        var count2 = this.entries.Count;
        while (num2 < count2)
        {
          var record = (RecordTable3)this.entries[num2];
          parser.a(record.PrimaryBlocks(), map);
          parser.a(record.SecondaryBlocks(), map);
          num2++;
        }
      }
      this.views.Clear();
      var num = 0;
      var count = Count;
      while (num < count)
      {
        CellView2 view = (CellView2)InnerList[num];
        view.ApplyProperties(map);
        this.views.Add(view.Content, view);
        num++;
      }
    }

    /// <summary>
    /// Builds a view for each of count records from index on, advancing index, so index 0 and count
    /// 3 covers records 0 to 2 and leaves index at 3. The check below keeps index plus count within
    /// records.Count without adding them.
    /// </summary>
    private void LoadRecords(IList records, ref int index, int count)
    {
      if (records == null)
      {
        throw new ArgumentNullException(nameof(records));
      }
      if (count < 0 || index < 0 || index > records.Count || count > records.Count - index)
      {
        throw new ArgumentOutOfRangeException(nameof(records));
      }
      uint loaded = 0u;
      while (loaded < count)
      {
        var record = records[index] as RecordTable3;
        if (record == null)
        {
          throw new ArgumentNullException(nameof(records));
        }
        this.GetOrCreateView(record);
        loaded++;
        index++;
      }
      // Afterwards Entries returns null and every deferred check is skipped.
      this.entries = null;
      this.deferred = false;
    }

    /// <summary>
    /// Passes offsets to ApplyMask on each view already built.
    /// </summary>
    public void ApplyOffsets(int[] offsets)
    {
      var innerList = InnerList;
      var num = 0;
      var count = innerList.Count;
      while (num < count)
      {
        ((CellView2)innerList[num]).ApplyMask(offsets);
        num++;
      }
    }

    public ArrayList Entries => this.entries;

    /// <summary>
    /// These accessors read and write the header directly, so they need a header from Load or the
    /// cloning constructor.
    /// </summary>
    public bool Enabled() => this.header.Visible;

    public void Enabled(bool value) => this.header.Visible = value;

    public bool Pinned() => this.header.Locked;

    public void Pinned(bool value) => this.header.Locked = value;

    public CellView2 this[int index]
    {
      get
      {
        if (index < 0 || index > Count)
        {
          throw new ArgumentOutOfRangeException(nameof(index), index, nameof(index));
        }
        return (CellView2)List[index];
      }
    }

    public NodeCollection3 GetTargetProxy() => this.backend;

    public int Position() => this.header.Rank;

    public void Position(int value) => this.header.Rank = value;

    public int Depth() => this.header.Level;

    public void Depth(int value) => this.header.Level = value;

    public RecordHeader Header() => this.header;

    /// <summary>
    /// Supplies the parser used by RebuildIndex and ApplyDictionary.
    /// </summary>
    public Document2 Factory() => this.backend.Container();

    public Worksheet Serializer() => this.backend.Backend();
  }
}
