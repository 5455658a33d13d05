/// <summary>
/// The FmlaTxbx element (FormulaTextBox, namespace 29); its accessors carry the
/// converters' names.
/// </summary>
internal class FmlaTxbxProperty : OpenXmlLeafTextElement
{
    public FmlaTxbxProperty()
    {
    }

    public FmlaTxbxProperty(string text)
        : base(text)
    {
    }

    public override string ElementName
    {
        get { return "FmlaTxbx"; }
    }

    internal override byte NamespaceId
    {
        get { return 29; }
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<FmlaTxbxProperty>(deep);
    }
}
