/// <summary>
/// The ScriptLocation element (ScriptLocation, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class ScriptLocationProperty : OpenXmlLeafTextElement
{
    public ScriptLocationProperty()
    {
    }

    public ScriptLocationProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "ScriptLocation"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ScriptLocationProperty>(deep);
    }
}
