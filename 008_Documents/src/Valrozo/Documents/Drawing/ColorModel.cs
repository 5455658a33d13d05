using System.Xml;

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Represents the base class of the color model.
    /// </summary>
    public abstract partial class ColorModel
    {
        /// <summary>
        /// Forwards to ToXmlElement, which lets code in this assembly reach the serialised form
        /// through a single internal entry point.
        /// </summary>
        internal XmlNode ExportXmlElement()
        {
            return ToXmlElement();
        }
    }
}
