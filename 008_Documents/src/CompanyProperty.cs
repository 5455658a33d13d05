/// <summary>
/// The Company application property (namespace 3): its text is the value.
/// </summary>
internal class CompanyProperty : TextElement
{
    public CompanyProperty()
    {
    }

    public CompanyProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Company"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CompanyProperty>(deep);
    }
}
