/// <summary>
/// A chart shape of a worksheet: its chart (<see cref="ChartSeries"/>) is a chart sheet kept with the
/// shape, written in the records after the shape's OBJ record.
/// </summary>
internal partial class ChartCore : TextBoxBase
{
	private ChartSeries chart;

	public ChartCore(OwnerContext owner, object parent)
		: base(owner, parent)
	{
		this.a(CommandId2.Command3);
		this.chart = new ChartSeries(owner, this);
	}

	public ChartCore(OwnerContext owner, object parent, FrameElement frame, ControlSite site)
		: base(owner, parent, frame, site)
	{
		this.a(CommandId2.Command3);
		this.chart = new ChartSeries(owner, this);
	}

	/// <summary>The chart.</summary>
	internal ChartSeries ae()
	{
		return this.chart;
	}

	internal ChartSeries GetSeries()
	{
		return this.ae();
	}
}
