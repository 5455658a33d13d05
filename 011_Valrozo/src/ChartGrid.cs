using System;
using System.Collections;

/// <summary>
/// The plot area of a chart [MS-XLS 2.4.203 PlotArea followed by its FRAME block]: the frame around the plot area, inside the
/// axes of an axis group. The plot area of a chart without axes (pie, doughnut) is drawn without a border or a fill.
/// </summary>
internal class ChartGrid : ChartFrameCore
{
	private const int PlotAreaId = 0x1035;

	public ChartGrid(OwnerContext owner, object chart, RecordKind kind) : base(owner, chart)
	{
		if (Array.IndexOf(ChartSeries.NonAxisTypes, kind) != -1)
		{
			this.ai().LineStyle = ChartLinePatternCode.None;
			this.c().a(CellStyleKey.None);
		}
	}

	/// <summary>Reads the PLOTAREA record at index and the FRAME block after it; index ends on the FRAME's END.</summary>
	public ChartGrid(OwnerContext owner, ChartSeries chart, IList records, ref int index) : base(owner, chart)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		if (index + 1 < records.Count && ChartRecords.KindOf(records[index + 1]) == FrameKind)
		{
			index++;
			this.Read(records, ref index);
		}
	}

	private const int FrameKind = 0x1032;

	/// <summary>Writes the PLOTAREA record and the FRAME block.</summary>
	public new void Write(IList records)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		records.Add(RecordFactory2.Create(PlotAreaId));
		this.a(records);
	}
}
