/// <summary>
/// The LockedField element (LockedField, namespace 27); its accessors carry the
/// converters' names.
/// </summary>
internal class LockedFieldElement : OpenXmlLeafTextElement
{
    public LockedFieldElement()
    {
    }

    public LockedFieldElement(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "LockedField"; }
    }

    internal override byte NamespaceId
    {
        get { return 27; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LockedFieldElement>(deep);
    }
}
