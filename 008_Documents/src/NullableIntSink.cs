/// <summary>
/// The tint element (Tint, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class NullableIntSink : NullableIntTarget
{
    public NullableIntSink()
    {
    }

    public override string ElementName
    {
        get { return "tint"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<NullableIntSink>(deep);
    }
}
