/*
 * Declares an abstract fill style whose internal abstract ToXmlElement means only this assembly
 * can derive concrete fills, plus a plain list of them.
 */
using System.Collections.Generic;
using System.Xml;

namespace Valrozo.Documents.Drawing
{
    public abstract class FillStyle
    {
        internal abstract XmlNode ToXmlElement(WriteContext context);
        protected FillStyle()
        {
        }
    }

    public class BackgroundFillStyleList : List<FillStyle>
    {
    }
}
