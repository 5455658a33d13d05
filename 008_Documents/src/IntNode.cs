/// <summary>
/// The alpha element (Alpha, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class IntNode : NullableIntTarget
{
    public IntNode()
    {
    }

    public override string ElementName
    {
        get { return "alpha"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<IntNode>(deep);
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
