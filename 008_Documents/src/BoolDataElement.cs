/// <summary>
/// The data element (Data, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class BoolDataElement : BoolOptionElement
{
    public BoolDataElement()
    {
    }

    public override string ElementName
    {
        get { return "data"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BoolDataElement>(deep);
    }
}
