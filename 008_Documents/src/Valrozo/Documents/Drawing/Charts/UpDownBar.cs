/*
 * Wraps the shape properties for either the up or the down bars.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class UpDownBar
    {
        public ShapeProperties ChartShapeProperties { get; set; }
    }
}
