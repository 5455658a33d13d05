/*
 * Wraps a single ShapeProperties reference, which starts null and is stored as given without
 * copying.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class ChartLines
    {
        public ChartLines()
        {
        }
        
        private ShapeProperties _chartShapeProperties;
        public ShapeProperties ChartShapeProperties
        {
            get { return _chartShapeProperties; }
            set { _chartShapeProperties = value; }
        }
    }
}
