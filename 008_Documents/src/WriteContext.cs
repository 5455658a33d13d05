/*
 * Base for format-specific write contexts. A subclass supplies WritePicture, and every context
 * shares the axis linking for chart plot areas and a stored chart state. LinkAxes first numbers
 * the axes, then copies those numbers into the chart's axis id list, then sets which axis each one
 * crosses.
 */
using Valrozo.Documents.Drawing;
using Valrozo.Documents.Drawing.Charts;

internal abstract class WriteContext
{
    public abstract string WritePicture(Picture picture);

    public void LinkAxes(PlotArea plotArea)
    {
        // Each call starts a new sequence at 1024, so the numbering restarts for every plot area.
        // Ids are taken in the fixed order category, value, secondary value, date, series, and
        // absent axes are skipped.
        RelationshipIdSequence axisIds = new RelationshipIdSequence(1024);
        if (plotArea.CategoryAxis != null)
            plotArea.CategoryAxis.AxisId = new int?(axisIds.NextValue());
        if (plotArea.ValueAxis != null)
            plotArea.ValueAxis.AxisId = new int?(axisIds.NextValue());
        if (plotArea.SecondaryValueAxis != null)
            plotArea.SecondaryValueAxis.AxisId = new int?(axisIds.NextValue());
        if (plotArea.DateAxis != null)
            plotArea.DateAxis.AxisId = new int?(axisIds.NextValue());
        if (plotArea.SeriesAxis != null)
            plotArea.SeriesAxis.AxisId = new int?(axisIds.NextValue());
        if (plotArea.Chart != null)
        {
            // The ids are given anew, so those read with the chart go first.
            plotArea.Chart.AxisIds.Clear();
            // The list is rebuilt in the same axis order, from the ids just assigned.
            if (plotArea.CategoryAxis != null)
            {
                int? axisId = plotArea.CategoryAxis.AxisId;
                if (axisId.HasValue)
                    plotArea.Chart.AxisIds.Add(plotArea.CategoryAxis.AxisId.Value);
            }
            if (plotArea.ValueAxis != null)
            {
                int? axisId = plotArea.ValueAxis.AxisId;
                if (axisId.HasValue)
                    plotArea.Chart.AxisIds.Add(plotArea.ValueAxis.AxisId.Value);
            }
            if (plotArea.SecondaryValueAxis != null)
            {
                int? axisId = plotArea.SecondaryValueAxis.AxisId;
                if (axisId.HasValue)
                    plotArea.Chart.AxisIds.Add(plotArea.SecondaryValueAxis.AxisId.Value);
            }
            if (plotArea.DateAxis != null)
            {
                int? axisId = plotArea.DateAxis.AxisId;
                if (axisId.HasValue)
                    plotArea.Chart.AxisIds.Add(plotArea.DateAxis.AxisId.Value);
            }
            if (plotArea.SeriesAxis != null)
            {
                int? axisId = plotArea.SeriesAxis.AxisId;
                if (axisId.HasValue)
                    plotArea.Chart.AxisIds.Add(plotArea.SeriesAxis.AxisId.Value);
            }
            // 3D bar and area charts get an extra 0 after their real axis ids.
            switch (plotArea.Chart)
            {
            case Bar3DChart _:
                plotArea.Chart.AxisIds.Add(0);
                break;
            case Area3DChart _:
                plotArea.Chart.AxisIds.Add(0);
                break;
            }
        }
        // Order matters here. When a secondary value axis exists, the value axis's crossing is
        // overwritten from the category axis to the secondary axis.
        if (plotArea.CategoryAxis != null && plotArea.ValueAxis != null)
        {
            plotArea.CategoryAxis.CrossingAxis = plotArea.ValueAxis.AxisId;
            plotArea.ValueAxis.CrossingAxis = plotArea.CategoryAxis.AxisId;
        }
        if (plotArea.SeriesAxis != null && plotArea.ValueAxis != null)
            plotArea.SeriesAxis.CrossingAxis = plotArea.ValueAxis.AxisId;
        if (plotArea.SecondaryValueAxis == null || plotArea.ValueAxis == null)
            return;
        plotArea.SecondaryValueAxis.CrossingAxis = plotArea.ValueAxis.AxisId;
        plotArea.ValueAxis.CrossingAxis = plotArea.SecondaryValueAxis.AxisId;
    }

    /// <summary>
    /// Held only for callers to set and read; no method here uses it.
    /// </summary>
    private Entity chartState;

    public Entity ChartState()
    {
        return this.chartState;
    }

    public void SetChartState(Entity value)
    {
        this.chartState = value;
    }
}
