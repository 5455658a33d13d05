/// <summary>
/// The Manager application property (namespace 3): its text is the value.
/// </summary>
internal class ManagerProperty : TextElement
{
    public ManagerProperty()
    {
    }

    public ManagerProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "Manager"; }
    }

    internal override byte NamespaceId
    {
        get { return 3; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ManagerProperty>(deep);
    }
}
