using System.Xml;

/// <summary>
/// A node of mixed content that is no element: text, CDATA, significant whitespace or a comment.
/// </summary>
internal class TextContent : XmlNode
{
    private readonly XmlNodeType nodeType;
    private readonly string text;

    private TextContent(XmlNodeType nodeType, string text)
    {
        this.nodeType = nodeType;
        this.text = text;
    }

    public TextContent()
        : this(XmlNodeType.Text, string.Empty)
    {
    }

    public static TextContent CreateText(string text)
    {
        return new TextContent(XmlNodeType.Text, text);
    }

    public static TextContent CreateCData(string text)
    {
        return new TextContent(XmlNodeType.CDATA, text);
    }

    public static TextContent CreateSignificantWhitespace(string text)
    {
        return new TextContent(XmlNodeType.SignificantWhitespace, text);
    }

    public static TextContent CreateComment(string text)
    {
        return new TextContent(XmlNodeType.Comment, text);
    }

    public override string Value
    {
        get { return this.nodeType == XmlNodeType.Comment ? string.Empty : this.text; }
    }

    internal override void WriteXml(XmlWriter writer)
    {
        switch (this.nodeType)
        {
            case XmlNodeType.CDATA:
                writer.WriteCData(this.text);
                break;
            case XmlNodeType.Comment:
                writer.WriteComment(this.text);
                break;
            case XmlNodeType.SignificantWhitespace:
                writer.WriteWhitespace(this.text);
                break;
            default:
                writer.WriteString(this.text);
                break;
        }
    }

    public override void WriteTo(XmlWriter writer)
    {
        this.WriteXml(writer);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return new TextContent(this.nodeType, this.text);
    }
}
