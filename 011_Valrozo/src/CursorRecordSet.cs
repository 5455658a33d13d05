using Valrozo.Documents.Xlsx;
using System;
using System.IO;
using System.Reflection;

[DefaultMember("Item")]
internal class CursorRecordSet : ObservableList, IValueConverter, ICursorStore
{
    internal const string CursorMarkerName = "_SX_DB_CUR";

    public CursorRecordSet(OwnerContext owner, object parent) : base(owner, parent)
    {
    }

    public CursorRecordSet(OwnerContext owner, object parent, IResourceTree tree, IBlockWriter blockWriter) : base(owner, parent)
    {
        LoadEntries(tree, blockWriter);
    }

    public void Register(CursorItem item)
    {
        item.a(List.Add((object) item));
    }

    public CursorItem CreateItem(CellRange range)
    {
        CursorItem item;
        if (range == null)
        {
            throw new ArgumentNullException(InternalData.NumericValueRef);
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
            throw new ArgumentNullException(InternalData.DateValueRef);
        }
        Clear();
        if (!tree.a(InternalData.TextField))
        {
            return;
        }
        IResourceTree folder = tree.g(InternalData.TextField);
        try
        {
            string[] names = folder.d();
            for (int i = 0; i < names.Length; i++)
            {
                string name = names[i];
                ArchiveStream entryStream = folder.h(name);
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
            throw new ArgumentNullException(InternalData.OleObject);
        }
        int count = Count;
        if (count == 0)
        {
            return;
        }
        IResourceTree folder = tree.c(InternalData.TextField);
        try
        {
            for (int i = 0; i < count; i++)
            {
                CursorItem item = (CursorItem) List[i];
                ushort id = item.s();
                string name = id.ToString(InternalData.BooleanField);
                ArchiveStream entryStream = folder.d(name);
                try
                {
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
        if (index < 0 || index >= Count)
        {
            throw new ArgumentOutOfRangeException(InternalData.DateValueRef);
        }
        return (CursorItem) List[index];
    }
}
