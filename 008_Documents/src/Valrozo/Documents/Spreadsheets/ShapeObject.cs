/*
 * Drawable shape carrying a name, a visibility flag, a fill container, properties and a style, and
 * building its XML node as an XmlShapeObjectElement filled through AnchorReader.a.
 */
using System;
using System.Security.Cryptography;
using Valrozo.Documents.Drawing;

namespace Valrozo.Documents.Spreadsheets
{
    internal class ShapeObject : DrawableObject
    {
        private string name;
        private System.Nullable<bool> isVisible;

        private ShapeContainer fill;
        private ShapeProperties properties;
        private ShapeStyle style;

        public string Name { get { return this.name; } set { name = value; } }
        public System.Nullable<bool> IsVisible { get { return isVisible; } set { isVisible = value; } }
        public ShapeContainer Fill { get { return fill; } set { fill = value; } }
        public ShapeProperties Properties { get { return properties; } set { properties = value; } }
        public ShapeStyle Style { get { return style; } set { style = value; } }

        /// <summary>
        /// The argument arrives as object and is cast to ExcelWritingContext and then to
        /// WriteContext; an argument of any other runtime type throws InvalidCastException before
        /// the element is filled.
        /// </summary>
        internal override XmlNode ToXmlElement(object excel2010WritingContext) {
            XmlShapeObjectElement element = new XmlShapeObjectElement();
            AnchorReader.a(this, element, (WriteContext)(ExcelWritingContext)excel2010WritingContext);
            return element;
        }
    }
}
