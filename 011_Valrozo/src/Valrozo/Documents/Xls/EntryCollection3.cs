/*
 * Keeps a list of SharedFormula entries, each pairing a key with an index, built from a path
 * alone, from a path plus a sheet name, or from a raw key and index. The owning Document2 is found
 * at construction, and its GetSupBooks collection supplies the keys. OnInserted records each
 * inserted node that passes its checks in a hashtable keyed by path, and stores one node that has
 * no path separately. Contains and AddResolved read that record, so a path seen before reuses its
 * key instead of adding another external sheet.
 */
using System;
using System.Collections;
using System.IO;

namespace Valrozo.Documents.Xls
{
  internal class EntryCollection3 : ObservableList, IEntryCollection2
  {
    private const string SelfReference = "\u0001";
    /// <summary>
    /// Used as the key of entries built by AddPath, which take no external-sheet key.
    /// </summary>
    internal const int NoIndex = -1;

    private Document2 _Source;
    private Hashtable hashtable;
    private CacheNode _unnamedNode;

    internal EntryCollection3(OwnerContext context, object owner)
      : base(context, owner)
    {
      hashtable = new Hashtable();
      // This must run before the subscription below, because it sets _Source; a missing Document2
      // ancestor throws here.
      Initialize();
      _Source.GetSupBooks().AddInserted(new ObservableList.CollectionChangeHandler(OnInserted));
    }

    internal int AddPath(string path)
    {
      if (path == null)
        throw new ArgumentNullException("path");

      if (path.Length == 0)
        throw new ArgumentException("path");
    
      int num = _Source.GetNames().a(path);
      return this.List.Add(new SharedFormula(GetOwner(), this, NoIndex, num));
    }

    internal void AddEntry(int key, int index)
    {
      SharedFormula formula = new SharedFormula(GetOwner(), this, key, index);
      this.List.Add(formula);
    }

    internal int AddResolved(string path, string sheet)
    {
      if (sheet == null)
        throw new ArgumentNullException("sheet");

      if (sheet.Length == 0)
        throw new ArgumentException("sheet");

      // A full path makes relative and absolute spellings of one file match the same hashtable
      // key.
      if (path != null)
        path = System.IO.Path.GetFullPath(path);

      ColumnCollection columns = _Source.GetSupBooks();
      int key;
      if (this.Contains(path))
      {
        // A null path stands for the unnamed node, so its key comes from that node rather than
        // from the hashtable.
        if (path != null)
          key = (int)this.hashtable[path];
        else
          key = this._unnamedNode.ac();
      }
      else
        key = columns.AddExternalSheet(path);

      CacheNode node = columns.a(key);
      if (path == null)
        node.a(true);

      // The sheet is added first, and the index looked up afterwards is stored with the key in the
      // new entry.
      node.ag().b(sheet);
      int num = node.ag().a(sheet);
      return this.List.Add(new SharedFormula(GetOwner(), this, key, num));
    }

    internal bool Contains(string path)
    {
      if (path == null)
      {
        return this._unnamedNode != null;
      }

      return this.hashtable.Contains(path);
    }

    internal void CopyFrom(EntryCollection3 source)
    {
      if (source._unnamedNode != null)
      {
        _unnamedNode = _Source.GetSupBooks().a(source._unnamedNode.ac());
      }

      ArrayList innerList = source.InnerList;
      ArrayList innerList1 = this.InnerList;
      int i = 0;
      int count = innerList.Count;
      while (i < count)
      {
        // Each entry is recreated for this collection and appended to InnerList directly rather
        // than through List.
        SharedFormula formula = (SharedFormula)((SharedFormula)innerList[i]).CreateShared(this);
        innerList1.Add(formula);
        ++i;
      }
    }

    private void OnInserted(object sender, ItemChangedEventArgs e)
    {
      CacheNode node = (CacheNode)e.Value;
      // Nodes that fail either check are skipped and never become reusable by path.
      if (node.aa())
        return;

      if (!node.q())
        return;

      string str1 = node.ae();
      if (str1 == null)
      {
        this._unnamedNode = node;
        return;
      }

      // The value compared here equals SelfReference, and such nodes get no hashtable entry;
      // Hashtable.Add throws if the path is already present.
      if (str1 != "\x0001")
        this.hashtable.Add(str1, node.ac());
    }

    internal void RemoveAt2(int index)
    {
      if (index < 0)
      {
        throw new ArgumentOutOfRangeException(nameof (index), (object) index, nameof (index));
      }
    
      // The index must lie between 0 and Count - 1. The entry's formula index is then removed from
      // the list reached through the node for its target key.
      if (index <= this.Count - 1)
      {
        SharedFormula formula = (SharedFormula)this.List[index];
        CacheNode node = this._Source.GetSupBooks().a(formula.GetTargetProxy());
        node.ag().RemoveAt(formula.GetFormulaIndex());
      }
      else
        throw new ArgumentOutOfRangeException(nameof (index), (object) index, nameof (index));
    }

    private void Initialize()
    {
      this._Source = this.FindAncestor(typeof (Document2)) as Document2;
      if (this._Source == null)
        throw new ArgumentNullException();
    }

    internal SharedFormula this[int index]
    {
      get { return (SharedFormula)this.List[index]; }
    }
  }
}
