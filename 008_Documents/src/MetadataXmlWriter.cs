using System.IO;
using System.Xml;

/// <summary>
/// Writes element XML to text as a fragment: no XML declaration, no indentation, and content
/// that need not form a single document.
/// </summary>
internal class MetadataXmlWriter : XmlTextWriter
{
    public MetadataXmlWriter(TextWriter writer)
        : base(writer)
    {
        this.Formatting = Formatting.None;
    }
}
