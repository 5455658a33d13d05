/*
 * Builds a FillStyleElement for this fill style and lets DrawingMapper.ApplyShapeContext fill it
 * from the object and the write context.
 */
#region Using Directives

using Valrozo.Documents.Drawing;

#endregion

internal class XmlFillStyle : FillStyle
{
    #region Methods

    internal override XmlNode ToXmlElement(WriteContext context)
    {
        var result = new FillStyleElement();
        DrawingMapper.ApplyShapeContext(this, result, context);
        return result;
    }

    #endregion
}
