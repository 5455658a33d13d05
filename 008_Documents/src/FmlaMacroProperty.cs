/// <summary>
/// The FmlaMacro element (FormulaMacro, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class FmlaMacroProperty : OpenXmlLeafTextElement
{
    public FmlaMacroProperty()
    {
    }

    public FmlaMacroProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "FmlaMacro"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FmlaMacroProperty>(deep);
    }
}
