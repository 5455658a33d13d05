/// <summary>
/// The FmlaPict element (FormulaPicture, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class FmlaPictProperty : OpenXmlLeafTextElement
{
    public FmlaPictProperty()
    {
    }

    public FmlaPictProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "FmlaPict"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FmlaPictProperty>(deep);
    }
}
