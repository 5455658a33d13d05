/*
 * Keeps a worksheet's hyperlinks in an observable list and, beside it, a per-cell index mapping
 * each covered cell's linear index to the hyperlinks on that cell. Links enter through
 * CreateHyperlink or InsertFromList, which parses consecutive hyperlink records, each optionally
 * followed by a tooltip record, and indexes them; OnHyperlinkRemoved, registered at construction,
 * takes removed links back out of the index. GetInRange builds a read-only collection from that
 * index, and ApplyToEach writes each hyperlink's records out in list order. Each Hyperlink keeps
 * zero-based bounds in its record and adds one when it builds cell ranges.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
// Disable the warnings
#pragma warning disable 1591

#region Hyperlink collection class

internal class HyperlinkCollection : ObservableList, IHyperlinkCollection, IValueConverter
{
    internal void InsertHyperlink(int index, Hyperlink value)
    {
        this.AddHyperlink(value);
    }

    internal void RemoveHyperlink(Hyperlink value)
    {
        if (this.isReadOnly)
        {
            throw new ReadOnlyHyperlinkException();
        }
        base.List.Remove(value);
    }

    public HyperlinkCollection(OwnerContext env, object parent) : base(env, parent)
    {
        this.cellIndex = new Dictionary<long, ArrayList>();
        this.addedHyperlinks = new List<Hyperlink>();
        // AttachDocument must run before ConfigureLayout, which reads the document field it sets.
        this.AttachDocument();
        this.ConfigureLayout();
        // Removals reach OnHyperlinkRemoved through this handler, which keeps cellIndex in step
        // with the list.
        this.AddRemoved(new ObservableList.CollectionChangeHandler(this.OnHyperlinkRemoved));
    }

    public HyperlinkCollection(OwnerContext env, object parent, bool isVirtual) : this(env, parent)
    {
        this.isReadOnly = isVirtual;
        if (!this.isReadOnly)
        {
            this.addedHyperlinks = new List<Hyperlink>();
        }
        this.AttachDocument();
        this.ConfigureLayout();
    }

    /// <summary>
    /// AddHyperlink does not touch cellIndex; callers that need per-cell lookup also call
    /// IndexHyperlink.
    /// </summary>
    public int AddHyperlink(Hyperlink value)
    {
        if (value == null)
        {
            throw new ArgumentNullException("value");
        }
        // Only read-only collections filter duplicates, using addedHyperlinks, and they return -1
        // for a repeat; writable collections accept the same link more than once.
        if (this.isReadOnly)
        {
            if (this.addedHyperlinks.Contains(value))
            {
                return -1;
            }
            this.addedHyperlinks.Add(value);
        }
        return base.List.Add(value);
    }

    public Hyperlink CreateHyperlink(CellRange linkRange)
    {
        if (linkRange == null)
        {
            throw new ArgumentNullException("linkRange");
        }
        if (this.isReadOnly)
        {
            throw new ReadOnlyHyperlinkException();
        }
        // The owner builds the link; it is then both listed and indexed so GetLastHyperlink and
        // GetInRange can find it.
        Hyperlink r = this.GetOwnerBase().a(this, linkRange);
        this.AddHyperlink(r);
        this.IndexHyperlink(r);
        return r;
    }

    public void AddRange(ICollection values)
    {
        if (values == null)
        {
            throw new ArgumentNullException("values");
        }
        foreach (Hyperlink i in values)
        {
            this.AddHyperlink(i);
        }
    }

    /// <summary>
    /// Registers the link under every cell it covers, so a lookup by one cell finds each link
    /// spanning it.
    /// </summary>
    private void IndexHyperlink(Hyperlink rangeInfo)
    {
        int i;
        int j;
        int iEnd;
        int jEnd;

        {
            if (rangeInfo == null)
            {
                throw new ArgumentNullException("rangeInfo");
            }

            // The record holds zero-based bounds, so each gets +1; GetOwnerProxy is the first
            // column. Example: stored rows 0..1, column 2 gives rows 1..2, column 3, and the link
            // goes into the lists for ToLinearIndex(3,1) and ToLinearIndex(3,2).
            i = rangeInfo.FirstRow + 1;
            j = rangeInfo.GetOwnerProxy + 1;
            iEnd = rangeInfo.LastRow + 1;
            jEnd = rangeInfo.LastColumn + 1;
        }
        for (int p = i; p <= iEnd; ++p)
        {
            for (int q = j; q <= jEnd; ++q)
            {
                long num = CellRange2.ToLinearIndex(q, p);
                ArrayList arrayList;
                if (!this.cellIndex.TryGetValue(num, out arrayList))
                {
                    arrayList = new ArrayList();
                    this.cellIndex[num] = arrayList;
                }
                // Lists grow in indexing order, which GetLastHyperlink relies on to return the
                // newest link for a cell.
                arrayList.Add(rangeInfo);
            }
        }
    }

    public override object Convert(object newParent)
    {
        HyperlinkCollection obj;

        {
            if (newParent == null)
            {
                throw new ArgumentNullException("newParent");
            }

            // The per-cell lists are rebuilt with DeepCopyHelper.TransformArrayList against the
            // new collection instead of being shared with this one.
            obj = (HyperlinkCollection)base.Convert(newParent);
            obj.isReadOnly = this.isReadOnly;
        }
        foreach (KeyValuePair<long, ArrayList> keyValuePair in this.cellIndex)
        {
            ArrayList arrayList = DeepCopyHelper.TransformArrayList(keyValuePair.Value, obj);
            obj.cellIndex.Add(keyValuePair.Key, arrayList);
        }
        return obj;
    }

    public void ConfigureLayout()
    {
        IVisualElement columnInfoChunk;
        {
            // Creates the named style once per document's style set; later calls, including the
            // repeated one during construction, return here.
            if (this.document.GetStyles().ContainsStyle("RANGE_COL_CHUNK"))
            {
                return;
            }

            columnInfoChunk = this.document.GetStyles().b("RANGE_COL_CHUNK").e5();
            columnInfoChunk.Alignment(Direction2.Both2);
            columnInfoChunk.Kind(Alignment2.f);
        }
    }

    /// <summary>
    /// Returns the most recently indexed link covering the cell, or null when the cell has no list
    /// or its list was emptied by removals.
    /// </summary>
    public Hyperlink GetLastHyperlink(long cellID)
    {
        if (this.cellIndex.TryGetValue(cellID, out ArrayList arrayList) && arrayList.Count > 0)
        {
            return arrayList[arrayList.Count - 1] as Hyperlink;
        }
        return null;
    }

    public HyperlinkCollection GetInRange(CellRange area)
    {
        if (area == null)
        {
            throw new ArgumentNullException("area");
        }
        // Only a writable collection has a filled cellIndex; the result built here is read-only.
        if (this.isReadOnly)
        {
            throw new NotSupportedException(Module.Decode("", 11));
        }
        // Bounds are inclusive, with GetRowStart used as the last row. A link spanning several
        // cells in the area appears in several lists, but the read-only result's duplicate check
        // adds it only once.
        HyperlinkCollection result = new HyperlinkCollection(this.GetOwner(), area, true);
        int num = area.FirstRow();
        int num2 = area.FirstColumn();
        int num3 = area.GetRowStart();
        int num4 = area.GetColumnEnd();
        for (int i = num; i <= num3; ++i)
        {
            for (int j = num2; j <= num4; ++j)
            {
                long num5 = CellRange2.ToLinearIndex(j, i);
                ArrayList collection;
                if (this.cellIndex.TryGetValue(num5, out collection) && collection.Count > 0)
                {
                    result.AddRange(collection);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Walks the removed link's Range and removes it from each covered cell's list; lists left
    /// empty stay in the dictionary.
    /// </summary>
    private void OnHyperlinkRemoved(object sender, ItemChangedEventArgs e)
    {
        Hyperlink rangeInfo = e.Value as Hyperlink;
        // Any removed item that is not a Hyperlink causes an exception here.
        if (rangeInfo == null)
        {
            throw new ArgumentNullException(Module.Decode("", 4));
        }
        CellRange range = rangeInfo.Range;
        int rowStart = range.FirstRow();
        int columnStart = range.FirstColumn();
        int rowEnd = range.GetRowStart();
        int columnEnd = range.GetColumnEnd();
        for (int i = rowStart; i <= rowEnd; ++i)
        {
            for (int j = columnStart; j <= columnEnd; ++j)
            {
                long num = CellRange2.ToLinearIndex(j, i);
                ArrayList arrayList;
                if (this.cellIndex.TryGetValue(num, out arrayList))
                {
                    // ArrayList.Remove drops only the first matching entry in each list.
                    arrayList.Remove(rangeInfo);
                }
            }
        }
    }

    public int InsertFromList(IList values, int start)
    {
        if (values == null)
        {
            throw new ArgumentNullException("values");
        }
        // start must point at an existing record, in the range 0 to values.Count - 1.
        if (start < 0 || start > values.Count - 1)
        {
            throw new ArgumentOutOfRangeException(Module.Decode("", 15), start, Module.Decode("", 15));
        }
        RecordBase2 record = (RecordBase2)values[start];
        // Each Hyperlink constructor advances start through ref past its own record and an
        // optional tooltip record. Example: records [hyperlink, tooltip, hyperlink, other] from 0:
        // the first link consumes 0 and 1, the second consumes 2, the loop stops at 3 and returns
        // 3.
        while (record.ek() == RecordKind2.c7)
        {
            Hyperlink rangeInfo = new Hyperlink(this.GetOwner(), this, values, ref start);
            this.AddHyperlink(rangeInfo);
            this.IndexHyperlink(rangeInfo);
            record = (RecordBase2)values[start];
        }
        // The returned index is the first record not consumed, so the caller can resume parsing
        // there.
        return start;
    }

    internal Hyperlink a(int index)
    {
        return this[index];
    }

    internal int a(IList values, int start)
    {
        return this.InsertFromList(values, start);
    }

    public void RemoveHyperlinkAt(int value)
    {
        {
            // The index is checked before the read-only test, so a bad index on a read-only
            // collection reports the range error.
            if (value < 0 || value > base.Count - 1)
            {
                throw new ArgumentOutOfRangeException("value", value, "out of the range.");
            }

            if (this.isReadOnly)
            {
                throw new ReadOnlyHyperlinkException();
            }
        }
        base.List.RemoveAt(value);
    }

    public void ApplyToEach(ItemCollection2 stream)
    {
        if (stream == null)
        {
            throw new ArgumentNullException("stream");
        }
        // The list order is the order of output; each link writes its own record and, if present,
        // its tooltip record.
        for (int i = 0; i < base.Count; ++i)
        {
            ((Hyperlink)base.List[i]).WriteRecords(stream);
        }
    }

    private void AttachDocument()
    {
        // The nearest Document2 ancestor is required; without one, construction fails.
        this.document = (base.FindAncestor(typeof(Document2)) as Document2);
        if (this.document == null)
        {
            throw new ArgumentNullException("anchor");
        }
    }

    public bool IsReadOnly
    {
        get
        {
            return this.isReadOnly;
        }
    }

    public Hyperlink this[int index]
    {
        get
        {
            {
                if (index < 0 || index > this.Count - 1)
                {
                    throw new ArgumentOutOfRangeException("index", index, "out of index.");
                }
            }
            return (Hyperlink)base.List[index];
        }
    }

    private Document2 document;

    /// <summary>
    /// Set by the three-argument constructor; read-only collections are the ones GetInRange
    /// returns, and they reject creation and removal.
    /// </summary>
    private bool isReadOnly;

    /// <summary>
    /// Key is the linear cell index from CellRange2.ToLinearIndex(column, row); value is the
    /// hyperlinks covering that cell, oldest first.
    /// </summary>
    private Dictionary<long, ArrayList> cellIndex;

    /// <summary>
    /// Consulted only in read-only mode, to skip links already added.
    /// </summary>
    private List<Hyperlink> addedHyperlinks;
}
#endregion

#region Hyperlink class

internal class Hyperlink : ProxyWrapper, IHyperlink, IValueConverter
{
    /// <summary>
    /// Starts from an empty hyperlink record; ResolveWorksheet throws unless the parent chain
    /// reaches a Worksheet.
    /// </summary>
    internal Hyperlink(OwnerContext env, object parent) : base(env, parent)
    {
        this.record = (HLinkRecord)(object)RecordFactory2.Create(RecordKind2.c7);
        this.ResolveWorksheet();
    }

    internal Hyperlink(OwnerContext env, object parent, CellRange linkRange) : this(env, parent)
    {
        // Range coordinates are one-based and the record's are zero-based, so each bound is
        // reduced by one before the ushort cast; cell A1 (row 1, column 1) is stored as 0,0.
        this.record.e((ushort)(linkRange.FirstRow() - 1));
        this.record.b((ushort)(linkRange.FirstColumn() - 1));
        this.record.c((ushort)(linkRange.GetRowStart() - 1));
        this.record.d((ushort)(linkRange.GetColumnEnd() - 1));
    }

    internal Hyperlink(OwnerContext env, object parent, IList list, ref int start) : this(env, parent)
    {
        start = ParseRecord(list, start);
    }

    public object Convert(object newParent)
    {
        // MemberwiseClone copies the record reference and the cached range, both bound to the old
        // parent, so both are replaced below.
        Hyperlink obj = (Hyperlink)base.MemberwiseClone();
        ((ProxyWrapper)obj).SetTarget(newParent);
        obj.ResolveWorksheet();
        obj.record = (HLinkRecord)DeepCopyHelper.CloneOrNull((ICloneable)this.record);

        // Clearing the cache makes the Range getter rebuild it against the worksheet resolved
        // under the new parent.
        obj.range = null;
        return obj;
    }

    private int ParseRecord(IList list, int start)
    {
        RecordBase2 res;

        res = (RecordBase2)list[start];
        // The record at start becomes this link's record; the next one is consumed only if it is a
        // tooltip record, whose text goes into address.
        res.b(RecordKind2.c7);
        this.record = (HLinkRecord)(object)res;
        start++;
        // Reading start after the increment assumes the list has another record after the
        // hyperlink record.
        res = (RecordBase2)list[start];
        if (res.ek() == RecordKind2.eu)
        {
            this.address = ((HLinkTooltipRecord)(object)res).a();
            start++;
        }
        return start;
    }

    internal void WriteRecords(ItemCollection2 stream)
    {
        if (stream == null)
        {
            throw new ArgumentNullException("stream");
        }
        stream.AddItem((IArchiveWriter)this.record);
        // A tooltip record is written only for a non-empty address, mirroring ParseRecord, and it
        // carries the link's zero-based first row, first column, last row and last column.
        if (this.address != null && this.address.Length > 0)
        {
            HLinkTooltipRecord v05_to_write = (HLinkTooltipRecord)(object)RecordFactory2.Create(RecordKind2.eu);
            v05_to_write.a(this.address);
            v05_to_write.a(new Bounds((int)this.record.y(),
                (int)this.record.am(), (int)this.record.ae(),
                (int)this.record.k()));
            stream.AddItem((IArchiveWriter)v05_to_write);
        }
    }

    internal void ApplyTarget(string labelName, bool checkCollision)
    {
        // With checkCollision, the range's item name is set and, when the display text is empty,
        // the anchor cell gets the target text before any leading '#' is stripped.
        if (checkCollision)
        {
            this.Range.SetItemName(Module.Decode("", 6));
            if (this.record.aj() == null || this.record.aj().Length == 0)
            {
                this.Anchor.SetNumberFormat(labelName);
            }
        }
        // Only one leading '#' is removed: "#Sheet2!A1" is stored as "Sheet2!A1".
        if (labelName.IndexOf('#') == 0)
        {
            labelName = labelName.Remove(0, 1);
        }

        // The link kind decides which record field holds the target; Target reads back from the
        // matching field, and unknown kinds fall back to the same field as kind b.
        switch (this.record.aq())
        {
            case AlignmentKind2.b:
                this.record.g(labelName);
                break;
            case AlignmentKind2.c:
                this.record.f(labelName);
                // For kind c the rooted-path flag is also stored: "C:\\a.xls" sets it, "a.xls"
                // clears it.
                this.record.k(Path.IsPathRooted(labelName));
                break;
            case AlignmentKind2.d:
                this.record.b(labelName);
                break;
            case AlignmentKind2.e:
                // This same setter is used by SetTooltip and Label.
                this.record.a(labelName);
                break;
            default:
                this.record.g(labelName);
                break;
        }
    }

    private void ResolveWorksheet()
    {
        this.worksheet = (base.GetAs(typeof(Worksheet)) as Worksheet);
        if (this.worksheet == null)
        {
            throw new ArgumentNullException("anchor");
        }
    }

    internal void SetTooltip(string labelName)
    {
        this.record.a(labelName);
    }

    internal string Target
    {
        // Mirrors the field choice in ApplyTarget, so a value set for one kind is read back from
        // the same field.
        get
        {
            if (this.record.aq() == AlignmentKind2.d)
            {
                return this.record.ag();
            }
            if (this.record.aq() == AlignmentKind2.c)
            {
                return this.record.l();
            }
            if (this.record.aq() == AlignmentKind2.e)
            {
                return this.record.an();
            }
            return this.record.au();
        }
        set
        {
            this.ApplyTarget(value, true);
        }
    }

    /// <summary>
    /// The record's first column, zero-based, as the Range and Anchor getters use it.
    /// </summary>
    internal int GetOwnerProxy
    {
        get
        {
            return this.record.am();
        }
    }

    /// <summary>
    /// FirstRow, LastColumn and LastRow return the record's zero-based bounds; IndexHyperlink adds
    /// one to each.
    /// </summary>
    internal int FirstRow
    {
        get
        {
            return this.record.y();
        }
    }

    internal int LastColumn
    {
        get
        {
            return this.record.k();
        }
    }

    internal int LastRow
    {
        get
        {
            return this.record.ae();
        }
    }

    /// <summary>
    /// Reads the same record field as Location.
    /// </summary>
    internal string DisplayText
    {
        get
        {
            return this.record.aj();
        }
    }

    internal CellRange Range
    {
        // Built once from the record's bounds plus one and cached; Convert clears the cache.
        get
        {
            if (this.range == null)
            {
                this.range = this.worksheet.GetRangeAccess().GetCellByBounds(this.record.y() + 1, this.record.am() + 1, this.record.ae() + 1, this.record.k() + 1);
            }
            return this.range;
        }
        // Writes the new bounds into the record with the same one-based to zero-based shift as the
        // range constructor.
        set
        {
            this.record.e((ushort)(value.FirstRow() - 1));
            this.record.b((ushort)(value.FirstColumn() - 1));
            this.record.c((ushort)(value.GetRowStart() - 1));
            this.record.d((ushort)(value.GetColumnEnd() - 1));
        }
    }

    internal string Address
    {
        get
        {
            return this.address;
        }
        set
        {
            this.address = value;
        }
    }

    internal string GetTargetProxy
    {
        get
        {
            return this.record.an();
        }
    }

    internal string Label
    {
        set
        {
            // The item name is written only when it differs from the one wanted.
            if (this.Range.GetItemName() != Module.Decode("", 18))
            {
                this.Range.SetItemName(Module.Decode("", 18));
            }
            this.record.a(value);
        }
    }

    internal string Location
    {
        get
        {
            return this.record.aj();
        }
        set
        {
            // Only a changed value is written, and the anchor cell is then given the text now
            // stored in the record.
            if (value != this.Location)
            {
                this.record.c(value);
                this.Anchor.SetNumberFormat(this.record.aj());
            }
        }
    }

    internal CellRange Anchor
    {
        get
        {
            // The top-left cell of the link, converted to one-based coordinates.
            return this.worksheet.GetRangeAccess().GetCell(this.record.y() + 1, this.record.am() + 1);
        }
    }

    internal AlignmentKind2 LinkType
    {
        get
        {
            return this.record.aq();
        }
        set
        {
            this.record.a(value);
        }
    }

    private HLinkRecord record;

    private CellRange range;

    private Worksheet worksheet;

    /// <summary>
    /// Tooltip text read from or written as the separate tooltip record.
    /// </summary>
    private string address;
}
#endregion

#region Read-only hyperlink exception class
/// <summary>
/// Thrown by members that would add to or remove from a read-only hyperlink collection.
/// </summary>
internal class ReadOnlyHyperlinkException : Valrozo.Documents.Xls.XlsDocumentEngineException
{
    public ReadOnlyHyperlinkException() { }
    public ReadOnlyHyperlinkException(string message) { }
    public ReadOnlyHyperlinkException(string message, Exception innerException) : base(Module.Decode("", -865782416), innerException) { }
}
#endregion
