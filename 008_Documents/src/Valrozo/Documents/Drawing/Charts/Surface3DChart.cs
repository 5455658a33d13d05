/*
 * A 3D surface chart over SurfaceChartSeries with wireframe and band formatting options. ConvertTo
 * creates a Surface3DChartElement, lets ChartSerializer.WriteSurface3DChart fill it from this
 * object, and returns it.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class Surface3DChart : BaseChart<SurfaceChartSeries>
    {
        public bool? Wireframe { get; set; }

        public BandFormats BandFormats { get; set; }

        internal override XmlNode ConvertTo(WriteContext context)
        {
            Surface3DChartElement element = new Surface3DChartElement();
            ChartSerializer.WriteSurface3DChart(this, element, context);
            return element;
        }
    }
}
