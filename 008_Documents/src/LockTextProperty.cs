/// <summary>
/// The LockText element (LockText, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class LockTextProperty : OpenXmlLeafTextElement
{
    public LockTextProperty()
    {
    }

    public LockTextProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "LockText"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<LockTextProperty>(deep);
    }
}
