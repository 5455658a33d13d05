/// <summary>
/// The up element (UpVector, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class Vector3DElementXml : Vector3DBase
{
    public Vector3DElementXml()
    {
    }

    public override string ElementName
    {
        get { return "up"; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<Vector3DElementXml>(deep);
    }
}
