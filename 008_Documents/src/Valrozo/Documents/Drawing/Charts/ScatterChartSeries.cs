/*
 * A scatter series with a marker, error bars, X values as an axis data source and Y values as a
 * plain string.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class ScatterChartSeries : BaseChartSeries
    {
        public Marker Marker { get; set; }

        public ErrorBars ErrorBars { get; set; }

        public AxisDataSource XValues { get; set; }

        public string YValues { get; set; }

        /// <summary>
        /// Values is an alias for YValues, so reading or writing either one touches the same stored
        /// string.
        /// </summary>
        public override string Values
        {
            get
            {
                return this.YValues;
            }
            set
            {
                this.YValues = value;
            }
        }
    }
}
