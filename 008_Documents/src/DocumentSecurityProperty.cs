/// <summary>
/// The DocSecurity application property (namespace 3): its text is the value.
/// </summary>
internal class DocumentSecurityProperty : TextElement
{
    public DocumentSecurityProperty()
    {
    }

    public DocumentSecurityProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "DocSecurity"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<DocumentSecurityProperty>(deep);
    }
}
