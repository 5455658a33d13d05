/// <summary>The charts a sheet holds (<see cref="IWorksheetPart2.Rows"/>): the chart sheets of a worksheet's chart shapes.</summary>
internal interface IRowCollection
{
	int Count { get; }

	IWorksheetPart2 Row(int index);
}

/// <summary>The charts of a worksheet's chart shapes, in drawing order.</summary>
internal sealed class SheetCharts : IRowCollection
{
	private readonly System.Collections.ArrayList charts = new System.Collections.ArrayList();

	internal SheetCharts(System.Collections.IEnumerable shapes)
	{
		if (shapes == null)
		{
			return;
		}
		foreach (object shape in shapes)
		{
			ChartCore chart = shape as ChartCore;
			if (chart != null)
			{
				this.charts.Add(chart.GetSeries());
			}
		}
	}

	public int Count
	{
		get { return this.charts.Count; }
	}

	public IWorksheetPart2 Row(int index)
	{
		return (IWorksheetPart2)this.charts[index];
	}
}
