/*
 * Edits an error-bar element attached to a chart series: it holds a config record (type, scale,
 * active flag, style), a line style, a data reference block and up to two custom cell ranges,
 * primary for the plus side and secondary for the minus side. It is built either from
 * factory-created records or from a loaded record list through Load, which recovers the direction,
 * the side and any custom range. WriteItems writes the records back out, once per side or twice
 * when the mode is Both, with WriteErrorBar chaining AddEnd, WriteReferences, AddHeader and the
 * config record. Each constructor and Copy must find an owning SeriesItem, because loading,
 * copying and writing all go through it.
 */
using System;
using System.Collections;

internal class ElementEditor : ProxyWrapper, IConfigurable
{
	internal const int MinLevel = 1;
	internal const int MaxLevel = 10;

	/// <summary>
	/// Selects between the two bar directions: Load sets it for the Gamma and Delta styles,
	/// WriteItems passes it to WriteErrorBar as the vertical argument, Reset uses it to pick a
	/// level of 10 instead of 1, and GetOwnerProxy uses it to pick which series bar flag to clear.
	/// </summary>
	private bool isReadOnly;

	private StyleDescriptor style;

	private DataBlock block;

	private ConfigRecord2 config;

	/// <summary>
	/// Which sides are written (Plus, Minus or Both); WriteItems writes two error-bar groups only
	/// for Both.
	/// </summary>
	private ExportFormat mode;

	/// <summary>
	/// Custom range for the plus side; PrepareMode clears it when the mode becomes Minus.
	/// </summary>
	private CellRange primary;

	/// <summary>
	/// Custom range for the minus side; PrepareMode clears it when the mode becomes Plus.
	/// </summary>
	private CellRange secondary;

	private SeriesItem series;

	public ElementEditor(OwnerContext owner, object parent, bool readOnly) : base(owner, parent)
	{
		this.block = (DataBlock)RecordFactory2.Create(RecordKind2.DataReference);
		this.style = new StyleDescriptor(owner, this);
		this.isReadOnly = readOnly;
		this.config = (ConfigRecord2)RecordFactory2.Create(RecordKind2.ErrorBar);
		// Level writes into config, so this must come after config is created; when readOnly is
		// true the editor keeps whatever scale the factory record holds.
		if (!readOnly)
		{
			this.Level = 1d;
		}
		this.AttachSeries();
	}

	/// <summary>
	/// Style and config are not created here; Load takes them from the LineFormat and ErrorBar
	/// records in the list, and Load reads config after its loop.
	/// </summary>
	public ElementEditor(OwnerContext owner, object parent, IList opcodes) : base(owner, parent)
	{
		this.block = (DataBlock)RecordFactory2.Create(RecordKind2.DataReference);
		if (opcodes == null)
		{
			throw new ArgumentNullException("opcodes");
		}
		// AttachSeries must run before Load, because Load resolves custom ranges through the
		// series.
		this.AttachSeries();
		this.Load(opcodes);
	}

	/// <summary>
	/// Decides whether switching to the given mode is allowed, and drops the range of the side
	/// being turned off. Non-custom bars accept any mode. For custom bars, Minus clears primary and
	/// needs secondary, Plus clears secondary and needs primary, and Both needs both ranges. The
	/// range is cleared even when the result is false, before the Mode setter throws.
	/// </summary>
	private bool PrepareMode(ExportFormat value)
	{
		if (this.Status != ErrorBarTypeCode.Custom)
		{
			return true;
		}
		if (value == ExportFormat.Minus)
		{
			this.primary = null;
			return this.secondary != null;
		}
		if (value == ExportFormat.Plus)
		{
			this.secondary = null;
			return this.primary != null;
		}
		if (this.primary == null)
		{
			return false;
		}
		return this.secondary != null;
	}

	/// <summary>
	/// Restores the fixed type, an enabled style and bar, the default scale (10 when the flag is
	/// set, else 1), both sides, and no custom ranges.
	/// </summary>
	public void Reset()
	{
		this.Status = ErrorBarTypeCode.Fixed;
		this.Binder.IsEnabled = true;
		this.IsEnabled = true;
		this.Level = this.isReadOnly ? 10d : 1d;
		this.mode = ExportFormat.Both;
		this.secondary = null;
		this.primary = null;
	}

	/// <summary>
	/// Makes a shallow clone, retargets it to the session, then replaces every shared reference:
	/// style is duplicated for the copy, config and block are deep-cloned, and each range is
	/// re-read with the inputs table against the document of the copy's series. AttachSeries runs
	/// after SetTarget, so the copy looks up its series only after it has been retargeted.
	/// </summary>
	public ElementEditor Copy(object session, Hashtable inputs1)
	{
		ElementEditor copy;
		Document2 document;
		if (session == null)
		{
			throw new ArgumentNullException("session");
		}
		copy = (ElementEditor)this.MemberwiseClone();
		copy.SetTarget(session);
		copy.AttachSeries();
		document = copy.series.GetDocument();
		copy.style = this.style.Duplicate(copy);
		if (this.config != null)
		{
			copy.config = (ConfigRecord2)DeepCopyHelper.CloneOrNull(this.config);
		}
		copy.block = (DataBlock)DeepCopyHelper.CloneOrNull(this.block);
		if (this.secondary != null)
		{
			copy.secondary = ((IWorkbookReader)this.secondary).Read(copy, inputs1, document);
		}
		if (this.primary != null)
		{
			copy.primary = ((IWorkbookReader)this.primary).Read(copy, inputs1, document);
		}
		return copy;
	}

	/// <summary>
	/// Clears the series flag that matches this bar's direction: vertical bars when the flag is
	/// set, horizontal bars otherwise.
	/// </summary>
	public void GetOwnerProxy()
	{
		if (this.isReadOnly)
		{
			this.series.SetVerticalBars(false);
			return;
		}
		this.series.SetHorizontalBars(false);
	}

	/// <summary>
	/// Looks up the owning SeriesItem through GetAs; without one, construction and copying fail
	/// with NotSupportedException.
	/// </summary>
	private void AttachSeries()
	{
		this.series = (SeriesItem)this.GetAs(typeof(SeriesItem));
		if (this.series == null)
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Returns the formula tokens of the secondary range (true) or the primary range (false), or
	/// null when that side has no range.
	/// </summary>
	private FormulaToken[] GetRangeTokens(bool useSecondary)
	{
		CellRange range = useSecondary ? this.secondary : this.primary;
		if (range == null)
		{
			return null;
		}
		return ((IColumnProvider)range).GetColumns();
	}

	/// <summary>
	/// Passes the block's tokens and the caller's flag array to MarkTokens; does nothing when there
	/// is no block.
	/// </summary>
	public void Apply(bool[] objects)
	{
		if (this.block != null)
		{
			ExcelReferenceParser.MarkTokens(this.block.GetEntries(), objects);
		}
	}

	/// <summary>
	/// Scans the records, keeping the last LineFormat as style, the last DataReference as block and
	/// the last ErrorBar as config; each DataReference of category Third is resolved to a range
	/// through the series. After the scan, the config style decides side and direction: Beta and
	/// Delta mean minus, Gamma and Delta set the flag. For example, Delta gives mode Minus with the
	/// flag set, and any resolved range is stored as secondary.
	/// </summary>
	private void Load(IList records)
	{
		CellRange range;
		int count;
		RecordBase2 record;
		RecordKind2 kind;
		ConfigRecord2.ConfigStyle barStyle;
		bool minus;
		if (records == null)
		{
			throw new ArgumentNullException("records");
		}
		range = null;
		count = records.Count;
		for (int index = 0; index < count; index++)
		{
			record = (RecordBase2)records[index];
			kind = record.GetRecordKind();
			if (kind == RecordKind2.LineFormat)
			{
				this.style = new StyleDescriptor(this.Owner(), this, (ExtendedRecord)record);
			}
			else if (kind == RecordKind2.DataReference)
			{
				this.block = (DataBlock)record;
				if (this.block.GetCategory() == DataBlock.BlockCategory.Third)
				{
					range = this.series.ResolveRange(this.block);
				}
			}
			else if (kind == RecordKind2.ErrorBar)
			{
				this.config = (ConfigRecord2)record;
			}
		}
		// On this path only an ErrorBar record in the list supplies config, and config is read
		// here unconditionally.
		barStyle = this.config.GetStyle();
		minus = barStyle == ConfigRecord2.ConfigStyle.Beta || barStyle == ConfigRecord2.ConfigStyle.Delta;
		this.isReadOnly = barStyle == ConfigRecord2.ConfigStyle.Gamma || barStyle == ConfigRecord2.ConfigStyle.Delta;
		this.mode = minus ? ExportFormat.Minus : ExportFormat.Plus;
		// With no custom range loaded, both range fields keep their earlier values.
		if (range == null)
		{
			return;
		}
		if (minus)
		{
			this.secondary = range;
		}
		else
		{
			this.primary = range;
		}
	}

	/// <summary>
	/// Appends the error-bar records for this editor. For Both it writes the minus group first and
	/// then clones config, because WriteErrorBar sets the style on config and adds that same object
	/// to the list; without the clone both groups would share one record carrying the last style.
	/// </summary>
	public void WriteItems(IList records)
	{
		int seriesIndex;
		if (records == null)
		{
			throw new ArgumentNullException("records");
		}
		this.config.SetOffset((ushort)1);
		seriesIndex = this.series.GetIndex();
		if (this.mode == ExportFormat.Both)
		{
			this.WriteErrorBar(records, this.isReadOnly, true, seriesIndex);
			this.config = (ConfigRecord2)this.config.Clone();
			this.WriteErrorBar(records, this.isReadOnly, false, seriesIndex);
			return;
		}
		this.WriteErrorBar(records, this.isReadOnly, this.mode == ExportFormat.Minus, seriesIndex);
	}

	/// <summary>
	/// Appends four DataReference records of kinds First to Fourth, each cloned from the one
	/// before, so settings carry over unless reset. For a custom bar, the chosen side's tokens go
	/// with category Third on kind Second when the flag is set, or on kind Third otherwise. Kind
	/// Third without tokens and kind Fourth always are reset to category Second with null entries.
	/// </summary>
	private void WriteReferences(IList records, bool useSecondary)
	{
		DataBlock reference;
		if (records == null)
		{
			throw new ArgumentNullException("records");
		}
		reference = (DataBlock)RecordFactory2.Create(RecordKind2.DataReference);
		reference.SetKind(DataBlock.BlockKind.First);
		reference.SetCategory(DataBlock.BlockCategory.Second);
		records.Add(reference);
		reference = (DataBlock)reference.Clone();
		reference.SetKind(DataBlock.BlockKind.Second);
		records.Add(reference);
		// The Second-kind record is already in the list, so changing it here changes the record
		// that was added.
		if (this.Status == ErrorBarTypeCode.Custom && this.isReadOnly)
		{
			reference.SetCategory(DataBlock.BlockCategory.Third);
			reference.SetEntries(this.GetRangeTokens(useSecondary));
		}
		reference = (DataBlock)reference.Clone();
		reference.SetKind(DataBlock.BlockKind.Third);
		if (this.Status == ErrorBarTypeCode.Custom && !this.isReadOnly)
		{
			reference.SetCategory(DataBlock.BlockCategory.Third);
			reference.SetEntries(this.GetRangeTokens(useSecondary));
		}
		else
		{
			reference.SetEntries((FormulaToken[])null);
			reference.SetCategory(DataBlock.BlockCategory.Second);
		}
		records.Add(reference);
		reference = (DataBlock)reference.Clone();
		reference.SetKind(DataBlock.BlockKind.Fourth);
		reference.SetEntries((FormulaToken[])null);
		reference.SetCategory(DataBlock.BlockCategory.Second);
		records.Add(reference);
	}

	/// <summary>
	/// Appends a DataFormat record with width 65535, height set to order and depth set to the
	/// series index, then a Begin..End block with bar shape, the style's own records, and area, pie
	/// and marker formats.
	/// </summary>
	internal static void AddHeader(IList records, StyleDescriptor style, int seriesIndex, int order)
	{
		BasicRecord format;
		RecordBase2 record;
		if (records == null)
		{
			throw new ArgumentNullException("records");
		}
		if (style == null)
		{
			throw new ArgumentNullException("style");
		}
		format = (BasicRecord)RecordFactory2.Create(RecordKind2.DataFormat);
		format.SetWidth((ushort)65535);
		format.SetHeight((ushort)order);
		format.SetDepth((ushort)seriesIndex);
		records.Add(format);
		record = RecordFactory2.Create(RecordKind2.Begin);
		records.Add(record);
		record = RecordFactory2.Create(RecordKind2.BarShape);
		records.Add(record);
		style.SaveToList(records);
		record = RecordFactory2.Create(RecordKind2.AreaFormat);
		records.Add(record);
		record = RecordFactory2.Create(RecordKind2.PieFormat);
		records.Add(record);
		record = RecordFactory2.Create(RecordKind2.MarkerFormat);
		records.Add(record);
		record = RecordFactory2.Create(RecordKind2.End);
		records.Add(record);
	}

	/// <summary>
	/// Writes one error-bar group: a Series record whose count is the sum of both ranges' Version
	/// values, then Begin, the four references, the format header, a SeriesParent, the config and
	/// End. The collection's current index is the header order and is then advanced by one, so each
	/// group gets the next order. The parent value is the series index plus one, so index 0 gives
	/// 1. The style encodes direction and side: vertical minus Delta, vertical plus Gamma,
	/// horizontal minus Beta, horizontal plus Alpha, which is what Load decodes.
	/// </summary>
	private void WriteErrorBar(IList records, bool vertical, bool useSecondary, int seriesIndex)
	{
		int primaryCount;
		int secondaryCount;
		RecordBase2 record;
		SeriesCollection collection;
		ShortRecord parentRecord;
		if (records == null)
		{
			throw new ArgumentNullException("records");
		}
		primaryCount = this.primary != null ? (this.primary as IWorkbookReader).Version() : 0;
		secondaryCount = this.secondary != null ? (this.secondary as IWorkbookReader).Version() : 0;
		AddEnd(records, secondaryCount + primaryCount);
		record = RecordFactory2.Create(RecordKind2.Begin);
		records.Add(record);
		this.WriteReferences(records, useSecondary);
		collection = this.series.GetCollection();
		AddHeader(records, this.style, seriesIndex, collection.CurrentIndex());
		collection.SetCurrentIndex(collection.CurrentIndex() + 1);
		parentRecord = (ShortRecord)RecordFactory2.Create(RecordKind2.SeriesParent);
		parentRecord.Value = (ushort)(seriesIndex + 1);
		records.Add(parentRecord);
		if (vertical)
		{
			this.config.SetStyle(useSecondary ? ConfigRecord2.ConfigStyle.Delta : ConfigRecord2.ConfigStyle.Gamma);
		}
		else
		{
			this.config.SetStyle(useSecondary ? ConfigRecord2.ConfigStyle.Beta : ConfigRecord2.ConfigStyle.Alpha);
		}
		records.Add(this.config);
		record = RecordFactory2.Create(RecordKind2.End);
		records.Add(record);
	}

	/// <summary>
	/// Appends a Series record with its three kind fields set to Second and its second value set to
	/// count.
	/// </summary>
	internal static void AddEnd(IList records, int count)
	{
		SixFieldRecord seriesRecord;
		if (records == null)
		{
			throw new ArgumentNullException("records");
		}
		seriesRecord = (SixFieldRecord)RecordFactory2.Create(RecordKind2.Series);
		seriesRecord.FirstKind = SixFieldRecord.OptionCode.Second;
		seriesRecord.SecondKind = SixFieldRecord.OptionCode.Second;
		seriesRecord.ThirdKind = SixFieldRecord.OptionCode.Second;
		seriesRecord.SecondValue = (ushort)count;
		records.Add(seriesRecord);
	}

	/// <summary>
	/// Lets ShiftTokens adjust the block's tokens by the index array and writes them back only when
	/// it reports a change; does nothing when there is no block.
	/// </summary>
	public void Bind(int[] indexes)
	{
		FormulaToken[] tokens;
		if (this.block == null)
		{
			return;
		}
		tokens = this.block.GetEntries();
		if (ExcelReferenceParser.ShiftTokens(tokens, indexes))
		{
			this.block.SetEntries(tokens);
		}
	}

	public StyleDescriptor Binder
	{
		get
		{
			return this.style;
		}
	}

	/// <summary>
	/// Reports the config's active flag, which the IsEnabled setter writes.
	/// </summary>
	public bool GetTargetProxy()
	{
		return this.config.IsActive();
	}

	public bool IsEnabled
	{
		set
		{
			this.config.SetActive(value);
		}
	}

	/// <summary>
	/// Setting the current value does nothing; otherwise PrepareMode may clear a range, and when a
	/// needed range is missing the setter throws before mode changes.
	/// </summary>
	public ExportFormat Mode
	{
		get
		{
			return this.mode;
		}
		set
		{
			if (value == this.Mode)
			{
				return;
			}
			if (!this.PrepareMode(value))
			{
				throw new NotSupportedException();
			}
			this.mode = value;
		}
	}

	public bool IsReadOnly
	{
		get
		{
			return this.isReadOnly;
		}
	}

	/// <summary>
	/// Assigning a range makes the bar custom and sets mode to Plus, or to Both when a secondary
	/// exists; the block's entries become this range's columns, so the block holds whichever side
	/// was set last.
	/// </summary>
	public CellRange Primary
	{
		get
		{
			return this.primary;
		}
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			this.mode = this.secondary == null ? ExportFormat.Plus : ExportFormat.Both;
			this.config.SetMode(ErrorBarTypeCode.Custom);
			this.primary = value;
			this.block.SetEntries((value as IColumnProvider).GetColumns());
		}
	}

	/// <summary>
	/// Stored as the config's scale; negative values throw, while zero is allowed.
	/// </summary>
	public double Level
	{
		get
		{
			return this.config.GetScale();
		}
		set
		{
			if (value < 0d)
			{
				throw new ArgumentOutOfRangeException("value");
			}
			this.config.SetScale(value);
		}
	}

	/// <summary>
	/// Counterpart of Primary: mode becomes Minus, or Both when a primary exists, and the block
	/// takes this range's columns.
	/// </summary>
	public CellRange Secondary
	{
		get
		{
			return this.secondary;
		}
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			this.mode = this.primary != null ? ExportFormat.Both : ExportFormat.Minus;
			this.config.SetMode(ErrorBarTypeCode.Custom);
			this.secondary = value;
			this.block.SetEntries((value as IColumnProvider).GetColumns());
		}
	}

	/// <summary>
	/// Custom is refused while both ranges are null; any other type is written straight to config.
	/// </summary>
	public ErrorBarTypeCode Status
	{
		get
		{
			return this.config.GetMode();
		}
		set
		{
			if (value == ErrorBarTypeCode.Custom && this.primary == null && this.secondary == null)
			{
				throw new NotSupportedException();
			}
			this.config.SetMode(value);
		}
	}
}
