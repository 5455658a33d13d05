/*
 * Keeps a list of CursorItem entries and moves them to and from a sub-tree named by
 * CursorMarkerName inside a resource tree. LoadEntries clears the list, then reads one CursorItem
 * from every stream in that sub-tree and appends it. SaveEntries writes each item to its own
 * stream, named by the item's id, in list order. CreateItem builds an item for a cell range and
 * registers it. Every stream, reader, writer and the sub-tree itself is disposed in nested finally
 * blocks, innermost first, even when reading or writing throws.
 */
using Valrozo.Documents.Xlsx;
using System;
using System.IO;
using System.Reflection;

[DefaultMember("Item")]
internal class CursorRecordSet : ObservableList, IValueConverter, ICursorStore
{
    /// <summary>
    /// This is the name of the sub-tree that holds one stream per item. LoadEntries returns with an
    /// empty list when the tree lacks it.
    /// </summary>
    internal const string CursorMarkerName = "_SX_DB_CUR";
    /// <summary>A cache stream is named by its stream id in four hexadecimal digits ([MS-XLS] 2.1.7.2).</summary>
    private const string StreamNameFormat = "X4";

    public CursorRecordSet(OwnerContext owner, object parent) : base(owner, parent)
    {
    }

    public CursorRecordSet(OwnerContext owner, object parent, IResourceTree tree, IBlockWriter blockWriter) : base(owner, parent)
    {
        LoadEntries(tree, blockWriter);
    }

    public void Register(CursorItem item)
    {
        // The value List.Add returns is handed to the item once the item is in the list; for an
        // IList, that value is the new entry's position.
        item.a(List.Add((object) item));
    }

    public CursorItem CreateItem(CellRange range)
    {
        CursorItem item;
        if (range == null)
        {
            throw new ArgumentNullException(nameof(range));
        }
        item = new CursorItem(GetOwner(), this, range);
        Register(item);
        return item;
    }

    private void AddEntry(string name, CursorItem item)
    {
        List.Add(item);
    }

    public void LoadEntries(IResourceTree tree, IBlockWriter blockWriter)
    {
        if (tree == null)
        {
            throw new ArgumentNullException(nameof(tree));
        }
        // Clearing first means a tree without the marker leaves the set empty instead of keeping
        // earlier entries.
        Clear();
        if (!tree.Contains(CursorMarkerName))
        {
            return;
        }
        IResourceTree folder = tree.OpenTree(CursorMarkerName);
        try
        {
            // Items are appended in the order StreamNames returns, so that order decides each
            // item's index.
            string[] names = folder.StreamNames();
            for (int i = 0; i < names.Length; i++)
            {
                string name = names[i];
                ArchiveStream entryStream = folder.OpenStream(name);
                try
                {
                    RecordReader reader = new RecordReader((Stream) entryStream);
                    try
                    {
                        CursorItem item = new CursorItem(GetOwner(), this, reader, blockWriter);
                        AddEntry(name, item);
                    }
                    finally
                    {
                        ((IDisposable) reader).Dispose();
                    }
                }
                finally
                {
                    entryStream?.Dispose();
                }
            }
        }
        finally
        {
            folder?.Dispose();
        }
    }

    public void SaveEntries(IResourceTree tree, IStreamWriter streamWriter)
    {
        if (tree == null)
        {
            throw new ArgumentNullException(nameof(tree));
        }
        int count = Count;
        // An empty set returns before CreateTree, so no empty sub-tree is created.
        if (count == 0)
        {
            return;
        }
        IResourceTree folder = tree.CreateTree(CursorMarkerName);
        try
        {
            for (int i = 0; i < count; i++)
            {
                CursorItem item = (CursorItem) List[i];
                ushort id = item.s();
                // For example, an id of 26 gives the stream name "001A".
                string name = id.ToString(StreamNameFormat);
                ArchiveStream entryStream = folder.CreateStream(name);
                try
                {
                    // A fresh collection is passed to item.a, then written by ObjectWriter into
                    // this item's own stream.
                    ItemCollection2 items = new ItemCollection2();
                    item.a(items);
                    ObjectWriter objectWriter = new ObjectWriter((Stream) entryStream);
                    try
                    {
                        objectWriter.WriteList(items, streamWriter);
                    }
                    finally
                    {
                        ((IDisposable) objectWriter).Dispose();
                    }
                }
                finally
                {
                    entryStream?.Dispose();
                }
            }
        }
        finally
        {
            folder?.Dispose();
        }
    }

    public CursorItem GetEntry(int index)
    {
        // Negative or too-large indexes throw here instead of reaching the list.
        if (index < 0 || index >= Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }
        return (CursorItem) List[index];
    }
}
