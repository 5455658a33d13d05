/*
 * Holds a chart marker's symbol style, byte size and shape formatting, each optional.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class Marker
    {
        public MarkerStyleType? Symbol { get; set; }
        public byte? Size { get; set; }
        public ShapeProperties ChartShapeProperties { get; set; }
    }
}
