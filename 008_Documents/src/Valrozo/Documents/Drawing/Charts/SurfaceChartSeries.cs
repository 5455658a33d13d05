/*
 * A chart series that adds a category axis data source.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class SurfaceChartSeries : BaseChartSeries
    {
        public AxisDataSource CategoryAxisData { get; set; }
    }
}
