/// <summary>
/// The ScriptLanguage element (ScriptLanguage, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class ScriptLanguageProperty : OpenXmlLeafTextElement
{
    public ScriptLanguageProperty()
    {
    }

    public ScriptLanguageProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "ScriptLanguage"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ScriptLanguageProperty>(deep);
    }
}
