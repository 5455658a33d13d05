namespace Valrozo.Documents.Drawing
{
    public abstract partial class ColorModel
    {
        /// <summary>
        /// The colour as its DrawingML element (srgbClr, scrgbClr, hslClr, sysClr, schemeClr or
        /// prstClr).
        /// </summary>
        internal abstract XmlNode ToXmlElement();
    }
}
