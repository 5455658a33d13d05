/// <summary>
/// The norm element (Normal, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Vector3DSource : Vector3DBase
{
    public Vector3DSource()
    {
    }

    public override string ElementName
    {
        get { return "norm"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<Vector3DSource>(deep);
    }
}
