using System;
using System.Collections;
using System.Drawing;

/// <summary>
/// A series of a chart [MS-XLS 2.4.252 Series and the SERIES block]: its name, values, categories and bubble sizes (AI + SERIESTEXT,
/// as cell references or literal values), its format and the formats and data labels of its points (<see cref="SlotTable"/>), its
/// chart group (SERTOCRT), its trendlines (<see cref="LayoutCollection"/>) and error bars (<see cref="ElementEditor"/>), and the values
/// the chart cached for it (the cells of the SIINDEX blocks).
/// </summary>
/// <remarks>
/// The short names are the callers' spellings: <c>b</c>, <c>d</c> and <c>c</c> set the values, the categories and the bubble sizes
/// (from a range or literal values); <c>ax</c>/<c>e(int)</c> are the index, <c>ag</c> the chart group, <c>a5</c> the chart type,
/// <c>au</c> the name, <c>aw</c> whether the name is the automatic one, <c>c(bool)</c> and <c>g(bool)</c> keep or drop the X and Y
/// error bars, <c>d(bool)</c> puts the series on the primary or the secondary axis group.
/// </remarks>
internal class SeriesItem : ProxyWrapper, IValueConverter
{
	internal const int SeriesId = 0x1003;
	private const int ReferenceId = 0x1051;
	private const int SeriesTextId = 0x100D;
	private const int GroupId = 0x1045;

	private SeriesCollection collection;
	private SixFieldRecord record;
	private DataBlock[] references = new DataBlock[4];
	private object[][] literals = new object[4][];
	private ArrayList[] cache = new ArrayList[4];
	private string name;
	private bool automaticName = true;
	private string automaticText;
	private int index;
	private int group;
	private RecordKind kind = ChartKinds.ColumnClustered;
	private bool primaryAxis = true;
	private SlotTable points;
	private LayoutCollection trendlines;
	private ElementEditor xErrorBars;
	private ElementEditor yErrorBars;
	private ArrayList kept = new ArrayList();
	private Rectangle plotBounds;

	public SeriesItem(OwnerContext owner, SeriesCollection collection) : this(owner, (object)collection)
	{
	}

	public SeriesItem(OwnerContext owner, object parent) : base(owner, parent)
	{
		this.collection = parent as SeriesCollection;
		this.record = (SixFieldRecord)RecordFactory2.Create(SeriesId);
		this.record.FirstKind = SixFieldRecord.OptionCode.Second;
		this.record.SecondKind = SixFieldRecord.OptionCode.Second;
		this.record.ThirdKind = SixFieldRecord.OptionCode.Second;
		this.points = new SlotTable(owner, this);
		this.trendlines = new LayoutCollection(owner, this);
		for (int id = 0; id < 4; id++)
			this.references[id] = NewReference(id);
	}

	public SeriesItem(OwnerContext owner, SeriesCollection collection, IList records, ref int index) : this(owner, collection)
	{
		this.Read(records, ref index);
	}

	private static DataBlock NewReference(int id)
	{
		DataBlock block = (DataBlock)RecordFactory2.Create(ReferenceId);
		block.SetKind((DataBlock.BlockKind)id);
		block.SetCategory(id == 0 ? DataBlock.BlockCategory.Second : DataBlock.BlockCategory.First);
		return block;
	}

	#region Reading and writing

	/// <summary>Reads the SERIES block at index; index ends on its END.</summary>
	public void Read(IList records, ref int index)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		RecordBase2 first = (RecordBase2)records[index];
		first.b(RecordKind2.bk);
		this.record = (SixFieldRecord)first;
		this.kept.Clear();
		index++;
		if (index >= records.Count || ChartRecords.KindOf(records[index]) != ChartRecords.Begin)
		{
			index--;
			return;
		}
		index++;
		while (index < records.Count)
		{
			RecordBase2 item = (RecordBase2)records[index];
			int id = (int)item.ek();
			if (id == ChartRecords.End)
				return;
			switch (id)
			{
				case ReferenceId:
					{
						DataBlock block = (DataBlock)item;
						int which = (int)block.GetKind();
						if (which >= 0 && which < 4)
							this.references[which] = block;
					}
					break;
				case SeriesTextId:
					this.name = ((PrefixedStringRecord)item).GetText();
					this.automaticName = false;
					break;
				case AttributeList2.FormatId:
					{
						AttributeList2 format = new AttributeList2(Owner(), this, records, ref index);
						int point = format.GetPointIndex();
						ChartArea area = point == ChartArea.WholeSeries ? this.points.GetOwnerProxy() : this.points.Item(point);
						area.SetFormat(format);
					}
					break;
				case GroupId:
					this.group = ChartRecords.U16(ChartRecords.Payload(item, 2), 0);
					break;
				case ChartRecords.Begin:
					{
						int start = index;
						ChartRecords.SkipBlock(records, ref index);
						for (int i = start; i <= index && i < records.Count; i++)
							this.kept.Add(records[i]);
					}
					break;
				default:
					this.kept.Add(item);
					break;
			}
			index++;
		}
	}

	/// <summary>Writes the SERIES block, then its trendlines and error bars as series of their own (added after all series).</summary>
	public void e(ItemCollection2 items)
	{
		if (items == null)
			throw new ArgumentNullException("items");
		this.record.SecondValue = (ushort)this.az();
		if (this.literals[2] != null)
			this.record.FirstValue = (ushort)this.literals[2].Length;
		items.Add(this.record.Clone());
		ChartRecords.AddBegin(items);
		for (int id = 0; id < 4; id++)
		{
			items.Add(this.references[id].Clone());
			if (id == 0 && !this.automaticName && this.name != null && this.references[0].GetCategory() != DataBlock.BlockCategory.Third)
			{
				PrefixedStringRecord text = (PrefixedStringRecord)RecordFactory2.Create(SeriesTextId);
				text.SetText(this.name);
				items.Add(text);
			}
		}
		this.points.Apply(items);
		byte[] groupData = new byte[2];
		ChartRecords.U16(groupData, 0, this.group);
		items.Add(ChartRecords.Build(GroupId, groupData));
		ChartRecords.AddClones(items, this.kept);
		ChartRecords.AddEnd(items);
		IList extra = this.collection != null ? this.collection.AddedItems() : items;
		for (int i = 0; i < this.trendlines.Count; i++)
			this.trendlines[i].WriteItems(extra);
		if (this.xErrorBars != null)
			this.xErrorBars.WriteItems(extra);
		if (this.yErrorBars != null)
			this.yErrorBars.WriteItems(extra);
	}

	/// <summary>Writes the data labels of the series and its points.</summary>
	public void f(ItemCollection2 items)
	{
		if (items == null)
			throw new ArgumentNullException("items");
		this.points.Release(items);
	}

	/// <summary>A copy of the series under another collection.</summary>
	public SeriesItem a(object target, Hashtable fonts, IDictionary formats)
	{
		if (target == null)
			throw new ArgumentNullException("target");
		SeriesItem copy = (SeriesItem)MemberwiseClone();
		copy.SetTarget(target);
		copy.collection = target as SeriesCollection;
		copy.record = (SixFieldRecord)this.record.Clone();
		copy.references = new DataBlock[4];
		copy.literals = new object[4][];
		copy.cache = new ArrayList[4];
		for (int id = 0; id < 4; id++)
		{
			copy.references[id] = (DataBlock)this.references[id].Clone();
			copy.literals[id] = this.literals[id] == null ? null : (object[])this.literals[id].Clone();
			copy.cache[id] = ChartRecords.CloneList(this.cache[id]);
		}
		copy.kept = ChartRecords.CloneList(this.kept);
		copy.points = (SlotTable)this.points.DeepCopy(copy, this.GetDocument(), fonts, formats);
		copy.trendlines = (LayoutCollection)this.trendlines.Convert(copy);
		copy.xErrorBars = this.xErrorBars == null ? null : this.xErrorBars.Copy(copy, fonts);
		copy.yErrorBars = this.yErrorBars == null ? null : this.yErrorBars.Copy(copy, fonts);
		return copy;
	}

	object IValueConverter.Convert(object value)
	{
		return this.a(value, null, null);
	}

	/// <summary>Marks the fonts of the data labels and trendline labels.</summary>
	public void a(bool[] used)
	{
		foreach (ChartArea area in this.points)
			area.a(used);
		this.points.GetOwnerProxy().a(used);
		for (int i = 0; i < this.trendlines.Count; i++)
			this.trendlines[i].SetFlags(used);
		if (this.xErrorBars != null)
			this.xErrorBars.Apply(used);
		if (this.yErrorBars != null)
			this.yErrorBars.Apply(used);
	}

	/// <summary>Moves the font indices of the data labels through the map of old to new indices.</summary>
	public void a(int[] map)
	{
		foreach (ChartArea area in this.points)
			area.a(map);
		this.points.GetOwnerProxy().a(map);
		for (int i = 0; i < this.trendlines.Count; i++)
			this.trendlines[i].SetFlags(map);
	}

	/// <summary>Records the plot rectangle the series is laid out in.</summary>
	public void a(int left, int top, Rectangle bounds, int level, Rectangle clip)
	{
		this.plotBounds = Rectangle.Intersect(bounds, clip.IsEmpty ? bounds : clip);
	}

	public Rectangle GetPlotBounds()
	{
		return this.plotBounds;
	}

	#endregion

	#region Owners

	/// <summary>The chart.</summary>
	public ChartSeries ab()
	{
		return (ChartSeries)GetAs(typeof(ChartSeries));
	}

	public ChartSeries GetChart()
	{
		return this.ab();
	}

	public ChartSeries GetSeries()
	{
		return this.ab();
	}

	public ChartSeries GetParent()
	{
		return this.ab();
	}

	public ChartSeries @as()
	{
		return this.ab();
	}

	/// <summary>The series collection.</summary>
	public SeriesCollection bt()
	{
		if (this.collection == null)
			this.collection = (SeriesCollection)GetAs(typeof(SeriesCollection));
		return this.collection;
	}

	public SeriesCollection GetCollection()
	{
		return this.bt();
	}

	/// <summary>The workbook.</summary>
	public Document2 al()
	{
		ChartSeries chart = this.ab();
		return chart != null ? chart.GetOwnerWorkbook() : (Document2)GetAs(typeof(Document2));
	}

	public Document2 GetDocument()
	{
		return this.al();
	}

	public Document2 bm()
	{
		return this.al();
	}

	#endregion

	#region Index, group and type

	/// <summary>The index of the series.</summary>
	public int ax()
	{
		return this.index;
	}

	public int GetIndex()
	{
		return this.index;
	}

	public int GetOrder()
	{
		return this.index;
	}

	/// <summary>Sets the index of the series.</summary>
	public void e(int value)
	{
		this.index = value;
	}

	/// <summary>Gives a newly added series the formats of its index.</summary>
	public void a(int value)
	{
		this.index = value;
		AttributeList2 format = this.points.GetOwnerProxy().u();
		format.SetSeriesIndex(value);
		format.SetOrder(value);
	}

	/// <summary>The chart group (its drawing order) the series belongs to.</summary>
	public int ag()
	{
		return this.group;
	}

	public int GetGroupIndex()
	{
		return this.group;
	}

	public void SetGroupIndex(int value)
	{
		this.group = value;
	}

	/// <summary>The chart group of the series.</summary>
	public ChartKindNames u()
	{
		ChartSeries chart = this.ab();
		if (chart == null)
			return null;
		ChartKindNames found = null;
		ItemStore primary = chart.GetPrimaryView();
		if (primary != null)
			found = primary.FindKindNames(this.group);
		if (found == null)
		{
			ItemStore secondary = chart.GetSecondaryView();
			if (secondary != null)
				found = secondary.FindKindNames(this.group);
		}
		return found;
	}

	public ChartKindNames GetOptions()
	{
		return this.u();
	}

	/// <summary>Whether the series is drawn on the secondary axis group.</summary>
	public bool UsesSecondaryAxis()
	{
		ChartKindNames owner = this.u();
		return owner != null && owner.GetStore() != null && this.ab() != null && owner.GetStore() == this.ab().GetSecondaryView();
	}

	/// <summary>Puts the series on the primary (true) or the secondary (false) axis group.</summary>
	public void d(bool primary)
	{
		this.primaryAxis = primary;
	}

	public bool IsOnPrimaryAxis()
	{
		return this.primaryAxis;
	}

	/// <summary>The chart type of the series.</summary>
	public RecordKind a5()
	{
		return this.kind;
	}

	public RecordKind GetKind()
	{
		return this.kind;
	}

	public RecordKind GetChartType()
	{
		return this.kind;
	}

	/// <summary>Sets the chart type; find puts the series in a chart group of that type.</summary>
	public void b(RecordKind value, bool find)
	{
		RecordKind previous = this.kind;
		this.kind = value;
		ChartSeries chart = this.ab();
		if (!find || chart == null || chart.GetActiveUnit() == null)
			return;
		ListPair pair = chart.GetActiveUnit().GetTargetProxy();
		if (pair == null)
			return;
		ChartKindNames owner = this.FindGroup(value);
		if (owner == null)
			owner = pair.Resolve(value, previous, Owner(), chart);
		this.group = owner.ev();
	}

	private ChartKindNames FindGroup(RecordKind value)
	{
		ChartSeries chart = this.ab();
		ItemStore[] stores = { chart.GetPrimaryView(), chart.GetSecondaryView() };
		foreach (ItemStore store in stores)
		{
			if (store == null)
				continue;
			for (int i = 0; i < store.Count; i++)
				if (ChartKindNames.a(store.e(i).GetKind()) == ChartKindNames.a(value))
					return store.e(i);
		}
		return null;
	}

	public void c(RecordKind value)
	{
		this.b(value, true);
	}

	public void SetChartType(RecordKind value)
	{
		this.b(value, true);
	}

	/// <summary>The family name of the chart type (bar, line, pie …).</summary>
	public string a1()
	{
		return ChartKindNames.a(this.kind);
	}

	public string a3()
	{
		return this.a1();
	}

	/// <summary>The name of the chart type itself.</summary>
	public string ac()
	{
		return this.kind.ToString();
	}

	#endregion

	#region Name

	/// <summary>The name of the series.</summary>
	public string au()
	{
		if (!this.automaticName && this.name != null)
			return this.name;
		if (this.references[0].GetCategory() == DataBlock.BlockCategory.Third)
		{
			CellRange range = this.ResolveRange(this.references[0]);
			if (range != null)
				return range.GetAddress();
		}
		return this.automaticText;
	}

	public string GetName()
	{
		return this.au();
	}

	public string GetNameText()
	{
		return this.au();
	}

	/// <summary>Sets the name: a formula ("=A1") links it to a cell, other text is literal.</summary>
	public void en(string value)
	{
		if (value != null && value.StartsWith("=") && this.SetReference(0, value.Substring(1)))
		{
			this.automaticName = false;
			this.name = null;
			return;
		}
		this.name = value;
		this.automaticName = value == null;
		this.references[0] = NewReference(0);
	}

	public void SetName(string value)
	{
		this.en(value);
	}

	/// <summary>Sets the automatic name (such as "Series1").</summary>
	public void d(string value)
	{
		this.automaticText = value;
	}

	/// <summary>Sets whether the series keeps its automatic name.</summary>
	public void e(bool value)
	{
		this.automaticName = value;
	}

	/// <summary>Whether the series has its automatic name.</summary>
	public bool aw()
	{
		return this.automaticName;
	}

	public bool IsNameAutomatic()
	{
		return this.automaticName;
	}

	public bool HasCustomName()
	{
		return !this.automaticName;
	}

	#endregion

	#region Data

	/// <summary>The range a reference of the series points at; null for literal data.</summary>
	public CellRange ResolveRange(DataBlock block)
	{
		if (block == null || block.GetCategory() != DataBlock.BlockCategory.Third)
			return null;
		FormulaToken[] tokens = block.GetEntries();
		Document2 document = this.al();
		if (tokens == null || tokens.Length == 0 || document == null)
			return null;
		string text = document.GetParser().ToText(tokens);
		if (string.IsNullOrEmpty(text))
			return null;
		NodeCollection2 sheets = document.GetWorksheets();
		if (sheets == null || sheets.Count == 0)
			return null;
		return sheets.GetItem(0).FindRange(text, false);
	}

	private bool SetReference(int id, string address)
	{
		Document2 document = this.al();
		if (document == null || string.IsNullOrEmpty(address))
			return false;
		NodeCollection2 sheets = document.GetWorksheets();
		if (sheets == null || sheets.Count == 0)
			return false;
		CellRange range = sheets.GetItem(0).FindRange(address, false);
		if (range == null)
			return false;
		this.SetRange(id, range);
		return true;
	}

	private void SetRange(int id, CellRange range)
	{
		DataBlock block = NewReference(id);
		if (range != null)
		{
			block.SetCategory(DataBlock.BlockCategory.Third);
			block.SetEntries(((IColumnProvider)range).GetColumns());
		}
		this.references[id] = block;
	}

	private CellRange GetRange(int id)
	{
		return this.ResolveRange(this.references[id]);
	}

	private void SetLiterals(int id, object[] values)
	{
		this.literals[id] = values;
		if (values != null && this.references[id].GetCategory() != DataBlock.BlockCategory.Third)
			this.references[id].SetCategory(DataBlock.BlockCategory.Second);
	}

	/// <summary>The values: the range they come from.</summary>
	public CellRange aq()
	{
		return this.GetRange(1);
	}

	public CellRange GetValueRange()
	{
		return this.aq();
	}

	public CellRange GetValuesRange()
	{
		return this.aq();
	}

	public CellRange GetRange()
	{
		return this.aq();
	}

	/// <summary>The values as given or cached.</summary>
	public object[] ap()
	{
		return this.literals[1];
	}

	public object[] GetValues()
	{
		return this.ap();
	}

	/// <summary>Sets the range of the values.</summary>
	public void b(CellRange range)
	{
		this.SetRange(1, range);
	}

	public void SetValuesRange(CellRange range)
	{
		this.b(range);
	}

	/// <summary>Sets the values as literals (or the cache of the range).</summary>
	public void b(object[] values)
	{
		this.SetLiterals(1, values);
	}

	/// <summary>Sets the range of the categories.</summary>
	public void d(CellRange range)
	{
		this.SetRange(2, range);
	}

	public void d(object[] values)
	{
		this.SetLiterals(2, values);
	}

	public CellRange GetCategoryRange()
	{
		return this.GetRange(2);
	}

	public object[] GetCategoryValues()
	{
		return this.literals[2];
	}

	/// <summary>Sets the range of the bubble sizes.</summary>
	public void c(CellRange range)
	{
		this.SetRange(3, range);
	}

	public void c(object[] values)
	{
		this.SetLiterals(3, values);
	}

	public CellRange GetBubbleSizeRange()
	{
		return this.GetRange(3);
	}

	public object[] GetBubbleSizes()
	{
		return this.literals[3];
	}

	/// <summary>The number of points.</summary>
	public int az()
	{
		if (this.literals[1] != null)
			return this.literals[1].Length;
		CellRange range = this.aq();
		if (range != null)
			return range.Count;
		return this.record.SecondValue;
	}

	/// <summary>Sets the number of cached points.</summary>
	public void b(int count)
	{
		this.record.SecondValue = (ushort)count;
		if (count == 0)
		{
			for (int id = 1; id < 4; id++)
				this.cache[id] = null;
		}
	}

	/// <summary>Takes a cell of the chart's value cache (an SIINDEX block of kind 1 values, 2 categories, 3 bubble sizes).</summary>
	public void a(int which, CellAddress cell)
	{
		if (which < 1 || which > 3)
			throw new ArgumentOutOfRangeException("which");
		if (cell == null)
			throw new ArgumentNullException("cell");
		if (this.cache[which] == null)
			this.cache[which] = new ArrayList();
		this.cache[which].Add(cell);
	}

	/// <summary>The cells of the value cache of one kind; null when the series has none.</summary>
	public ArrayList c(int which)
	{
		if (which < 1 || which > 3)
			throw new ArgumentOutOfRangeException("which");
		ArrayList cells = this.cache[which];
		if (cells == null)
			return null;
		foreach (CellAddress cell in cells)
			cell.RightValue(this.index);
		return cells;
	}

	#endregion

	#region Points, trendlines, error bars

	/// <summary>The points of the series.</summary>
	public SlotTable a8()
	{
		return this.points;
	}

	public SlotTable GetPoints()
	{
		return this.points;
	}

	public SlotTable GetLayout()
	{
		return this.points;
	}

	/// <summary>The format of the series as a whole.</summary>
	public AttributeList2 ao()
	{
		return this.points.GetOwnerProxy().u();
	}

	public AttributeList2 GetFormat()
	{
		return this.ao();
	}

	public AttributeList2 GetDefinition()
	{
		return this.ao();
	}

	/// <summary>The trendlines.</summary>
	public LayoutCollection ar()
	{
		return this.trendlines;
	}

	public LayoutCollection GetParameters()
	{
		return this.trendlines;
	}

	public LayoutCollection GetTrendlines()
	{
		return this.trendlines;
	}

	public LayoutCollection GetTrendLines()
	{
		return this.trendlines;
	}

	public bool HasXErrorBars()
	{
		return this.xErrorBars != null;
	}

	public bool HasYErrorBars()
	{
		return this.yErrorBars != null;
	}

	public ElementEditor GetXErrorBars()
	{
		return this.xErrorBars;
	}

	public ElementEditor GetYErrorBars()
	{
		return this.yErrorBars;
	}

	/// <summary>The X error bars, made when the series has none.</summary>
	public ElementEditor GetAltEditor()
	{
		this.SetHasAltEditor(true);
		return this.xErrorBars;
	}

	/// <summary>The Y error bars, made when the series has none.</summary>
	public ElementEditor GetEditor()
	{
		this.SetHasEditor(true);
		return this.yErrorBars;
	}

	public void SetHasAltEditor(bool value)
	{
		this.c(value);
	}

	public void SetHasEditor(bool value)
	{
		this.g(value);
	}

	/// <summary>Keeps (making them when missing) or drops the X error bars.</summary>
	public void c(bool value)
	{
		if (!value)
			this.xErrorBars = null;
		else if (this.xErrorBars == null)
			this.xErrorBars = new ElementEditor(Owner(), this, false);
	}

	/// <summary>Keeps (making them when missing) or drops the Y error bars.</summary>
	public void g(bool value)
	{
		if (!value)
			this.yErrorBars = null;
		else if (this.yErrorBars == null)
			this.yErrorBars = new ElementEditor(Owner(), this, true);
	}

	public void SetHorizontalBars(bool value)
	{
		this.c(value);
	}

	public void SetVerticalBars(bool value)
	{
		this.g(value);
	}

	/// <summary>Takes error bars read for the series.</summary>
	public void SetErrorBars(ElementEditor bars, bool vertical)
	{
		if (vertical)
			this.yErrorBars = bars;
		else
			this.xErrorBars = bars;
	}

	#endregion
}
