/*
 * Holds a document's external workbook references as CacheNode entries, each told its list
 * position when added. When an insert completes, an external node with a file name is also cached
 * by full file name in keyCache and by short name in nameCache, so string lookups skip a scan.
 * Entries arrive through the Add overloads, AddExternalSheet, AddAddIn, Merge or the two Load
 * methods, and some of these also register a sheet range with the Document2 ancestor found at
 * construction. Serialize writes the nodes back in list order.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;


internal class ColumnCollection : ObservableList
{
    /// <summary>
    /// Used as both ends of a registered range when a reference has no sheets to point at.
    /// </summary>
    private const int maxExternalIndex = 65534;
    internal const string Separator = " ";
    private const int defaultExternalIndex = 32746;

    private Document2 references;
    /// <summary>
    /// Short name to node; the first node with a given short name keeps the entry.
    /// </summary>
    private Dictionary<string, CacheNode> nameCache;
    /// <summary>
    /// Full file name to node, filled only for external, non-self nodes that have a file name.
    /// </summary>
    private Dictionary<string, CacheNode> keyCache;

    public ColumnCollection(OwnerContext parent, object owner) : base(parent, owner)
    {
        this.nameCache = new Dictionary<string, CacheNode>();
        this.keyCache = new Dictionary<string, CacheNode>();

        Construct();
    }

    /// <summary>
    /// The position is set before the insert so the node knows it at once; OnInsertComplete then
    /// sets the same value from the new count.
    /// </summary>
    public int Add(CacheNode reference)
    {
        reference.SetIndex(List.Count);

        return List.Add(reference);
    }

    /// <summary>
    /// A null path stays null, so the node gets no file name and no cache entry. The range covers
    /// every sheet, for example 3 sheets give 0 to 2, while no sheets give 65534 at both ends.
    /// </summary>
    public int AddExternalSheet(string path)
    {
        CacheNode reference;
        string fileName;
        int index;
        int sheetCount;
        int first;
        int last;

        reference = new CacheNode(GetOwner(), this);
        reference.SetSelfReference(false);

        if (path == null)
            fileName = path;
        else
            fileName = Path.GetFullPath(path);

        reference.SetFileName(fileName);
        index = Add(reference);
        sheetCount = reference.GetSheetCount();

        first = sheetCount == 0 ? maxExternalIndex : 0;
        last = sheetCount == 0 ? maxExternalIndex : sheetCount - 1;

        references.AddReference(index, first, last);

        return index;
    }

    /// <summary>
    /// The path is joined to the name with no separator, so it must already end with one. No range
    /// is registered with the document here, and a null sheet list counts as zero sheets.
    /// </summary>
    public int Add(string path, string name, List<string> sheetNames, string[] definedNames)
    {
        CacheNode reference;
        string fileName;
        int index;

        if (name == null || name.Length == 0)
            throw new ArgumentOutOfRangeException(Module.Decode("", 5));

        reference = new CacheNode(GetOwner(), this);
        reference.SetSelfReference(false);

        if (path == null)
            fileName = name;
        else
            fileName = path + name;

        reference.SetFileName(fileName);
        index = Add(reference);

        reference.SetSheetCount(sheetNames != null ? sheetNames.Count : 0);
        reference.SetSheetNames(sheetNames);
        reference.SetDefinedNames(definedNames);

        return index;
    }

    /// <summary>
    /// Maps each position in other to the local position that stands for it: a self reference goes
    /// to the local self reference when one exists, a cached file name goes to the existing node's
    /// ItemCount value, and anything else is copied and appended. Merging two unknown external
    /// nodes into a collection of two maps 0 to 2 and 1 to 3.
    /// </summary>
    public Hashtable Merge(ColumnCollection other)
    {
        if (other == null)
            throw new ArgumentNullException(Module.Decode("", 18));

        Hashtable map = new Hashtable();
        int selfIndex = IndexOfSelf();

        for (int i = 0; i < other.Count; i++)
        {
            CacheNode reference = other[i];
            int localIndex;
            CacheNode existing = this[reference.GetFileName()];

            if (reference.IsSelfReference() && selfIndex >= 0)
            {
                localIndex = selfIndex;
            }
            else if (existing != null)
            {
                localIndex = existing.ItemCount();
            }
            else
            {
                reference = (CacheNode)reference.Convert(this);
                localIndex = Add(reference);
            }

            map.Add(i, localIndex);
        }

        return map;
    }

    /// <summary>
    /// An add-in has no sheets, so its range is 65534 at both ends, and it carries one registered
    /// name whose packet gets defaultExternalIndex as flags.
    /// </summary>
    public int AddAddIn(string name)
    {
        CacheNode reference;
        ItemCollection4 names;
        ChangeNotifier notifier;
        int index;
        int nameIndex;

        reference = new CacheNode(GetOwner(), this);
        reference.SetSelfReference(false);
        reference.SetFileName(name);
        index = Add(reference);
        reference.SetSheetCount(0);

        references.AddReference(index, maxExternalIndex, maxExternalIndex);

        names = reference.GetNames();
        nameIndex = names.RegisterName(Module.Decode("", 14));
        notifier = names[nameIndex];
        notifier.GetOwnerProxy().SetFlags((ushort)defaultExternalIndex);

        return index;
    }

    public bool ContainsName(string name)
    {
        for (int i = 0; i < Count; i++)
        {
            if (this[i].GetNames().ContainsKey(name))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Stops at the first node that knows the name and registers a no-sheet range for it, returning
    /// the document's index through referenceIndex. On a miss, nameIndex holds the last node's
    /// lookup result, or stays untouched when the collection is empty.
    /// </summary>
    public bool FindName(string name, ref int referenceIndex, ref int nameIndex)
    {
        for (int i = 0; i < Count; i++)
        {
            CacheNode reference = this[i];
            nameIndex = reference.GetNames().GetIndexByName(name);

            if (nameIndex >= 0)
            {
                referenceIndex = references.AddReference(reference.ItemCount(), maxExternalIndex, maxExternalIndex);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The key is built the same way Add builds a file name; a miss appends a node with no sheets
    /// and no defined names.
    /// </summary>
    internal CacheNode GetOrAdd(string name, string path)
    {
        string key;

        if (name == null || name.Length == 0)
            throw new ArgumentOutOfRangeException(Module.Decode("", 15));

        if (path == null)
            key = name;
        else
            key = path + name;

        if (keyCache.ContainsKey(key))
            return keyCache[key];

        return this[Add(path, name, null, null)];
    }

    /// <summary>
    /// Searches short names only; an unknown name gives null, while a null or empty one throws.
    /// </summary>
    public CacheNode GetByName(string name)
    {
        CacheNode reference;

        if (name == null)
            throw new ArgumentNullException(Module.Decode("", 9));

        if (name.Length == 0)
            throw new ArgumentException(Module.Decode("", 9));

        nameCache.TryGetValue(name, out reference);

        return reference;
    }

    public int IndexOfSelf()
    {
        for (int i = 0; i < List.Count; i++)
        {
            if (((CacheNode)List[i]).IsSelfReference())
                return i;
        }

        return -1;
    }

    /// <summary>
    /// Returns the first node holding the name together with that name's index in it, or -1 for
    /// both.
    /// </summary>
    public int IndexOfName(string name, out int nameIndex)
    {
        nameIndex = -1;

        for (int i = 0; i < Count; i++)
        {
            int found = this[i].GetNames().GetIndexByName(name);

            if (found != -1)
            {
                nameIndex = found;
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Each call refreshes the self reference's sheet count to sheets plus charts, so 3 sheets and
    /// 1 chart give 4. A new self node is appended at the end and, being a self reference, stays
    /// out of both caches.
    /// </summary>
    public int GetOrAddSelf()
    {
        for (int i = 0; i < Count; i++)
        {
            CacheNode reference = this[i];

            if (reference.IsSelfReference())
            {
                reference.SetSheetCount((ushort)(references.GetSheets().Count + references.GetCharts().Count));
                return i;
            }
        }

        CacheNode self = new CacheNode(GetOwner(), this);
        self.SetIndex(List.Count);
        self.SetSelfReference(true);
        self.SetSheetCount((ushort)(references.GetSheets().Count + references.GetCharts().Count));
        List.Add(self);

        return Count - 1;
    }

    /// <summary>
    /// Dictionary.Add throws when a second external node arrives with the same file name.
    /// </summary>
    protected override void OnInsertComplete(int index, object value)
    {
        base.OnInsertComplete(index, value);

        CacheNode reference = (CacheNode)value;
        reference.SetIndex(List.Count - 1);

        if (reference.IsSelfReference() || !reference.IsExternal())
            return;

        string key = reference.GetFileName();

        if (key == null || key == Module.Decode("", 7))
            return;

        keyCache.Add(key, reference);

        string name = reference.GetShortName();

        if (!nameCache.ContainsKey(name))
            nameCache.Add(name, reference);
    }

    /// <summary>
    /// Each node's Load consumes its own records and returns where the next begins; the result is
    /// the first index that is not an ExternalBook record.
    /// </summary>
    public int Load(RecordBase2[] records, int index)
    {
        if (records == null)
            throw new ArgumentNullException(Module.Decode("", 6));

        if (index < 0 || index > records.Length - 1)
            throw new ArgumentOutOfRangeException(Module.Decode("", 6), index, Module.Decode("", 6));

        while (records[index].GetKind() == RecordKind2.ExternalBook)
        {
            CacheNode reference = new CacheNode(GetOwner(), this);
            reference.SetIndex(InnerList.Count);
            index = reference.Load(records, index);
            Add(reference);
        }

        return index;
    }

    public void Load(RecordReader reader, IBlockWriter writer)
    {
        if (reader == null)
            throw new ArgumentNullException(Module.Decode("", 0));

        RecordKind2 kind = reader.PeekRecord();

        while (kind == RecordKind2.ExternalBook)
        {
            CacheNode reference = new CacheNode(GetOwner(), this);
            reference.Load(reader, writer);
            Add(reference);
            kind = reader.PeekRecord();
        }
    }

    public void Serialize(ItemCollection2 serializer)
    {
        if (serializer == null)
            throw new ArgumentNullException(Module.Decode("", 2));

        for (int i = 0; i < Count; i++)
        {
            ((CacheNode)List[i]).Serialize(serializer);
        }
    }

    /// <summary>
    /// Construction fails without a Document2 ancestor, since range registration goes through it.
    /// </summary>
    private void Construct()
    {
        references = FindAncestor(typeof(Document2)) as Document2;

        if (references == null)
            throw new ArgumentNullException(Module.Decode("", 5));
    }

    /// <summary>
    /// Looks up full file names, not short names; null, empty or unknown keys give null.
    /// </summary>
    public CacheNode this[string key]
    {
        get
        {
            CacheNode reference;

            if (key == null || key.Length == 0)
                return null;

            keyCache.TryGetValue(key, out reference);

            return reference;
        }
    }

    public CacheNode this[int index]
    {
        get
        {
            if (index < 0 || index >= Count)
                throw new ArgumentOutOfRangeException(Module.Decode("", 15), index, Module.Decode("", 15));

            return (CacheNode)List[index];
        }
    }

    public Document2 Document
    {
        get { return references; }
    }

    internal Hashtable a(ColumnCollection other) { return this.Merge(other); }

    internal CacheNode a(int index) { return this[index]; }

}
