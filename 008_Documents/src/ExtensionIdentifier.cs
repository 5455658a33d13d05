/// <summary>
/// The id element of an extension (x14:id, namespace 53): its text is the identifier (a GUID in
/// braces) that ties an extension to the element it extends.
/// </summary>
internal class ExtensionIdentifier : TextElement
{
    public ExtensionIdentifier()
    {
    }

    public ExtensionIdentifier(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "id"; }
    }

    internal override byte NamespaceId
    {
        get { return 53; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ExtensionIdentifier>(deep);
    }
}
