/*
 * A flat surface chart with the same options as the 3D variant. ConvertTo fills a
 * SurfaceChartElement through ChartSerializer.WriteSurfaceChart and returns it.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class SurfaceChart : BaseChart<SurfaceChartSeries>
    {
        public bool? Wireframe { get; set; }

        public BandFormats BandFormats { get; set; }

        internal override XmlNode ConvertTo(WriteContext context)
        {
            SurfaceChartElement element = new SurfaceChartElement();
            ChartSerializer.WriteSurfaceChart(this, element, context);
            return element;
        }
    }
}
