/// <summary>
/// The textdata element (TextData, namespace 30); its accessors carry the
/// converters' names.
/// </summary>
internal class Document : ContainerElement
{
    /// <summary>
    /// The single attribute, id, has namespace 0 and lives at Attributes[0].
    /// </summary>
    private static readonly string[] attributeNames = { "id" };
    private static readonly byte[] attributeNamespaces = { 0 };

    public Document()
    {
    }

    public override string ElementName
    {
        get { return "textdata"; }
    }

    internal override byte NamespaceId
    {
        get { return 30; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    /// <summary>
    /// Walks attributeNames to match id under namespace 0 and returns a StringValue for it; every
    /// other pair is handed to the base class.
    /// </summary>
    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        for (int i = 0; i < attributeNames.Length; i++)
        {
            if (attributeNames[i] == localName && attributeNamespaces[i] == namespaceId)
            {
                switch (i)
                {
                    case 0: return new StringValue();
                }
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<Document>(deep);
    }

    /// <summary>Sets id.</summary>
    public void a(StringValue value)
    {
        // a(StringValue) and a() are the setter and getter for the same slot, told apart only by
        // whether an argument is passed.
        this.Attributes[0] = value;
    }

    /// <summary>The id attribute.</summary>
    public StringValue a()
    {
        // The as cast gives null when id is unset or holds another type.
        return this.Attributes[0] as StringValue;
    }
}
