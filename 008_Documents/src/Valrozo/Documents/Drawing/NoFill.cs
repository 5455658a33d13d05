/*
 * A FillStyle subclass with no settings of its own, only an XML conversion.
 */
namespace Valrozo.Documents.Drawing
{
    public class NoFill : FillStyle
    {
        /// <summary>
        /// Builds a NoFillElement, passes it with this object and the context to
        /// DrawingMapper.WriteNoFill, and then returns that same element.
        /// </summary>
        internal override XmlNode ToXmlElement(WriteContext context)
        {
            NoFillElement fillXmlType = new NoFillElement();
            DrawingMapper.WriteNoFill(this, fillXmlType, context);
            return fillXmlType;
        }
    }
}
