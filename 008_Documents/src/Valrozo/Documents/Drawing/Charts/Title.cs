/*
 * Chart title settings. The constructor gives every title a default Layout, no overlay, shape
 * properties with no fill, an empty outline and empty effect list, and an empty text body.
 * ChartText is left null.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class Title
    {
        public Title()
        {
            Layout = new Layout();
            Overlay = false;
            // The shape properties are built fully before assignment, so ChartShapeProperties
            // never holds a partly set object.
            ShapeProperties shapeProperties = new ShapeProperties();
            shapeProperties.Fill = new NoFill();
            shapeProperties.Outline = new LineProperties();
            shapeProperties.EffectList = new EffectList();
            ChartShapeProperties = shapeProperties;
            TextProperties = new TextBody();
        }

        public ChartText ChartText { get; set; }

        public Layout Layout { get; set; }

        public bool? Overlay { get; set; }

        public ShapeProperties ChartShapeProperties { get; set; }

        public TextBody TextProperties { get; set; }
    }
}
