using System;
using System.Security.Cryptography;
using Valrozo.Documents.Drawing;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Fill, properties and style are separate references, each of which may be null until it is
    /// assigned.
    /// </summary>
    internal class ShapeObject : DrawableObject
    {
        private string name;
        private System.Nullable<bool> isVisible;

        private ShapeContainer fill;
        private ShapeProperties properties;
        private ShapeStyle style;

        public string Name() { return this.name; }
        public void Name(string A_0) { name = A_0; }
        public System.Nullable<bool> IsVisible() { return isVisible; }
        public void IsVisible(System.Nullable<bool> A_0) { isVisible = A_0; }
        public ShapeContainer Fill() { return fill; }
        public void Fill(ShapeContainer A_0) { fill = A_0; }
        public ShapeProperties Properties() { return properties; }
        public void Properties(ShapeProperties A_0) { properties = A_0; }
        public ShapeStyle Style() { return style; }
        public void Style(ShapeStyle A_0) { style = A_0; }

        /// <summary>
        /// The context arrives as object and is cast twice; anything that is not an
        /// ExcelWritingContext throws InvalidCastException before any XML is written.
        /// </summary>
        internal override XmlNode ToXmlElement(object excel2010WritingContext) {
            XmlShapeObjectElement element = new XmlShapeObjectElement();
            AnchorReader.a(this, element, (WriteContext)(ExcelWritingContext)excel2010WritingContext);
            return element;
        }
    }
}
