/*
 * Keeps symbol entries indexed two ways, by integer index in a GroupedStore and by name in a
 * Hashtable, and Register is the only method that adds to them. The constructor seeds built-in
 * entries from builtInNames, and any new name requested through GetOrAddIndex gets the next index
 * above firstCustomIndex or above the last stored key. MapKeysToIndex and MapIdToIndex translate
 * indices from another table into this one by matching names, adding missing names here.
 * SelectItems and Save choose the records to write, and one RuleMatcher is created on first use
 * and shared with the entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

[DefaultMember("Item")]
internal partial class SymbolTable : ProxyWrapper
{
  /// <summary>
  /// New indexes from GetOrAddIndex start one above this value, or one above the last stored key if
  /// that is higher.
  /// </summary>
  private int firstCustomIndex = 163;
  /// <summary>
  /// RebuildNames maps position p to key p for p up to 22 and to key p + 14 from 23 on; e.g.
  /// position 28 is key 42.
  /// </summary>
  private string[] builtInNames = new string[36]
  {
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12),
    Module.Decode("", 12)
  };
  /// <summary>
  /// Name to SymbolEntry; a later Register with the same name replaces the earlier mapping.
  /// </summary>
  private Hashtable byName = new Hashtable();
  private RuleMatcher store;
  private GroupedStore<int, SymbolEntry> entries;

  public SymbolTable(OwnerContext owner, object parent)
    : base(owner, parent)
  {
    this.entries = new GroupedStore<int, SymbolEntry>();
    this.RebuildNames();
  }

  public void Add(RecordData data)
  {
    if (data == null)
      throw new ArgumentNullException(Module.Decode("", 12));
    SymbolEntry entry = new SymbolEntry(this.Owner(), (object) this, data);
    this.Register(entry);
  }

  internal void Add(int index, string name)
  {
    if (name == null || name.Length == 0)
      throw new ArgumentOutOfRangeException(Module.Decode("", 12));
    if (index < 0)
      throw new ArgumentOutOfRangeException(Module.Decode("", 12));
    this.Register(new SymbolEntry(this.Owner(), (object) this, index, name));
  }

  private int GetOrAddIndex(SymbolEntry entry)
  {
    if (entry == null)
      throw new ArgumentNullException(Module.Decode("", 11));
    return this.GetOrAddIndex(entry.GetTargetProxy());
  }

  private int GetOrAddIndex(RecordData data)
  {
    if (data == null)
      throw new ArgumentNullException(Module.Decode("", 15));
    string name = data.GetName();
    return this.GetOrAddIndex(name);
  }

  public Dictionary<int, int> MapKeysToIndex(IDictionary keys, SymbolTable source)
  {
    if (keys == null)
      throw new ArgumentNullException(Module.Decode("", 1));
    if (source == null)
      throw new ArgumentNullException(Module.Decode("", 1));
    Dictionary<int, int> dictionary = new Dictionary<int, int>();
    // Each key must be an int naming an index in source; the result maps that source index to the
    // index the same name has here, adding the name when missing.
    foreach (int key in keys.Keys)
    {
      SymbolEntry entry = source.GetByIndex(key);
      int id = this.GetOrAddIndex(entry);
      dictionary.Add(key, id);
    }
    return dictionary;
  }

  public void Reset()
  {
    // Clears both lookups without reseeding the built-in entries and keeps the cached RuleMatcher.
    this.entries.Clear();
    this.byName.Clear();
  }

  public bool ContainsIndex(int index)
  {
    return this.entries.Exist(index);
  }

  public bool ContainsName(string name)
  {
    if (name == null || name.Length == 0)
      return false;
    return this.byName.Contains((object) name);
  }

  public int GetOrAddIndex(string name)
  {
    if (name == null)
      throw new ArgumentNullException(Module.Decode("", 17));
    if (name.Length == 0)
      throw new ArgumentException(Module.Decode("", 17));
    // An existing name returns its stored index, so repeated calls with one name add only one
    // entry.
    if (this.ContainsName(name))
      return ((SymbolEntry) this.byName[(object) name]).Index();
    int count = this.entries.Count();
    // Trace: a last key of 49 is raised to 163 and incremented to 164; a last key of 170 gives
    // 171.
    int index = this.entries.GetKeyAt(count - 1);
    if (index < this.firstCustomIndex)
      index = this.firstCustomIndex;
    ++index;
    RecordData data = (RecordData) RecordFactory2.Create(RecordKind2.Symbol);
    data.SetName(name);
    data.SetIndex(index);
    this.Add(data);
    return index;
  }

  public int IndexOf(string name)
  {
    // Falls back to GetOrAddIndex, so an unknown name is added rather than reported missing.
    SymbolEntry entry = this.byName[(object) name] as SymbolEntry;
    if (entry != null)
      return entry.Index();
    return this.GetOrAddIndex(name);
  }

  public IEnumerator<KeyValuePair<int, SymbolEntry>> GetOwnerProxy()
  {
    return this.entries.GetEnumerator();
  }

  public ArrayList SelectItems(SerializationContext context)
  {
    ArrayList arrayList = new ArrayList();
    // Default2 takes the eight fixed records unconditionally; any other context takes only those
    // whose name differs from the builtInNames entry at its position, e.g. key 42 against position
    // 28.
    if (context == SerializationContext.Default2)
    {
      arrayList.Add((object) this.GetByIndex(5).GetTargetProxy());
      arrayList.Add((object) this.GetByIndex(6).GetTargetProxy());
      arrayList.Add((object) this.GetByIndex(7).GetTargetProxy());
      arrayList.Add((object) this.GetByIndex(8).GetTargetProxy());
      arrayList.Add((object) this.GetByIndex(42).GetTargetProxy());
      arrayList.Add((object) this.GetByIndex(41).GetTargetProxy());
      arrayList.Add((object) this.GetByIndex(44).GetTargetProxy());
      arrayList.Add((object) this.GetByIndex(43).GetTargetProxy());
    }
    else
    {
      if (this.GetByIndex(5).Key() != this.builtInNames[5])
        arrayList.Add((object) this.GetByIndex(5).GetTargetProxy());
      if (this.GetByIndex(6).Key() != this.builtInNames[6])
        arrayList.Add((object) this.GetByIndex(6).GetTargetProxy());
      if (this.GetByIndex(7).Key() != this.builtInNames[7])
        arrayList.Add((object) this.GetByIndex(7).GetTargetProxy());
      if (this.GetByIndex(8).Key() != this.builtInNames[8])
        arrayList.Add((object) this.GetByIndex(8).GetTargetProxy());
      if (this.GetByIndex(42).Key() != this.builtInNames[28])
        arrayList.Add((object) this.GetByIndex(42).GetTargetProxy());
      if (this.GetByIndex(41).Key() != this.builtInNames[27])
        arrayList.Add((object) this.GetByIndex(41).GetTargetProxy());
      if (this.GetByIndex(44).Key() != this.builtInNames[30])
        arrayList.Add((object) this.GetByIndex(44).GetTargetProxy());
      if (this.GetByIndex(43).Key() != this.builtInNames[29])
        arrayList.Add((object) this.GetByIndex(43).GetTargetProxy());
    }
    // Entries stored after the one keyed 49, the last seeded key, are appended too; a negative
    // position or key 49 in the last position adds none.
    int last = this.entries.Find(49);
    int count = this.entries.Count();
    if (last < 0 || last >= count - 1)
      return arrayList;
    for (int index = last + 1; index < count; ++index)
      arrayList.Add((object) this.entries.GetValueAt(index).GetTargetProxy());
    return arrayList;
  }

  public void RebuildNames()
  {
    // One record is reused for every position, and a clone is added only where the key is not yet
    // stored, so existing entries keep their names.
    RecordData data = (RecordData) RecordFactory2.Create(RecordKind2.Symbol);
    int key = 0;
    for (int index = 0; index < this.builtInNames.Length; ++index)
    {
      data.SetIndex(key);
      data.SetName(this.builtInNames[index]);
      if (!this.entries.Exist(data.GetIndex()))
        this.Add((RecordData) data.Clone());
      // After key 22 the key becomes 37, so positions 23 through 35 get keys 37 through 49.
      if (key == 22)
        key = 36;
      ++key;
    }
  }

  public Dictionary<int, int> MapIdToIndex(SymbolTable source)
  {
    if (source == null)
      throw new ArgumentNullException(Module.Decode("", 4));
    Dictionary<int, int> dictionary = new Dictionary<int, int>();
    GroupedStore<int, SymbolEntry> sourceEntries = source.entries;
    int count = source.Count();
    // Walks source by position; each source index maps to the index its name has here, adding
    // names this table lacks.
    for (int index = 0; index < count; ++index)
    {
      SymbolEntry entry = sourceEntries.GetValueAt(index);
      int num1 = entry.Index();
      int num2 = this.GetOrAddIndex(entry);
      dictionary.Add(num1, num2);
    }
    return dictionary;
  }

  private void Register(SymbolEntry entry)
  {
    if (entry == null)
      throw new ArgumentNullException(Module.Decode("", 7));
    // The same entry goes into both lookups, so a name found in byName reports the index it was
    // stored under.
    this.entries.Set(entry.Index(), entry);
    this.byName[(object) entry.Key()] = (object) entry;
  }

  public void Save(ItemCollection2 collection)
  {
    if (collection == null)
      throw new ArgumentNullException(Module.Decode("", 7));
    // Always writes the Default2 selection, so the eight fixed records are written even when their
    // names are unchanged.
    collection.AddFromCollection((ICollection) this.SelectItems(SerializationContext.Default2));
  }

  [SpecialName]
  public int Count()
  {
    return this.entries.Count();
  }

  [SpecialName]
  public bool IsReadOnly()
  {
    return this.entries.IsReadOnly();
  }

  [SpecialName]
  public bool IsSynchronized()
  {
    return false;
  }

  [SpecialName]
  public bool HasEntries()
  {
    return this.entries.HasEntries();
  }

  [SpecialName]
  public SymbolEntry Find(string name)
  {
    return this.byName[(object) name] as SymbolEntry;
  }

  [SpecialName]
  public RuleMatcher GetStore()
  {
    // Created on first use and then reused, so entries that attach to this table share one
    // matcher.
    if (this.store == null)
      this.store = new RuleMatcher(this.Owner(), this);
    return this.store;
  }
}
