/// <summary>
/// The NoThreeD2 element (Disable3DForListBoxAndDropDown, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class NoThreeD2Property : OpenXmlLeafTextElement
{
    public NoThreeD2Property()
    {
    }

    public NoThreeD2Property(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "NoThreeD2"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<NoThreeD2Property>(deep);
    }
}
