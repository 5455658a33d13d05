/// <summary>
/// The iscomment element (InkAnnotationFlag, namespace 30); its accessors carry the
/// converters' names.
/// </summary>
internal class IsCommentModel : ContainerElement
{
    public IsCommentModel()
    {
    }

    public override string ElementName
    {
        get { return "iscomment"; }
    }

    internal override byte NamespaceId
    {
        get { return 30; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<IsCommentModel>(deep);
    }
}
