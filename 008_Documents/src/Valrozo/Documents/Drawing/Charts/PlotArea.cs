/*
 * Groups one chart with its layout, axes (including a secondary value axis), data table and shape
 * formatting.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class PlotArea
    {
        /// <summary>
        /// Only Layout is created up front, so the chart, axes, data table and shape properties
        /// stay null until assigned.
        /// </summary>
        public PlotArea()
        {
            this.Layout = new Layout();
        }
        public Layout Layout { get; set; }
        public BaseChart Chart { get; set; }
        public ValueAxis ValueAxis { get; set; }
        public ValueAxis SecondaryValueAxis { get; set; }
        public CategoryAxis CategoryAxis { get; set; }

        public DateAxis DateAxis { get; set; }

        public SeriesAxis SeriesAxis { get; set; }

        public DataTable DataTable { get; set; }

        public ShapeProperties ShapeProperties { get; set; }
    }
}
