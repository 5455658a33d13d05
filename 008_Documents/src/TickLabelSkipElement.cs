/// <summary>
/// The tickLblSkip element (TickLabelSkip, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class TickLabelSkipElement : IntValueNode
{
    public TickLabelSkipElement()
    {
    }

    public override string ElementName
    {
        get { return "tickLblSkip"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<TickLabelSkipElement>(deep);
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
