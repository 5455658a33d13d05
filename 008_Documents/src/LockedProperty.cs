/// <summary>
/// The Locked element (Locked, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class LockedProperty : OpenXmlLeafTextElement
{
    public LockedProperty()
    {
    }

    public LockedProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Locked"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LockedProperty>(deep);
    }
}
