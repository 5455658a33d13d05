/// <summary>
/// The bevel element of a table cell's 3-D properties (Bevel, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class BevelShape : BevelNode
{
    public BevelShape()
    {
    }

    public override string ElementName
    {
        get { return "bevel"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<BevelShape>(deep);
    }
}
