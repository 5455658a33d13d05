/// <summary>
/// The shade element (Shade, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ShadeNode : NullableIntTarget
{
    public ShadeNode()
    {
    }

    public override string ElementName
    {
        get { return "shade"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ShadeNode>(deep);
    }

    /// <summary>Sets val.</summary>
    public void SetVal(IntConverter value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The val attribute.</summary>
    public IntConverter GetVal()
    {
        return this.Attributes[0] as IntConverter;
    }
}
