namespace Valrozo.Documents.Spreadsheets
{
    public partial class GradientFill
    {
        /// <summary>
        /// As for PatternFill, no node of its own: cell fills reach the XML through the stylesheet
        /// converter (SheetXmlConverter.WriteFill).
        /// </summary>
        internal override XmlNode ToXmlElement(WriteContext context)
        {
            return null;
        }
    }
}
