namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Base of what a drawing anchor holds (a picture, a shape, a chart): each one builds its own
    /// element for the drawing part.
    /// </summary>
    public abstract class DrawableObject
    {
        internal abstract XmlNode ToXmlElement(object context);
    }
}
