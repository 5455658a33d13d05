/// <summary>
/// The pictureOptions element (PictureOptions, namespace 11); its accessors carry the
/// converters' names.
/// </summary>
internal class PictureOptionsElement : CompositeSchemaElement
{
    /// <summary>
    /// Five children, all in namespace 11; their positions 0 to 4 are the slot indexes that the a
    /// overloads pass to SetElement.
    /// </summary>
    private static readonly string[] childNames = { "applyToFront", "applyToSides", "applyToEnd", "pictureFormat", "pictureStackUnit" };
    private static readonly byte[] childNamespaces = { 11, 11, 11, 11, 11 };

    public PictureOptionsElement()
    {
    }

    public PictureOptionsElement(params XmlNode[] children)
        : base(children)
    {
    }

    public PictureOptionsElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public PictureOptionsElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "pictureOptions"; }
    }

    internal override byte NamespaceId
    {
        get { return 11; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    /// <summary>
    /// Every listed child in namespace 11 maps to a type, "pictureStackUnit" to DoubleValueElement.
    /// Only other names or namespaces reach the base.
    /// </summary>
    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 11)
        {
            switch (localName)
            {
                case "applyToFront": return new ApplyToFrontElement();
                case "applyToSides": return new ApplyToSidesElement();
                case "applyToEnd": return new ApplyToEndElement();
                // "pictureFormat" is built through the parameterless constructor, the only one
                // PictureFormatElement has.
                case "pictureFormat": return new PictureFormatElement();
                case "pictureStackUnit": return new DoubleValueElement();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<PictureOptionsElement>(deep);
    }

    /// <summary>Sets the applyToEnd child.</summary>
    public void a(ApplyToEndElement value)
    {
        // Slot 2 is "applyToEnd". The overloads of a are chosen by argument type, so the static
        // type at the call site decides which slot is written.
        this.SetElement(2, value);
    }

    /// <summary>Sets the applyToFront child.</summary>
    public void a(ApplyToFrontElement value)
    {
        // Slot 0 is "applyToFront", the first entry in childNames.
        this.SetElement(0, value);
    }

    /// <summary>Sets the applyToSides child.</summary>
    public void a(ApplyToSidesElement value)
    {
        this.SetElement(1, value);
    }

    /// <summary>Sets the pictureStackUnit child.</summary>
    public void a(DoubleValueElement value)
    {
        // Slot 4, the last entry, is "pictureStackUnit".
        this.SetElement(4, value);
    }

    /// <summary>Sets the pictureFormat child.</summary>
    public void a(PictureFormatElement value)
    {
        // Slot 3 is "pictureFormat".
        this.SetElement(3, value);
    }
}
