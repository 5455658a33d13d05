/*
 * Defines ResourceDirectory subclasses, each with one constructor that passes an existing
 * ChartBlock straight to the base and another that builds from a SequenceHelpers chunk set
 * specific to that class. ColumnCollection and RowCollection also override AddNamedEntry. It
 * parses a declaration from a second chunk set and appends a named entry whose range matches its
 * position in the list.
 */
using Valrozo.Documents.Spreadsheets;
internal class SelectionList : ResourceDirectory
{
    public SelectionList(ChartBlock block, ResourceContext context)
        : base(block, context) { }

    public SelectionList(ResourceContext context)
        : base(SequenceHelpers.ChunkSetP(), context)
    {
        // Clear runs after the base constructor has consumed the chunk set, so a directory built
        // from a context alone starts with no entries; the same step follows in every class below.
        Entries().Clear();
    }
}

internal class FilterList : ResourceDirectory
{
    public FilterList(ChartBlock block, ResourceContext context)
        : base(block, context) { }

    public FilterList(ResourceContext context)
        : base(SequenceHelpers.ChunkSetO(), context)
    {
        Entries().Clear();
    }
}

internal class SortList : ResourceDirectory
{
    public SortList(ChartBlock block, ResourceContext context)
        : base(block, context) { }

    public SortList(ResourceContext context)
        : base(SequenceHelpers.ChunkSetJ(), context)
    {
        Entries().Clear();
    }
}

internal class GroupList : ResourceDirectory
{
    public GroupList(ChartBlock block, ResourceContext context)
        : base(block, context) { }

    public GroupList(ResourceContext context)
        : base(SequenceHelpers.ChunkSetK(), context)
    {
        Entries().Clear();
    }
}

internal class LayoutList : ResourceDirectory
{
    public LayoutList(ChartBlock block, ResourceContext context)
        : base(block, context) { }

    public LayoutList(ResourceContext context)
        : base(SequenceHelpers.ChunkSetN(), context)
    {
        Entries().Clear();
    }
}

internal class StyleList : ResourceDirectory
{
    public StyleList(ChartBlock block, ResourceContext context)
        : base(block, context) { }

    public StyleList(ResourceContext context)
        : base(SequenceHelpers.ChunkSetM(), context)
    {
        Entries().Clear();
    }
}

internal class MarkerList : ResourceDirectory
{
    public MarkerList(ChartBlock block, ResourceContext context)
        : base(block, context) { }

    public MarkerList(ResourceContext context)
        : base(SequenceHelpers.ChunkSetL(), context)
    {
        Entries().Clear();
    }
}

internal class TagList2 : ResourceDirectory
{
    public TagList2(ChartBlock block, ResourceContext context)
        : base(block, context) { }

    public TagList2(ResourceContext context)
        : base(SequenceHelpers.ChunkSetQ(), context)
    {
        Entries().Clear();
    }
}

internal class ColumnCollection : ResourceDirectory
{
    public ColumnCollection(ChartBlock block, ResourceContext context)
        : base(block, context) { }

    public ColumnCollection(ResourceContext context)
        : base(SequenceHelpers.ChunkSetU(), context)
    {
        Entries().Clear();
    }

    public override void AddNamedEntry(string name)
    {
        TypeDeclaration declaration = null;
        // A new enumerator is taken over the chunk set on each call, so every added column is
        // parsed from the start of the same sequence.
        IdFilterEnumerator enumerator = new IdFilterEnumerator(SequenceHelpers.ChunkSetT().GetEnumerator());
        // MoveNext comes first so that Current holds the first filtered item, which TryParse
        // receives alongside the enumerator.
        enumerator.MoveNext();
        // If parsing fails, no entry is added and the name is not recorded.
        if (TypeDeclaration.TryParse(enumerator.Current, enumerator, out declaration))
        {
            ResourceEntry record = new ResourceEntry(declaration, this);
            record.Format(name);
            // Both range bounds are set to the count before the entry is added, so each entry's
            // range equals its index: the first gets 0,0 and the third 2,2. The ushort cast keeps
            // only the low 16 bits, so a count of 65536 would give 0.
            record.SetRange(null, (ushort)Entries().Count, (ushort)Entries().Count);

            Entries().Add(record);
        }
    }
}

internal class RowCollection : ResourceDirectory
{
    public RowCollection(ChartBlock block, ResourceContext context)
        : base(block, context) { }

    public RowCollection(ResourceContext context)
        : base(SequenceHelpers.ChunkSetS(), context)
    {
        Entries().Clear();
    }

    public override void AddNamedEntry(string name)
    {
        TypeDeclaration declaration = null;
        // Rows follow the same steps as columns with their own chunk set, giving them the same
        // index-based ranges.
        IdFilterEnumerator enumerator = new IdFilterEnumerator(SequenceHelpers.ChunkSetR().GetEnumerator());
        enumerator.MoveNext();
        if (TypeDeclaration.TryParse(enumerator.Current, enumerator, out declaration))
        {
            ResourceEntry record = new ResourceEntry(declaration, this);
            record.Format(name);
            record.SetRange(null, (ushort)Entries().Count, (ushort)Entries().Count);

            Entries().Add(record);
        }
    }
}
