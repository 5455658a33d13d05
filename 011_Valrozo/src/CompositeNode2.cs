/*
 * Presents a cell range, which may span several regions, as one property object. Reads ask every
 * cell in the range and reduce the answers to one value. Writes go to each cell's property node.
 * When the reference count is zero, Reset walks every region and adds a reference to each cell's
 * property node in _nodes; Refresh, again at count zero, calls Resume on each node and empties the
 * list. Getters query _range.GetCells() directly, but setters write only to the nodes in _nodes,
 * so a write reaches just the cells attached since the last Reset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

internal partial class CompositeNode2 : ReferenceCounted, IWorksheetProperties
{
    /// <summary>
    /// Range whose cells are aggregated; it is also returned as Source and supplies Owner.
    /// </summary>
    private CellRange _range;
    /// <summary>
    /// Child property nodes, each given a reference in AttachCell and released and cleared in
    /// Refresh; every setter writes through this list only.
    /// </summary>
    private List<IWorksheetProperties> _nodes = new List<IWorksheetProperties>();

    public CompositeNode2(CellRange range)
    {
        _range = range;
    }

    public override void Reset()
    {
        // Cells are attached only when the count is zero on entry, before base.Reset runs; at any
        // other count the list keeps what it already holds.
        if (this.GetRefCount() == 0)
            this.ForEachCell(this.AttachCell);
        base.Reset();
    }

    private void AttachCell(int row, int column)
    {
        // Row and column arrive already shifted by VisitRegion, and the node is looked up again
        // through the worksheet by that point.
        IWorksheetProperties child = this._range.GetWorksheet().GetRangeByPoint(row, column).Properties();
        ((IDisposableResource)child).AddRef();
        this._nodes.Add(child);
    }

    public override void Refresh()
    {
        base.Refresh();
        // The check follows base.Refresh, so children are released only when the count is zero
        // after the base call.
        if (this.GetRefCount() != 0)
            return;
        int count = this._nodes.Count;
        for (int i = 0; i < count; i++)
        {
            ((IDisposableResource)this._nodes[i]).Resume();
        }
        // Emptying the list after releasing the nodes means the next Reset starts clean and no
        // node is resumed twice.
        this._nodes.Clear();
    }

    private void ForEachCell(PointAction action)
    {
        Rectangle[] regions = (this._range as IWorkbookReader).GetRegions();
        for (int i = 0; i < regions.Length; i++)
        {
            this.VisitRegion(regions[i], action);
        }
    }

    private void ApplyToNodes(PropertySetter setter, object value)
    {
        // The node holds a reference on itself for the whole loop and drops it with Resume
        // afterwards.
        this.AddRef();
        int count = this._nodes.Count;
        for (int i = 0; i < count; i++)
        {
            // The value arrives boxed and each Apply method casts it back; unboxing a null into
            // bool, int or DateTime throws, while the string and CellRange setters pass null
            // through.
            setter(this._nodes[i], value);
        }
        this.Resume();
    }

    private void VisitRegion(Rectangle region, PointAction action)
    {
        // Every edge is shifted up by one, and both ends are inclusive. Since Bottom is
        // Top+Height, a region with Top 0 and Height 2 visits rows 1, 2 and 3.
        int top = region.Top + 1;
        int bottom = region.Bottom + 1;
        int left = region.Left + 1;
        int right = region.Right + 1;
        // Regions wider than they are tall are walked row by row; all others, squares included,
        // are walked column by column. This order sets the order in which AttachCell fills _nodes.
        if (region.Height < region.Width)
        {
            for (int row = top; row <= bottom; row++)
            {
                for (int column = left; column <= right; column++)
                    action(row, column);
            }
        }
        else
        {
            for (int column = left; column <= right; column++)
            {
                for (int row = top; row <= bottom; row++)
                    action(row, column);
            }
        }
    }

    private T GetCommonValue<T>(Func<IWorksheetProperties, T> getter, T mixedValue)
    {
        // At least one cell is required. The first cell's value is the reference, and the loop
        // checks index 0 against it again. Any difference under EqualityComparer<T>.Default
        // returns mixedValue at once, so titles "a", "a", "b" give null.
        T value = getter(this._range.GetCells()[0].Properties());
        CellRange[] cells = this._range.GetCells();
        for (int i = 0; i < cells.Length; i++)
        {
            if (!EqualityComparer<T>.Default.Equals(getter(cells[i].Properties()), value))
                return mixedValue;
        }
        return value;
    }

    private void ApplyMode(IWorksheetProperties node, object value)
    {
        node.Mode((Alignment4)value);
    }

    private void ApplyStyle(IWorksheetProperties node, object value)
    {
        node.Style((FileKind)value);
    }

    private void ApplyTarget(IWorksheetProperties node, object value)
    {
        node.Target(value as CellRange);
    }

    private void ApplyTitle(IWorksheetProperties node, object value)
    {
        node.Title(value as string);
    }

    private void ApplySubtitle(IWorksheetProperties node, object value)
    {
        node.Subtitle(value as string);
    }

    private void ApplyAlignment(IWorksheetProperties node, object value)
    {
        node.Alignment((AlertStyleKind)value);
    }

    private void ApplyDeadline(IWorksheetProperties node, object value)
    {
        node.Deadline((DateTime)value);
    }

    private void ApplyCaption(IWorksheetProperties node, object value)
    {
        node.Caption(value as string);
    }

    private void ApplyVisible(IWorksheetProperties node, object value)
    {
        node.IsVisible((bool)value);
    }

    private void ApplyEnabled(IWorksheetProperties node, object value)
    {
        node.IsEnabled((bool)value);
    }

    private void ApplyReadOnly(IWorksheetProperties node, object value)
    {
        node.IsReadOnly((bool)value);
    }

    private void ApplySelected(IWorksheetProperties node, object value)
    {
        node.IsSelected((bool)value);
    }

    private void ApplyExpanded(IWorksheetProperties node, object value)
    {
        node.IsExpanded((bool)value);
    }

    private void ApplyTags(IWorksheetProperties node, object value)
    {
        node.Tags((string[])value);
    }

    private void ApplyWeight(IWorksheetProperties node, object value)
    {
        node.Weight((int)value);
    }

    private void ApplyLabel(IWorksheetProperties node, object value)
    {
        node.Label(value as string);
    }

    private void ApplyDescription(IWorksheetProperties node, object value)
    {
        node.Description(value as string);
    }

    private void ApplyLevel(IWorksheetProperties node, object value)
    {
        node.SetLevel((int)value);
    }

    private void ApplyTimestamp(IWorksheetProperties node, object value)
    {
        node.Timestamp((DateTime)value);
    }

    private void ApplyNote(IWorksheetProperties node, object value)
    {
        node.Note(value as string);
    }

    private void ApplyLocked(IWorksheetProperties node, object value)
    {
        node.IsLocked((bool)value);
    }

    private void ApplyHidden(IWorksheetProperties node, object value)
    {
        node.IsHidden((bool)value);
    }

    public Alignment4 Mode
    {
        // Alignment4.Down doubles as the mixed answer, so a range where every cell is Down reads
        // the same as a mixed range.
        get { return this.GetCommonValue(p => p.Mode(), Alignment4.Down); }
        set { this.ApplyToNodes(this.ApplyMode, value); }
    }

    public OwnerContext Owner
    {
        // Owner comes from the range's owner proxy, not from any child node.
        get { return (OwnerContext)this._range.GetOwnerProxy(); }
    }

    public FileKind Style
    {
        get { return this.GetCommonValue(p => p.Style(), FileKind.Alpha); }
        set { this.ApplyToNodes(this.ApplyStyle, value); }
    }

    public CellRange Target
    {
        get
        {
            // Only the first cell's target is reported, and only while the composite Caption
            // equals that cell's caption. A mixed Caption returns null, which fails the test
            // unless the first caption is itself null.
            CellRange target = this._range.GetCells()[0].Properties().Target();
            if (target == null)
                return null;
            if (this.Caption == this._range.GetCells()[0].Properties().Caption())
                return target;
            return null;
        }
        set { this.ApplyToNodes(this.ApplyTarget, value); }
    }

    public string Title
    {
        get { return this.GetCommonValue(p => p.Title(), null); }
        set { this.ApplyToNodes(this.ApplyTitle, value); }
    }

    public string Subtitle
    {
        get { return this.GetCommonValue(p => p.Subtitle(), null); }
        set { this.ApplyToNodes(this.ApplySubtitle, value); }
    }

    public AlertStyleKind Alignment
    {
        get { return this.GetCommonValue(p => p.Alignment(), AlertStyleKind.Named); }
        set { this.ApplyToNodes(this.ApplyAlignment, value); }
    }

    public DateTime Timestamp
    {
        get { return this.GetCommonValue(p => p.Timestamp(), DateTime.MinValue); }
        set { this.ApplyToNodes(this.ApplyDeadline, value); }
    }


    public string Caption
    {
        get
        {
            // Caption walks rows from FirstRow to GetRowStart and columns from FirstColumn to
            // GetColumnEnd through GetCell, not GetCells. Each caption is compared with the first
            // cell's caption by string value, and the first mismatch returns null.
            string caption = this._range.GetCell(this._range.FirstRow(), this._range.FirstColumn()).Properties().Caption();
            int lastRow = this._range.GetRowStart();
            for (int row = this._range.FirstRow(); row <= lastRow; row++)
            {
                int lastColumn = this._range.GetColumnEnd();
                for (int column = this._range.FirstColumn(); column <= lastColumn; column++)
                {
                    if (this._range.GetCell(row, column).Properties().Caption() != caption)
                        return null;
                }
            }
            return caption;
        }
        set { this.ApplyToNodes(this.ApplyCaption, value); }
    }

    public bool IsVisible
    {
        // false is also the mixed answer, so an all-false range and a mixed range read alike; the
        // other bool properties follow the same rule.
        get { return this.GetCommonValue(p => p.IsVisible(), false); }
        set { this.ApplyToNodes(this.ApplyVisible, value); }
    }

    public bool IsEnabled
    {
        get { return this.GetCommonValue(p => p.IsEnabled(), false); }
        set { this.ApplyToNodes(this.ApplyEnabled, value); }
    }

    public bool IsReadOnly
    {
        get { return this.GetCommonValue(p => p.IsReadOnly(), false); }
        set { this.ApplyToNodes(this.ApplyReadOnly, value); }
    }

    public bool IsSelected
    {
        get { return this.GetCommonValue(p => p.IsSelected(), false); }
        set { this.ApplyToNodes(this.ApplySelected, value); }
    }

    public bool IsExpanded
    {
        get { return this.GetCommonValue(p => p.IsExpanded(), false); }
        set { this.ApplyToNodes(this.ApplyExpanded, value); }
    }

    public string[] Tags
    {
        get
        {
            // Tags follow the rule used for Target: the first cell's array is returned only when
            // captions are uniform. The tag contents of the other cells are never compared.
            string[] tags = this._range.GetCells()[0].Properties().Tags();
            if (tags == null)
                return null;
            if (this.Caption == this._range.GetCells()[0].Properties().Caption())
                return tags;
            return null;
        }
        set { this.ApplyToNodes(this.ApplyTags, value); }
    }

    public object Source
    {
        // Source is the wrapped range itself, and GetTargetProxy casts this same object.
        get { return this._range; }
    }

    public int Priority
    {
        // Priority is read-only, and int.MinValue is returned when the cells disagree.
        get { return this.GetCommonValue(p => p.Priority(), int.MinValue); }
    }

    public void SetWeight(int value)
    {
        // Weight has no setter, so writes go through this method while reads use the Weight getter
        // below.
        this.ApplyToNodes(this.ApplyWeight, value);
    }

    public string Label
    {
        get { return this.GetCommonValue(p => p.Label(), null); }
        set { this.ApplyToNodes(this.ApplyLabel, value); }
    }

    public string Description
    {
        get { return this.GetCommonValue(p => p.Description(), null); }
        set { this.ApplyToNodes(this.ApplyDescription, value); }
    }

    public int Weight
    {
        // int.MinValue is the mixed answer, so a uniform weight of int.MinValue looks mixed.
        get { return this.GetCommonValue(p => p.Weight(), int.MinValue); }
    }


    public void SetLevel(int value)
    {
        // Level is write-only here, fanned out to the attached nodes only.
        this.ApplyToNodes(this.ApplyLevel, value);
    }

    public DateTime Deadline
    {
        get { return this.GetCommonValue(p => p.Deadline(), DateTime.MinValue); }
        set { this.ApplyToNodes(this.ApplyTimestamp, value); }
    }


    public string Note
    {
        get { return this.GetCommonValue(p => p.Note(), null); }
        set { this.ApplyToNodes(this.ApplyNote, value); }
    }

    public bool IsLocked
    {
        get { return this.GetCommonValue(p => p.IsLocked(), false); }
        set { this.ApplyToNodes(this.ApplyLocked, value); }
    }

    public bool IsHidden
    {
        get { return this.GetCommonValue(p => p.IsHidden(), false); }
        set { this.ApplyToNodes(this.ApplyHidden, value); }
    }

    IContextProvider IContextProvider.GetOwnerProxy()
    {
        // Returns the same object as the Owner property.
        return this.Owner;
    }

    IContextProvider IContextProvider.GetTargetProxy()
    {
        return (IContextProvider)this.Source;
    }

    /// <summary>
    /// Untyped setter signature that lets ApplyToNodes drive every typed Apply method.
    /// </summary>
    private delegate void PropertySetter(IWorksheetProperties node, object value);

    /// <summary>
    /// Callback that VisitRegion invokes once per shifted row and column.
    /// </summary>
    private delegate void PointAction(int row, int column);
}
