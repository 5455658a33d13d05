/// <summary>
/// The satMod element (SaturationModulation, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class OptionalIntNode : NullableIntTarget
{
    public OptionalIntNode()
    {
    }

    public override string ElementName
    {
        get { return "satMod"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<OptionalIntNode>(deep);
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
