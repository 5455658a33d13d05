/*
 * Groups per-header ItemCollection7 nodes for one worksheet, each keyed by its RecordHeader in a
 * dictionary and also kept in the ordered base list. A collection is built empty or read from a
 * run of records, and it must have a Worksheet ancestor or construction throws. Region copies go
 * through PropagateDirty, which fits the target's nodes to the target area and then merges each
 * source node into the target node with the same header. Other public methods pass an array or
 * dictionary to every node in list order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

[System.Reflection.DefaultMember("Item")]
internal class NodeCollection3 : ObservableList
{
    /// <summary>
    /// Mirrors base.List by header. Every add path writes to both, so header lookups use this map
    /// and positional access uses the list.
    /// </summary>
    private Dictionary<RecordHeader, ItemCollection7> nodes;
    private Worksheet worksheet;

    public NodeCollection3(OwnerContext owner, object tag) : base(owner, tag)
    {
        this.nodes = new Dictionary<RecordHeader, ItemCollection7>();
        // Runs in every constructor, so a collection with no Worksheet ancestor is never built.
        this.ResolveWorksheet();
    }

    public NodeCollection3(OwnerContext owner, object tag, List<RecordBase2> records, ref int index) : this(owner, tag)
    {
        // The index is passed by reference, so the caller carries on reading at the first record
        // this collection did not consume.
        this.LoadNodes(records, ref index);
    }

    /// <summary>The data validations read from a sheet's kept records, from <paramref name="index"/> on.</summary>
    public NodeCollection3(OwnerContext owner, object tag, ItemCollection8 records, ref int index) : this(owner, tag, NodeCollection3.ToList(records), ref index)
    {
    }

    /// <summary>
    /// Casts each element through IList. An element that is not a RecordBase2 throws
    /// InvalidCastException.
    /// </summary>
    private static List<RecordBase2> ToList(ItemCollection8 records)
    {
        List<RecordBase2> list = new List<RecordBase2>(records.Count);
        for (int i = 0; i < records.Count; i++)
        {
            list.Add((RecordBase2)((IList)records)[i]);
        }
        return list;
    }

    /// <summary>
    /// Goes through GetOrAddNode, so asking twice for the same header returns the same node.
    /// </summary>
    internal ItemCollection7 CreateCollection(RecordHeader header)
    {
        return this.GetOrAddNode(header);
    }

    /// <summary>
    /// When a node with an equal header is already stored, that node is returned and the argument
    /// is not added. Callers should use the return value.
    /// </summary>
    public ItemCollection7 AddNode(ItemCollection7 node)
    {
        RecordHeader key = node.Header();
        if (this.nodes.ContainsKey(key))
        {
            return this.nodes[key];
        }
        this.nodes.Add(key, node);
        base.List.Add(node);
        return node;
    }

    public ItemCollection7 GetOrAddNode(RecordHeader header)
    {
        if (this.nodes.ContainsKey(header))
        {
            return this.nodes[header];
        }
        // A new node starts empty, is bound to this collection and goes at the end of the list.
        ItemCollection7 item = new ItemCollection7(this.GetOwner(), this, header);
        this.nodes.Add(header, item);
        base.List.Add(item);
        return item;
    }

    private void MergeNode(ItemCollection7 source, int sourceRow, int sourceColumn, int targetRow, int targetColumn, int rowCount, int columnCount)
    {
        ItemCollection7 target;
        // A clone of the header is the key, so the target node does not share the source's header
        // object.
        RecordHeader key = (RecordHeader) source.Header().Clone();
        bool created = false;
        if (!this.nodes.TryGetValue(key, out target))
        {
            target = new ItemCollection7(this.GetOwner(), this, key);
            created = true;
        }
        target.MergeFrom(source, sourceRow, sourceColumn, targetRow, targetColumn, rowCount, columnCount);
        // A node created here is registered only if the merge left it with items, so copying an
        // empty area adds no empty group.
        if (created && target.Count > 0)
        {
            this.AddNode(target);
        }
    }

    public override object Convert(object target)
    {
        NodeCollection3 copy = (NodeCollection3) base.Convert(target);
        // Fills the copy's header map from its list so both kinds of lookup agree. Two list
        // entries with equal headers would make Dictionary.Add throw ArgumentException.
        ArrayList innerList = copy.InnerList;
        int num = 0;
        int count = innerList.Count;
        while (num < count)
        {
            ItemCollection7 node = (ItemCollection7) innerList[num];
            copy.nodes.Add(node.Header(), node);
            num++;
        }
        return copy;
    }

    internal void PropagateDirty(NodeCollection3 target, int sourceRow, int sourceColumn, int targetRow, int targetColumn, int rowCount, int columnCount, bool applyBounds)
    {
        if (target == null)
        {
            throw new ArgumentNullException(Module.Decode("", 9));
        }
        if (target != this)
        {
            // Positions are 1-based and become 0-based rectangles one narrower than the size.
            // sourceRow 3, sourceColumn 2, rowCount 4, columnCount 5 gives Rectangle(1, 2, 4, 3).
            Rectangle[] sourceRegions = new Rectangle[] { new Rectangle(sourceColumn - 1, sourceRow - 1, columnCount - 1, rowCount - 1) };
            Rectangle[] targetRegions = new Rectangle[] { new Rectangle(targetColumn - 1, targetRow - 1, columnCount - 1, rowCount - 1) };
            // The target's own nodes are fitted to the target area before any source node is
            // merged in.
            target.ApplyRegions(targetRegions);
            foreach (ItemCollection7 node in this.nodes.Values)
            {
                target.MergeNode(node, sourceRow, sourceColumn, targetRow, targetColumn, rowCount, columnCount);
                if (applyBounds)
                {
                    // The source node gets the source area only after it has been merged into the
                    // target.
                    node.ApplyBounds(sourceRegions);
                }
            }
        }
        else
        {
            // Copying within one collection goes through an empty temporary. The second call uses
            // the target position as both source and target, because the temporary already holds
            // the data there.
            NodeCollection3 copy = new NodeCollection3(this.GetOwner(), this.GetTag());
            this.PropagateDirty(copy, sourceRow, sourceColumn, targetRow, targetColumn, rowCount, columnCount, applyBounds);
            copy.PropagateDirty(this, targetRow, targetColumn, targetRow, targetColumn, rowCount, columnCount, applyBounds);
        }
    }

    /// <summary>
    /// Searches the nodes in list order and returns the first match, or null when no node has the
    /// key.
    /// </summary>
    public CellView2 FindSlot(long key)
    {
        CellView2 view;
        int num = 0;
        int count = base.Count;
        while (num < count)
        {
            if ((view = this.GetNodeAt(num).FindByKey(key)) != null)
            {
                return view;
            }
            num++;
        }
        return null;
    }

    public CellView2 FindSlotByCoords(int row, int column)
    {
        // The column is passed first and the row second, so the key matches what FindByKey
        // expects.
        long key = CellRange2.ToLinearIndex(column, row);
        return this.FindSlot(key);
    }

    public void SetFlags(bool[] flags)
    {
        ArrayList innerList = base.InnerList;
        int num = 0;
        int count = innerList.Count;
        while (num < count)
        {
            ((ItemCollection7) innerList[num]).ApplyFlags(flags);
            num++;
        }
    }

    /// <summary>
    /// Reads consecutive groups, each starting with a RecordHeader. It stops at the first other
    /// record and leaves index pointing at it. An index equal to the count reads nothing.
    /// </summary>
    public void LoadNodes(List<RecordBase2> records, ref int index)
    {
        if (records == null)
        {
            throw new ArgumentNullException(Module.Decode("", 15));
        }
        int count = records.Count;
        if (index < 0)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 15), index, Module.Decode("", 15));
        }
        if (index > count)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 15), index, Module.Decode("", 15));
        }
        while (index < count)
        {
            RecordHeader key = records[index] as RecordHeader;
            if (key == null)
            {
                return;
            }
            // The node's constructor advances index past its group, and the loop continues from
            // there.
            ItemCollection7 item = new ItemCollection7(this.GetOwner(), this, records, ref index);
            base.List.Add(item);
            // A repeated header replaces the map entry, while the earlier node stays in the list.
            this.nodes[key] = item;
        }
    }

    /// <summary>
    /// Every node receives the same region array. PropagateDirty uses this to fit the target before
    /// merging.
    /// </summary>
    public void ApplyRegions(Rectangle[] regions)
    {
        int num = 0;
        int count = base.Count;
        while (num < count)
        {
            this.GetNodeAt(num).ApplyBounds(regions);
            num++;
        }
    }

    private void ResolveWorksheet()
    {
        // The as cast turns a missing or non-Worksheet ancestor into null, which then throws.
        this.worksheet = base.FindAncestor(typeof(Worksheet)) as Worksheet;
        if (this.worksheet == null)
        {
            throw new ArgumentNullException(Module.Decode("", 1));
        }
    }

    /// <summary>
    /// Each node rebuilds its index from the same array, in list order.
    /// </summary>
    public void ScanIndices(int[] indices)
    {
        if (indices == null)
        {
            throw new ArgumentNullException(Module.Decode("", 11));
        }
        int num = 0;
        int count = base.Count;
        while (num < count)
        {
            ((ItemCollection7) base.InnerList[num]).RebuildIndex(indices);
            num++;
        }
    }

    /// <summary>
    /// The same dictionary is handed to every node.
    /// </summary>
    public void ApplyDictionary(IDictionary values)
    {
        if (values == null)
        {
            throw new ArgumentNullException(Module.Decode("", 3));
        }
        int num = 0;
        int count = base.Count;
        while (num < count)
        {
            ((ItemCollection7) base.InnerList[num]).ApplyDictionary(values);
            num++;
        }
    }

    /// <summary>
    /// The same offsets array is handed to every node.
    /// </summary>
    public void ApplyIndices(int[] offsets)
    {
        ArrayList innerList = base.InnerList;
        int num = 0;
        int count = innerList.Count;
        while (num < count)
        {
            ((ItemCollection7) innerList[num]).ApplyOffsets(offsets);
            num++;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public ItemCollection7 GetNodeAt(int index)
    {
        if (index < 0)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 0), index, Module.Decode("", 0));
        }
        if (index > base.Count)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 0), index, Module.Decode("", 0));
        }
        return (ItemCollection7) base.List[index];
    }

    [System.Runtime.CompilerServices.SpecialName]
    public Document2 Container()
    {
        return this.worksheet.GetOwnerWorkbook();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public Worksheet Backend()
    {
        return this.worksheet;
    }
}
