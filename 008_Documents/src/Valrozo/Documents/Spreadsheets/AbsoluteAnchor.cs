/*
 * Holds a Point2D position for an anchor and builds its XML node by filling a new
 * IAbsoluteAnchorElement through AnchorReader.a.
 */
using System.Security.Cryptography;
using Valrozo.Documents.Drawing;

namespace Valrozo.Documents.Spreadsheets
{
    internal class AbsoluteAnchor : Anchor
    {
        private Point2D position;

        public Point2D Position { get { return position; } set { position = value; } }


        /// <summary>
        /// Returns the same element that was passed to AnchorReader.a, so whatever that call set on
        /// it is kept.
        /// </summary>
        internal override XmlNode ToXmlElement(ExcelWritingContext excel2010WritingContext) {
            IAbsoluteAnchorElement element = new IAbsoluteAnchorElement();
            AnchorReader.a(this, element, excel2010WritingContext);
            return element;
        }
    }
}
