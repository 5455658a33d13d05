/*
 * Extends the base series with a marker and category axis data.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class RadarChartSeries : BaseChartSeries
    {
        public Marker Marker { get; set; }

        public AxisDataSource CategoryAxisData { get; set; }
    }
}
