using System;
using System.Collections;

/// <summary>
/// The walls or the floor of a 3-D chart [MS-XLS 2.4.13 AxisLine, id 3, and the AREAFORMAT of an axis]: their border (LINEFORMAT)
/// and their area (AREAFORMAT), and the fill effects an XML chart part gives them. The chart substream keeps the walls with the
/// category axis and the floor with the value axis of the primary axis group; the axis writes them through the chart.
/// </summary>
/// <remarks>
/// The short names are the callers' spellings: <c>ak</c> and <c>h</c> the border, <c>u</c> the area, <c>ae</c> the fill.
/// </remarks>
internal class AxisModel : ProxyWrapper, IRowSource, IValueConverter
{
	private const int AxisLineId = 0x1021;
	private const int WallsKind = 3;

	private bool isWalls;
	private StyleDescriptor line;
	private EventSink area;
	private PatternFill fill;

	public AxisModel(OwnerContext owner, object chart, bool walls) : base(owner, chart)
	{
		this.isWalls = walls;
		this.line = new StyleDescriptor(owner, this);
		this.area = new EventSink(owner, this);
	}

	/// <summary>The walls (or the floor) the category (or value) axis of the chart's primary axis group was read with; null when
	/// the axis has none.</summary>
	internal static AxisModel TakeFrom(OwnerContext owner, ChartSeries chart, bool walls)
	{
		DocumentView view = chart.GetActiveUnit();
		AxisCore axis = walls ? (AxisCore)view.Renderer() : (AxisCore)view.GetOwnerProxy();
		StyleDescriptor line;
		EventSink area;
		if (axis == null || !axis.TakeWalls(out line, out area))
			return null;
		AxisModel model = new AxisModel(owner, chart, walls);
		if (line != null)
			model.line = line.Duplicate(model);
		if (area != null)
			model.area = area.Duplicate(model);
		return model;
	}

	/// <summary>Writes the border (AXISLINEFORMAT 3 + LINEFORMAT) and the area (AREAFORMAT) into the axis block.</summary>
	public void Write(IList records)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		byte[] id = new byte[2];
		ChartRecords.U16(id, 0, WallsKind);
		records.Add(ChartRecords.WithPayload(AxisLineId, id));
		this.line.SaveToList(records);
		this.area.a(records);
	}

	object IValueConverter.Convert(object value)
	{
		AxisModel copy = (AxisModel)MemberwiseClone();
		copy.SetTarget(value);
		copy.line = this.line.Duplicate(copy);
		copy.area = this.area.Duplicate(copy);
		copy.fill = this.fill == null ? null : this.fill.Duplicate(copy);
		return copy;
	}

	/// <summary>Whether these are the walls (not the floor).</summary>
	public bool IsWalls()
	{
		return this.isWalls;
	}

	public StyleDescriptor ak()
	{
		return this.line;
	}

	public StyleDescriptor h()
	{
		return this.ak();
	}

	public EventSink u()
	{
		return this.area;
	}

	public EventSink GetFormat()
	{
		return this.area;
	}

	public FillCore ae()
	{
		if (this.fill == null)
			this.fill = new PatternFill(Owner(), this);
		return this.fill;
	}

	FillCore IRowSource.Fill()
	{
		return this.ae();
	}

	bool IRowSource.IsEnabled()
	{
		return true;
	}

	bool IRowSource.IsVisible()
	{
		return true;
	}

	EventSink IRowSource.Events()
	{
		return this.area;
	}

	StyleDescriptor IRowSource.Style()
	{
		return this.line;
	}
}
