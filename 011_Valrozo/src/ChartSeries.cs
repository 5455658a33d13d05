/*
 * Turns a chart sheet into an ordered item collection, and changes its chart kind, styles and
 * stored indices. WriteBody drives the output: it sets the header flags, and then either copies
 * stored raw records unchanged or builds the body. The built body has a header, a point list and
 * formats, then a ChartBegin…ChartEnd block that holds the layout, series count, axes and end
 * block. WriteLayout in turn writes the root element, groups, entries, overlay and data, in that
 * order. SetKind rebuilds units and color modes for a new kind, and the Apply and Insert methods
 * remap indices already stored in items.
 */
using System;
using System.Collections;
using System.Drawing;

internal partial class ChartSeries : SheetBase, ISheetSettings, IRangeSource, IActivatable, IValueConverter
{
	/// <summary>
	/// itemList is read as a flat stream: a ChartOptions entry is applied as a rule, and any other
	/// entry is an int series id followed by the items the ParameterItem constructor reads.
	/// </summary>
	private void WriteItems()
	{
		// The item table is fetched only when highlighted; when it is null, the key insertion
		// below is skipped.
		ItemTable table = IsHighlighted() ? Shadow.GetItemTable() : null;
		int count = itemList.Count;
		for (int index = 0; index < count; index++)
		{
			if (itemList[index] is ChartOptions)
			{
				Monitor.ApplyRule(itemList[index] as ChartOptions);
				continue;
			}
			int seriesId = (int)itemList[index];
			SeriesItem series = Monitor.GetSeries(seriesId);
			LayoutCollection parameters = series.GetParameters();
			// Moves past the series id so the constructor starts at the next item; index is passed
			// by ref, so the constructor can also move the loop position.
			index++;
			ItemEntry entry;
			ParameterItem parameter = new ParameterItem(Owner(), parameters, itemList, ref index, out entry);
			parameters.AppendItem(parameter);
			if (table != null && entry != null)
			{
				// The key is the series' total point count, read after the parameter has been
				// appended to that series.
				int key = Monitor.GetTotalPoints(seriesId);
				table.ShiftKeys(key, 1);
				table.Insert(key, entry);
			}
		}
	}

	public void WriteBody(ItemCollection2 items)
	{
		if (items == null)
		{
			throw new ArgumentNullException(Module.Decode("", 16));
		}
		headerRecord.SetCompression(ZipFileHeader.CompressionMethod2.Sealed);
		headerRecord.SetHasWorksheet(((ProxyWrapper)this).GetAs(typeof(Worksheet)) != null);
		// When raw records are present they replace the whole generated body, but the header flags
		// above are still set first.
		if (base.RawRecords.Count > 0)
		{
			items.CopyFromList(base.RawRecords);
			return;
		}
		items.AddItem(headerRecord);
		WriteHeaderBlock(items);
		Transceiver.Write(items);
		WritePointList(items);
		// A frozen chart gets a FrozenFrame record here, and later skips the chart format, series
		// text and defaults.
		if (IsFrozen)
		{
			items.AddItem(RecordFactory2.Create(RecordKind2.FrozenFrame));
		}
		WriteSeriesFormat(items);
		if (auxiliaryItems != null && auxiliaryItems.Count > 0)
		{
			items.AddFromCollection(auxiliaryItems);
		}
		items.AddItem(RecordFactory2.Create(RecordKind2.ChartBegin));
		WriteLayout(items);
		SensorRecord seriesRecord = (SensorRecord)RecordFactory2.Create(RecordKind2.SeriesCount);
		// SetHigh stores one more than the current index, for example 5 when CurrentIndex returns
		// 4.
		seriesRecord.SetHigh((ushort)(Monitor.CurrentIndex() + 1));
		// The length is the first series' range count, or 0 when there are no series or the first
		// series has no range.
		CellRange range = Monitor.Count > 0 ? Monitor.GetSeries(0).GetRange() : null;
		seriesRecord.SetLength(range != null ? Monitor.GetSeries(0).GetRange().Count : 0);
		items.AddItem(seriesRecord);
		WriteAxes(items);
		if (!IsFrozen)
		{
			WriteChartFormat(items);
			WriteSeriesText(items);
			WriteDefaults(items);
		}
		WriteEndBlock(items);
		items.AddItem(RecordFactory2.Create(RecordKind2.ChartEnd));
	}

	/// <summary>
	/// Writes a Bar record whose value counts the units written: 2 when the secondary view has
	/// items, so PairedUnit follows ActiveUnit, and otherwise 1.
	/// </summary>
	private void WriteEntries(ItemCollection2 items)
	{
		BarModel bar = (BarModel)RecordFactory2.Create(RecordKind2.Bar);
		int count = GetSecondaryView().Count;
		bar.SetValue((ushort)(count > 0 ? 2 : 1));
		items.AddItem(bar);
		ActiveUnit.Serialize(items);
		if (count > 0)
		{
			PairedUnit.Serialize(items);
		}
	}

	private void WriteLayout(ItemCollection2 items)
	{
		// The four layout values come from different ranges: height from the secondary range,
		// width from the tertiary, top from the primary, and left from the scale.
		LayoutElement layout = (LayoutElement)RecordFactory2.Create(RecordKind2.Layout);
		layout.SetHeight(ToLayoutUnits(GetSecondaryRange()));
		layout.SetWidth(ToLayoutUnits(GetTertiaryRange()));
		layout.SetTop(ToLayoutUnits(GetPrimaryRange()));
		layout.SetLeft(ToLayoutUnits(GetScale()));
		items.AddItem(layout);
		items.AddItem(RecordFactory2.Create(RecordKind2.Frame));
		// A stored title block is written as is; without one, a new Title record with both values
		// set to 1 is written.
		if (titleBlock != null)
		{
			items.AddItem(titleBlock);
		}
		else
		{
			TitleElement title = (TitleElement)RecordFactory2.Create(RecordKind2.Title);
			title.SetSecondaryValue((ushort)1);
			title.SetPrimaryValue((ushort)1);
			items.AddItem(title);
		}
		items.AddItem((RecordBase2)GetFrameRecord().Clone());
		if (LabelSet != null)
		{
			LabelSet.Write(items);
		}
		Monitor.Write(items);
		WriteRootElement(items);
		WriteSeriesCollection(items);
		WriteEntries(items);
		// Removed items from the monitor are written after the entries and before the overlay, so
		// their place in the output is fixed by this order.
		items.AddFromCollection(Monitor.RemovedItems());
		WriteOverlay(items);
		Data.WriteTo(items);
		WriteDataBlock(items);
		items.AddItem(RecordFactory2.Create(RecordKind2.SectionEnd));
	}

	/// <summary>
	/// Writes the axis groups in the order 2, 1, 3; axis links are written only after group 2.
	/// </summary>
	private void WriteAxes(ItemCollection2 items)
	{
		if (items == null)
		{
			throw new ArgumentNullException(Module.Decode("", 14));
		}
		UShortField2 axis = (UShortField2)RecordFactory2.Create(RecordKind2.AxisGroup);
		axis.Value = 2;
		items.AddItem(axis);
		WriteAxisItem(items, 2);
		WriteAxisLinks(items);
		// Each group gets its own clone, because the previous record has already been added to
		// items.
		axis = (UShortField2)axis.Clone();
		axis.Value = 1;
		items.AddItem(axis);
		WriteAxisItem(items, 1);
		axis = (UShortField2)axis.Clone();
		axis.Value = 3;
		items.AddItem(axis);
		WriteAxisItem(items, 3);
	}

	private void WriteAxisItem(ItemCollection2 items, int axis)
	{
		if (items == null)
		{
			throw new ArgumentNullException(Module.Decode("", 11));
		}
		// Only axis numbers 1 to 3 are accepted; merged columns are copied only when the list is
		// non-empty.
		if (axis > 3 || axis < 1)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("", 11));
		}
		ArrayList entries = Monitor.MergeColumns(axis);
		if (entries != null && entries.Count > 0)
		{
			items.CopyFromList(entries);
		}
	}

	private void WriteDataBlock(ItemCollection2 items)
	{
		Monitor.WriteData(items);
	}

	private void WriteOverlay(ItemCollection2 items)
	{
		if (IsActive())
		{
			Legend.Write(items);
		}
	}

	private void WriteSeriesCollection(ItemCollection2 items)
	{
		if (items == null)
		{
			throw new ArgumentNullException(Module.Decode("", 1));
		}
		// Each key becomes a Group record, with the key cast to its group type, followed by all
		// values stored under that key.
		int count = groupedValues.GetCount();
		for (int index = 0; index < count; index++)
		{
			int key = groupedValues.GetKeyAt(index);
			ArrayList values = groupedValues.GetValuesAt(index);
			GroupElement group = (GroupElement)RecordFactory2.Create(RecordKind2.Group);
			group.SetType((GroupElement.GroupType)key);
			items.AddItem(group);
			items.CopyFromList(values);
		}
	}

	public void WriteSecondaryAxis(ItemCollection2 items)
	{
		if (items == null)
		{
			throw new ArgumentNullException(Module.Decode("", 0));
		}
		if (TitleBox != null)
		{
			TitleBox.Write(items);
		}
	}

	private void WritePointList(ItemCollection2 items)
	{
		items.CopyFromList(ScanItems);
	}

	public void WriteRenderer(ItemCollection2 items)
	{
		if (Shadow != null)
		{
			Shadow.Write(items);
		}
	}

	public void WriteLabels(ItemCollection2 items)
	{
		if (items == null)
		{
			throw new ArgumentNullException(Module.Decode("", 13));
		}
		if (Grid != null)
		{
			Grid.Write(items);
		}
	}

	/// <summary>
	/// Only annotated kinds get a marker: Bubble gets values 1 to 4, Bubble3D gets 1 to 5, and any
	/// other annotated kind gets a marker with no values set.
	/// </summary>
	private void WriteColorScheme(ItemCollection2 items)
	{
		if (!IsAnnotatedKind())
		{
			return;
		}
		MarkerStyle marker = (MarkerStyle)RecordFactory2.Create(RecordKind2.Marker);
		if (GetKind() == ChartKinds.Bubble)
		{
			marker.SetValues(new ushort[] { 1, 2, 3, 4 });
		}
		else if (GetKind() == ChartKinds.Bubble3D)
		{
			marker.SetValues(new ushort[] { 1, 2, 3, 4, 5 });
		}
		items.AddItem(marker);
	}

	private void WriteRootElement(ItemCollection2 items)
	{
		items.AddItem((RecordBase2)RadarGate.Clone());
	}

	public void WritePrimaryAxis(ItemCollection2 items)
	{
		if (items == null)
		{
			throw new ArgumentNullException(Module.Decode("", 8));
		}
		if (Cache != null)
		{
			Cache.Write(items);
		}
	}

	private void OnSelectionCleared(object sender, ErrorDetail detail)
	{
		Container = null;
	}

	private void ResetCaches()
	{
		SecondaryLabels = null;
		LabelSet = null;
	}

	private void ResolveHost()
	{
		// The document comes from the proxy; if it cannot be resolved, this throws instead of
		// leaving Document null.
		base.Document = ((ProxyWrapper)this).GetAs(typeof(Document2)) as Document2;
		if (base.Document == null)
		{
			throw new ArgumentNullException(Module.Decode("", 19));
		}
	}

	private void ConfigureSeries(SeriesItem series)
	{
		if (series == null)
		{
			throw new ArgumentNullException(Module.Decode("", 3));
		}
		// Sets the series' owning area to no line and no fill, explosion 0, and a config of Kind0
		// with limit 60.
		ChartArea area = series.GetPoints().GetOwnerProxy();
		AttributeList2 attributes = area.GetAttributes();
		StyleDescriptor style = attributes.GetStyle();
		style.LineStyle = ChartLinePatternCode.None;
		style.FillPattern = ChartLayerKind.None;
		attributes.SetExplosion(0);
		ConfigRecord3 config = attributes.GetConfig();
		config.Kind(AxisKind.Kind0);
		config.Limit(60);
	}

	/// <summary>
	/// Binder, renderer and owner proxy are each unlocked and hidden; only the owner proxy is shown
	/// again, and only when the kind is not in ReversibleChartKinds.
	/// </summary>
	public void ApplySeriesKind(RecordKind kind)
	{
		IDocumentState state = ActiveUnit.Binder();
		if (state != null)
		{
			state.IsLocked = false;
			state.IsVisible = false;
		}
		state = ActiveUnit.Renderer();
		if (state != null)
		{
			state.IsLocked = false;
			state.IsVisible = false;
		}
		state = ActiveUnit.GetOwnerProxy();
		if (state != null)
		{
			state.IsLocked = false;
			state.IsVisible = false;
		}
		if (state != null && Array.IndexOf(ReversibleChartKinds, kind) == -1)
		{
			state.IsVisible = true;
		}
	}

	private void InitializeHandles()
	{
		((ChartControl)GetSecondaryProfile()).SetHandlesEnabled(true);
		GetSecondaryProfile();
		// Marks RadarGate as initialized after handles are enabled on the secondary profile.
		RadarGate.SetInitialized(true);
	}

	public void ApplyValueMap(IDictionary map)
	{
		if (map == null || ScanItems == null)
		{
			return;
		}
		// No Contains check is made, so every key must be in the map. For example, key 7 mapped to
		// 12 stores 12, and a value above 65535 wraps when cast to ushort.
		int count = ScanItems.Count;
		for (int index = 0; index < count; index++)
		{
			ValueEntry entry = (ValueEntry)ScanItems[index];
			int key = entry.GetKey();
			int value = (int)map[key];
			entry.SetValue((ushort)value);
		}
	}

	public void ApplyGroupedMap(IDictionary map)
	{
		if (map == null || groupedValues == null)
		{
			return;
		}
		// Null value lists, items that are not PointStyle and indices missing from the map are
		// left unchanged.
		int count = groupedValues.GetCount();
		for (int index = 0; index < count; index++)
		{
			ArrayList values = groupedValues.GetValuesAt(index);
			if (values == null)
			{
				continue;
			}
			int valueCount = values.Count;
			for (int position = 0; position < valueCount; position++)
			{
				PointStyle style = values[position] as PointStyle;
				if (style == null)
				{
					continue;
				}
				int key = style.GetIndex();
				if (!map.Contains(key))
				{
					continue;
				}
				int value = (int)map[key];
				style.SetIndex((ushort)value);
			}
		}
	}

	private void SetKind(RecordKind kind)
	{
		// While the document is loading, the shadow, axis models and grid are not rebuilt and the
		// active unit is not unloaded.
		if (!base.Document.IsLoading())
		{
			HighlightedFlag = true;
			Shadow = new ChartShadow(Owner(), this);
			ActiveUnit.Unload();
			ApplySeriesKind(kind);
			Cache = new AxisModel(Owner(), this, true);
			TitleBox = new AxisModel(Owner(), this, false);
			Grid = new ChartGrid(Owner(), this, kind);
		}
		// Kinds outside MapTypes lose their binder; map kinds get a new Counter only when no
		// binder exists yet.
		if (Array.IndexOf(MapTypes, kind) == -1)
		{
			ActiveUnit.SetBinder(null);
		}
		else if (ActiveUnit.Binder() == null)
		{
			ActiveUnit.SetBinder(new Counter(Owner(), ActiveUnit, BindingMode.c));
		}
		// This test uses the current GetKind(), not the kind argument.
		if (Array.IndexOf(AreaChartKinds, GetKind()) != -1)
		{
			((AxisCore)GetPrimaryProfile()).SetColorMode(ColorMode.Fill);
		}
		if (kind == ChartKinds.HighLow || kind == ChartKinds.OpenHighLowClose)
		{
			ApplyDefaultStyles();
			if (kind == ChartKinds.OpenHighLowClose)
			{
				// Open-high-low-close hides the formats of both axis models, which are assigned
				// above only outside loading.
				Cache.GetFormat().SetKey(CellStyleKey.Hidden);
				TitleBox.GetFormat().SetKey(CellStyleKey.Hidden);
			}
		}
		else if (kind == ChartKinds.SurfaceWireframe || kind == ChartKinds.Surface || kind == ChartKinds.SurfaceContour)
		{
			ResetStyles();
		}
		else
		{
			((AxisCore)GetActiveConfig()).SetColorMode(ColorMode.Fill);
		}
		if (Array.IndexOf(MapTypes, kind) != -1)
		{
			((AxisCore)ActiveUnit.Binder()).SetColorMode(ColorMode.Fill);
		}
	}

	public void RefreshLabel()
	{
		// The label is set only when there is no data source name, at least one series exists, and
		// the first series has no custom name.
		if (GetDataSourceName() != null)
		{
			return;
		}
		int count = GetMonitor().Count;
		if (count <= 0)
		{
			return;
		}
		SeriesItem first = GetMonitor().GetSeries(0);
		if (first.HasCustomName())
		{
			return;
		}
		// With one series its name is used directly; with several, the title text must match the
		// decoded string.
		string text = count != 1 ? GetTitleText() : null;
		if (count == 1 || text == Module.Decode("", 10))
		{
			SetDataSourceName(first.GetName());
		}
	}

	internal override void DrawOverlay(int left, int top, Rectangle bounds, int level, Rectangle clip)
	{
		// All drawing arguments are passed unchanged to the monitor's layout.
		Monitor.LayoutAll(left, top, bounds, level, clip);
	}

	/// <summary>
	/// Sets both the primary profile and the active config to ColorMode.Both, which SetKind uses
	/// for the surface kinds.
	/// </summary>
	private void ResetStyles()
	{
		((AxisCore)GetPrimaryProfile()).SetColorMode(ColorMode.Both);
		((AxisCore)GetActiveConfig()).SetColorMode(ColorMode.Both);
	}

	/// <summary>
	/// The same index array goes to the monitor, the active unit, the paired unit and the data,
	/// skipping any that are null.
	/// </summary>
	public override void InsertIndexes(int[] values)
	{
		if (Monitor != null)
		{
			Monitor.SetValues(values);
		}
		if (ActiveUnit != null)
		{
			ActiveUnit.ApplyIndices(values);
		}
		if (PairedUnit != null)
		{
			PairedUnit.ApplyIndices(values);
		}
		if (Data != null)
		{
			Data.ApplyIndices(values);
		}
	}
}
