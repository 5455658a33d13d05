/// <summary>
/// The anchorlock element (AnchorLock, namespace 28); its accessors carry the
/// converters' names.
/// </summary>
internal class AnchorLockModel : ContainerElement
{
    public AnchorLockModel()
    {
    }

    public override string ElementName
    {
        get { return "anchorlock"; }
    }

    internal override byte NamespaceId
    {
        get { return 28; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<AnchorLockModel>(deep);
    }
}
