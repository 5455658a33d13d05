/// <summary>
/// The tickMarkSkip element (TickMarkSkip, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class TickMarkSkipElement : IntValueNode
{
    public TickMarkSkipElement()
    {
    }

    public override string ElementName
    {
        get { return "tickMarkSkip"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<TickMarkSkipElement>(deep);
    }

    /// <summary>Sets val.</summary>
    public void SetValue(IntConverter value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The val attribute.</summary>
    public IntConverter GetValue()
    {
        return this.Attributes[0] as IntConverter;
    }
}
