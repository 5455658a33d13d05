/*
 * Wraps an object that must resolve to a SeriesItem and keeps its settings in a DataRecord, a
 * StyleDescriptor and an optional ChartOptions link. An item is either built fresh with a default
 * record, or read from a record list by walking a block bounded by nested e/cj markers. WriteItems
 * emits that block again, adding header blocks, the style header, a one-based index record, the
 * data record and, for highlighted charts, a table entry. Guarded setters call EnsureEditable
 * first and then check values. Turning Locked or Enabled on creates the link, and turning both off
 * drops it. Reading and writing each raise the series collection's version by one.
 */
using System;
using System.Collections;

internal class ParameterItem : ProxyWrapper, IParameterItem
{
    /// <summary>
    /// Matches the six entries the static constructor adds and is used only as the hashtable's
    /// initial capacity.
    /// </summary>
    private const int ModeCount = 6;
    private StyleDescriptor style;
    /// <summary>
    /// Maps each mode value to the label that DisplayName uses while IsAuto is true.
    /// </summary>
    private static Hashtable modeNames;
    /// <summary>
    /// Filled from the aq record's height during Read or through the Offset property, and kept
    /// outside the data record.
    /// </summary>
    private int offset;
    /// <summary>
    /// When true, DisplayName is built from the mode label and the series. When false, the stored
    /// name is returned and WriteHeader writes it as a bm record.
    /// </summary>
    private bool isAuto;
    /// <summary>
    /// Backs most properties under other names: Version is Level, Visible is Enabled, Enabled is
    /// Locked, Scale is Limit, Ratio is Value and Offset is Ratio.
    /// </summary>
    private DataRecord record;
    private SeriesItem series;
    private string name;
    /// <summary>
    /// Stays null until AttachLink, UpdateLink or CopyWith sets it; the Link getter throws while it
    /// is null.
    /// </summary>
    private ChartOptions link;
    private IValueNode mode;

    static ParameterItem()
    {
        modeNames = new Hashtable(ModeCount);
        modeNames.Add(IValueNode.Before, Module.Decode("", 2));
        modeNames.Add(IValueNode.AtEnd, Module.Decode("", 2));
        modeNames.Add(IValueNode.c, Module.Decode("", 2));
        modeNames.Add(IValueNode.e, Module.Decode("", 2));
        modeNames.Add(IValueNode.a, Module.Decode("", 2));
        modeNames.Add(IValueNode.After, Module.Decode("", 2));
    }

    /// <summary>
    /// Calls BindSeries before creating the style, so a non-series object throws first; the new
    /// record is of kind bi, the kind Read takes as the data record.
    /// </summary>
    public ParameterItem(OwnerContext rk, object obj) : base(rk, obj)
    {
        this.isAuto = true;
        this.name = "";
        this.mode = IValueNode.AtEnd;
        this.BindSeries();
        this.style = new StyleDescriptor(rk, this);
        this.record = (DataRecord) RecordFactory2.Create(RecordKind2.bi);
    }

    /// <summary>
    /// Reads the item from nm starting at index num; on return num sits on the block's closing cj
    /// record, and ai stays null unless the chart is highlighted and an a2 record appears.
    /// </summary>
    public ParameterItem(OwnerContext rk, object obj, IList nm, ref int num, out ItemEntry ai) : base(rk, obj)
    {
        this.isAuto = true;
        this.name = "";
        this.mode = IValueNode.AtEnd;
        if (nm == null)
        {
            throw new ArgumentNullException("rows");
        }
        this.BindSeries();
        ai = null;
        this.Read(nm, ref num, ref ai);
    }

    /// <summary>
    /// Rejects negative values; rejects values above 0.5 when the chart kind name matches one of
    /// the compared names; refuses the kind "other".
    /// </summary>
    private void ValidateValue(double d)
    {
        string str;
        if (d < 0.0)
        {
            throw new ArgumentOutOfRangeException("parameter");
        }
        str = ChartKindNames.a(this.series.a5());
        if ((str == Module.Decode("", 15) || str == Module.Decode("", 15) || str == Module.Decode("", 15)) && d > 0.5)
        {
            throw new ArgumentOutOfRangeException("parameter");
        }
        if (str == "other")
        {
            throw new NotSupportedException("ExcelObj_ParamReadOnlyFormulaHasPartRange");
        }
    }

    /// <summary>
    /// Refuses Ratio and IsUndefined edits while the mode is c or After.
    /// </summary>
    private void CheckRatioAllowed()
    {
        IValueNode current = this.Mode;
        if (current == IValueNode.c || current == IValueNode.After)
        {
            throw new NotSupportedException(Module.Decode("", 7));
        }
    }

    /// <summary>
    /// Mode e blocks every setter that calls this, so these settings are read-only in that mode.
    /// </summary>
    private void EnsureEditable()
    {
        if (this.Mode == IValueNode.e)
        {
            throw new NotSupportedException(Module.Decode("", 2));
        }
    }

    /// <summary>
    /// Writes fields directly instead of through the setters, so the guards, ApplyMode and
    /// UpdateLink do not run and the reset also works in mode e.
    /// </summary>
    public void ResetToDefaults()
    {
        this.style.IsEnabled = true;
        this.mode = IValueNode.AtEnd;
        this.isAuto = true;
        this.name = "";
        this.record.Version = 1;
        this.record.Visible = false;
        this.record.Enabled = false;
        this.link = null;
        this.record.Scale = 0.0;
        this.record.Ratio = 0.0;
        this.record.Offset = DataRecord.DefaultDouble;
    }

    /// <summary>
    /// Shallow-clones, then replaces each shared part: the target, the series reference looked up
    /// again, a style owned by the copy, a cloned record and a link remapped through both
    /// dictionaries.
    /// </summary>
    public ParameterItem CopyWith(object targetDoc, IDictionary dictionary, IDictionary dictionary2)
    {
        if (targetDoc == null)
        {
            throw new ArgumentNullException("targetDoc");
        }
        ParameterItem ra = (ParameterItem) base.MemberwiseClone();
        // Comes before BindSeries so that the series is looked up again instead of the source's
        // reference being kept.
        ra.SetTarget(targetDoc);
        ra.BindSeries();
        ra.style = (StyleDescriptor) this.style.Duplicate(ra);
        if (this.record != null)
        {
            ra.record = (DataRecord) DeepCopyHelper.CloneOrNull((ICloneable) this.record);
        }
        if (this.link != null)
        {
            ra.link = (ChartOptions) this.link.a(ra, dictionary, dictionary2);
        }
        return ra;
    }

    /// <summary>
    /// Throws NotSupportedException when the wrapped object yields no SeriesItem, so every later
    /// use of series can assume it is set.
    /// </summary>
    private void BindSeries()
    {
        this.series = (SeriesItem) base.GetAs(typeof(SeriesItem));
        if (this.series == null)
        {
            throw new NotSupportedException(Module.Decode("", 3));
        }
    }

    /// <summary>
    /// Does nothing when there is no link.
    /// </summary>
    public void SetFlags(bool[] flagArray)
    {
        if (this.link != null)
        {
            this.link.a(flagArray);
        }
    }

    /// <summary>
    /// Mode e is allowed only when series.az() is at least 3 or series.al().@as() is true. The
    /// record's Version becomes 2 for e or a and 1 otherwise; for example, Mode = AtEnd sets
    /// Version 1. Offset is always reset to DefaultDouble.
    /// </summary>
    private void ApplyMode(IValueNode kind)
    {
        bool flag = kind == IValueNode.e;
        if ((!flag || (this.series.az() >= 3)) || this.series.al().@as())
        {
            this.record.Version = (byte) ((flag || (kind == IValueNode.a)) ? 2 : 1);
            this.record.Offset = DataRecord.DefaultDouble;
        }
        else
        {
            throw new NotSupportedException(Module.Decode("", 5));
        }
    }

    private void Read(IList nm, ref int num, ref ItemEntry ai)
    {
        if (nm == null)
        {
            throw new ArgumentNullException("rowlist");
        }
        // The block must start with a bk record; anything else throws before num is moved.
        RecordBase2 a = (RecordBase2) nm[num];
        if (a.ek() != RecordKind2.bk)
        {
            throw new ArgumentOutOfRangeException("rowlist");
        }
        // Skips the bk record and the one after it. The depth count then tracks nested e/cj pairs
        // until the matching cj brings it to zero.
        num = num + 2;
        int depth = 1;
        ChartSeries chart = this.series.ab();
        bool flag = chart.IsHighlighted();
        ItemTable table = null;
        // The table is fetched only for a highlighted chart, since only then can an a2 record turn
        // into an ItemEntry.
        if (flag)
        {
            table = chart.GetShadow().aa();
        }
        while (depth > 0)
        {
            a = (RecordBase2) nm[num];
            switch (a.ek())
            {
                case RecordKind2.aq:
                    this.offset = ((BasicRecord) a).GetHeight();
                    break;

                case RecordKind2.a4:
                    this.style = new StyleDescriptor(base.Owner(), this, (ExtendedRecord) a);
                    break;

                case RecordKind2.bm:
                    this.DisplayName = ((PrefixedStringRecord) a).GetText();
                    break;

                // Each nested e must be closed by its own cj before the loop can end.
                case RecordKind2.e:
                    depth++;
                    break;

                case RecordKind2.cj:
                    depth--;
                    break;

                case RecordKind2.a2:
                    if (flag)
                    {
                        int version = this.series.bt().GetVersion();
                        // ItemEntry advances num through the records it consumes, and the
                        // decrement below offsets the loop's own increment, so the record where it
                        // stopped is examined next.
                        ai = new ItemEntry(base.Owner(), table, version, nm, ref num);
                        num = num - 1;
                    }
                    break;

                case RecordKind2.bi:
                    this.record = (DataRecord) a;
                    break;
            }
            num = num + 1;
        }
        // With records [bk, x, aq, bi, cj] starting at 0, the loop exits with num at 5 and this
        // step leaves it at 4, the closing cj.
        num = num - 1;
        // Runs only after the whole block is read, so the mode reflects the final bi record.
        this.ApplyReadKind();
    }

    /// <summary>
    /// The order mirrors Read: an end record, an e opener, the header blocks, the style header, a
    /// bn record holding index+1, the data record with its kind set from the mode, an optional
    /// table entry and a cj closer.
    /// </summary>
    public void WriteItems(IList golist)
    {
        if (golist == null)
        {
            throw new ArgumentNullException("golist");
        }
        int index = this.series.ax();
        SeriesCollection dataContext = this.series.bt();
        ElementEditor.AddEnd(golist, 0);
        RecordBase2 marker = RecordFactory2.Create(RecordKind2.e);
        golist.Add(marker);
        this.WriteHeader(golist);
        ElementEditor.AddHeader(golist, this.style, index, dataContext.CurrentIndex());
        ShortRecord countRecord = (ShortRecord) RecordFactory2.Create(RecordKind2.bn);
        // The link goes to the collection's removed-items list, not to golist, and is stamped
        // before CurrentIndex is raised below.
        this.WriteLink(dataContext.RemovedItems());
        countRecord.a((ushort) (index + 1));
        golist.Add(countRecord);
        this.record.SetKind(this.mode);
        golist.Add(this.record);
        this.WriteTable(golist);
        // These increments come after WriteTable, so the table lookup uses the version from before
        // this write.
        dataContext.SetVersion(dataContext.GetVersion() + 1);
        dataContext.SetCurrentIndex(dataContext.CurrentIndex() + 1);
        marker = RecordFactory2.Create(RecordKind2.cj);
        golist.Add(marker);
    }

    /// <summary>
    /// Writes four DataBlock records of category Second, kinds First to Fourth. The name record
    /// goes between First and Second only when IsAuto is false, which Read's bm case turns back
    /// into a DisplayName.
    /// </summary>
    private void WriteHeader(IList golist)
    {
        if (golist == null)
        {
            throw new ArgumentNullException("golist");
        }
        DataBlock ew = (DataBlock) RecordFactory2.Create(RecordKind2.v);
        ew.SetKind(DataBlock.BlockKind.First);
        ew.SetCategory(DataBlock.BlockCategory.Second);
        golist.Add(ew);
        if (!this.IsAuto)
        {
            PrefixedStringRecord ex = (PrefixedStringRecord) RecordFactory2.Create(RecordKind2.bm);
            ex.SetText(this.name);
            golist.Add(ex);
        }
        // Each later block is a clone that keeps category Second, with only its kind changed.
        ew = (DataBlock) ew.Clone();
        ew.SetKind(DataBlock.BlockKind.Second);
        golist.Add(ew);
        ew = (DataBlock) ew.Clone();
        ew.SetKind(DataBlock.BlockKind.Third);
        golist.Add(ew);
        ew = (DataBlock) ew.Clone();
        ew.SetKind(DataBlock.BlockKind.Fourth);
        golist.Add(ew);
    }

    /// <summary>
    /// Stamps the link with the collection's current index before writing it. Does nothing when
    /// there is no link.
    /// </summary>
    private void WriteLink(IList golist)
    {
        if (this.link != null)
        {
            this.link.an().b((ushort) this.series.bt().CurrentIndex());
            this.link.b(golist);
        }
    }

    /// <summary>
    /// Writes something only for a highlighted chart, taking the table entry at the collection's
    /// current version, the same key Read passes to ItemEntry.
    /// </summary>
    private void WriteTable(IList golist)
    {
        if (golist == null)
        {
            throw new ArgumentNullException(Module.Decode("", 15));
        }
        ChartSeries ra = this.series.ab();
        if (ra.IsHighlighted())
        {
            int item = this.series.bt().GetVersion();
            ra.GetShadow().aa().Item(item).a(golist);
        }
    }

    public void AttachLink(ChartOptions value)
    {
        if (value == null)
        {
            throw new ArgumentNullException("value");
        }
        this.link = value;
        this.link.m(true);
    }

    /// <summary>
    /// Turning a flag on creates a link only if none exists. With Locked and Enabled both false the
    /// link is dropped; for example, Locked true creates a link, and later Locked false with
    /// Enabled false removes it.
    /// </summary>
    private void UpdateLink(bool flag)
    {
        if (flag && this.link == null)
        {
            this.link = new ChartOptions(base.Owner(), this);
            this.link.m(true);
            return;
        }
        if (!this.Locked && !this.Enabled)
        {
            this.link = null;
        }
    }

    public void SetFlags(int[] a)
    {
        if (this.link != null)
        {
            this.link.a(a);
        }
    }

    /// <summary>
    /// Sets the mode field directly instead of through Mode, because ApplyMode would overwrite the
    /// Version and Offset just read. An Unset kind with Version below 2 maps to AtEnd; any other
    /// kind is cast as it is.
    /// </summary>
    private void ApplyReadKind()
    {
        bool unset = this.record.Kind == DataRecord.RecordKind.Unset;
        SeriesCollection dataContext = this.series.bt();
        if (unset && this.record.Version < 2)
        {
            this.mode = IValueNode.AtEnd;
        }
        else
        {
            this.mode = (IValueNode) this.record.Kind;
        }
        dataContext.SetVersion(dataContext.GetVersion() + 1);
    }

    /// <summary>
    /// Values of 0 or less throw, and the byte cast keeps only the low byte, so 257 is stored as 1.
    /// </summary>
    public int Level
    {
        get
        {
            return this.record.Version;
        }
        set
        {
            if (value <= 0)
            {
                throw new ArgumentOutOfRangeException("value");
            }
            this.record.Version = (byte) value;
        }
    }

    /// <summary>
    /// Stores the value before ApplyMode runs, which may throw for e and which rewrites Version and
    /// Offset.
    /// </summary>
    public IValueNode Mode
    {
        get
        {
            return this.mode;
        }
        set
        {
            this.mode = value;
            this.ApplyMode(value);
        }
    }

    /// <summary>
    /// Unchanged values skip all checks; otherwise EnsureEditable runs before ValidateValue.
    /// </summary>
    public double Value
    {
        get
        {
            return this.record.Ratio;
        }
        set
        {
            if (value != this.Value)
            {
                this.EnsureEditable();
                this.ValidateValue(value);
                this.record.Ratio = value;
            }
        }
    }

    public bool Locked
    {
        get
        {
            return this.record.Enabled;
        }
        set
        {
            if (value != this.Locked)
            {
                this.EnsureEditable();
                this.record.Enabled = value;
                this.UpdateLink(value);
            }
        }
    }

    public bool Enabled
    {
        get
        {
            return this.record.Visible;
        }
        set
        {
            if (value != this.Enabled)
            {
                this.EnsureEditable();
                this.record.Visible = value;
                this.UpdateLink(value);
            }
        }
    }

    /// <summary>
    /// Must not be negative; an unchanged value skips the checks.
    /// </summary>
    public double Limit
    {
        get
        {
            return this.record.Scale;
        }
        set
        {
            if (this.Limit != value)
            {
                this.EnsureEditable();
                if (value < 0.0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                this.record.Scale = value;
            }
        }
    }

    /// <summary>
    /// Unchecked and not tied to the data record.
    /// </summary>
    public int Offset
    {
        get
        {
            return this.offset;
        }
        set
        {
            this.offset = value;
        }
    }

    /// <summary>
    /// Stored in record.Offset. In mode Before the value must be greater than zero.
    /// </summary>
    public double Ratio
    {
        get
        {
            return this.record.Offset;
        }
        set
        {
            if (this.Ratio != value)
            {
                this.EnsureEditable();
                this.CheckRatioAllowed();
                if (this.Mode == IValueNode.Before && value <= 0.0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                this.record.Offset = value;
            }
        }
    }

    /// <summary>
    /// Clearing stores 1 in mode Before, because the Ratio setter rejects values of 0 or less
    /// there, and 0 in any other mode.
    /// </summary>
    public bool IsUndefined
    {
        get
        {
            return double.IsNaN(this.Ratio);
        }
        set
        {
            if (this.IsUndefined != value)
            {
                this.EnsureEditable();
                this.CheckRatioAllowed();
                if (value)
                {
                    this.Ratio = DataRecord.DefaultDouble;
                }
                else
                {
                    this.Ratio = (double) ((this.Mode == IValueNode.Before) ? 1 : 0);
                }
            }
        }
    }

    /// <summary>
    /// When IsAuto is true the name is the mode label, prefixed with Level in mode e, then
    /// series.au() in parentheses; for example, Level 3 in mode e gives "3", the label, and the au
    /// value in parentheses. The setter rejects null and turns IsAuto off after storing the name.
    /// </summary>
    public string DisplayName
    {
        get
        {
            string str;
            if (!this.IsAuto)
            {
                return this.name;
            }
            IValueNode key = this.Mode;
            str = (string) modeNames[key];
            if (key == IValueNode.e)
            {
                str = this.Level.ToString() + str;
            }
            return (str + "(" + this.series.au() + ")");
        }
        set
        {
            if (value == null)
            {
                throw new ArgumentNullException(Module.Decode("", 12));
            }
            this.name = value;
            this.IsAuto = false;
        }
    }

    /// <summary>
    /// Switching on clears the stored name; switching off keeps whatever name was just set.
    /// </summary>
    public bool IsAuto
    {
        get
        {
            return this.isAuto;
        }
        set
        {
            if (this.IsAuto != value)
            {
                this.isAuto = value;
                if (value)
                {
                    this.name = string.Empty;
                }
            }
        }
    }

    public StyleDescriptor BinderRef
    {
        get
        {
            return this.style;
        }
    }

    public IStyleSheet Link
    {
        get
        {
            if (this.link == null)
            {
                throw new NotSupportedException("ExcelObj_AutoFilterGetError");
            }
            return this.link;
        }
    }
}
