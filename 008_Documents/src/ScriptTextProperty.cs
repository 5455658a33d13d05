/// <summary>
/// The ScriptText element (ScriptText, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class ScriptTextProperty : OpenXmlLeafTextElement
{
    public ScriptTextProperty()
    {
    }

    public ScriptTextProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "ScriptText"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ScriptTextProperty>(deep);
    }
}
