using Valrozo.Documents.Drawing.Charts;
using Valrozo.Documents.Spreadsheets;

internal partial class WorkbookWriter
{
    private static ChartObjectPart InsertBubbleChart(SheetSource xlsWorksheet, Drawing drawing, ChartSpace cs)
    {
        BubbleChart chart = (BubbleChart)cs.Chart.PlotArea.Chart;

        ChartKind shapeType = ChartKind.g;
        ushort yBegin, xBegin, yEnd, xEnd;
        GetRange(chart, drawing.Anchor, out yBegin, out xBegin, out yEnd, out xEnd);

        ChartObjectPart obj = xlsWorksheet.AddChart(yBegin, xBegin, yEnd, xEnd, shapeType);

        for (int i = 0; i < chart.Serieses.Count; i++)
        {
            obj.d().flh.bg(chart.Serieses[i].Values);
        }

        return obj;
    }

    private static ChartObjectPart InsertScatterChart(SheetSource xlsWorksheet, Drawing drawing, ChartSpace cs)
    {
        ScatterChart chart = (ScatterChart)cs.Chart.PlotArea.Chart;

        ChartKind shapeType = ChartKind.k;
        ushort yBegin, xBegin, yEnd, xEnd;
        GetRange(chart, drawing.Anchor, out yBegin, out xBegin, out yEnd, out xEnd);

        ChartObjectPart obj = xlsWorksheet.AddChart(yBegin, xBegin, yEnd, xEnd, shapeType);

        for (int i = 0; i < chart.Serieses.Count; i++)
        {
            obj.d().flh.bg(chart.Serieses[i].Values);
        }

        return obj;
    }
}
