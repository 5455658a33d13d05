/// <summary>
/// The ScriptExtended element (ScriptExtended, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class ScriptExtendedProperty : OpenXmlLeafTextElement
{
    public ScriptExtendedProperty()
    {
    }

    public ScriptExtendedProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "ScriptExtended"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ScriptExtendedProperty>(deep);
    }
}
