/// <summary>
/// The SecretEdit element (SecretEdit, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class SecretEditModel : OpenXmlLeafTextElement
{
    public SecretEditModel()
    {
    }

    public SecretEditModel(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "SecretEdit"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<SecretEditModel>(deep);
    }
}
