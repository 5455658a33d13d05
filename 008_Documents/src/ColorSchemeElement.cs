/// <summary>
/// The clrScheme element (ColorScheme, namespace 10); its accessors carry the
/// converters' names.
/// </summary>
internal class ColorSchemeElement : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "name" };
    private static readonly byte[] attributeNamespaces = { 0 };
    private static readonly string[] childNames = { "dk1", "lt1", "dk2", "lt2", "accent1", "accent2", "accent3", "accent4", "accent5", "accent6", "hlink", "folHlink", "extLst" };
    private static readonly byte[] childNamespaces = { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 };

    public ColorSchemeElement()
    {
    }

    public ColorSchemeElement(params XmlNode[] children)
        : base(children)
    {
    }

    public ColorSchemeElement(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public ColorSchemeElement(string outerXml)
        : base(outerXml)
    {
    }

    public override string ElementName
    {
        get { return "clrScheme"; }
    }

    internal override byte NamespaceId
    {
        get { return 10; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override byte[] ChildKinds
    {
        get { return childNamespaces; }
    }

    internal override ChildElement CreateAttribute(byte namespaceId, string localName)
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
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateNamespacedChild(byte namespaceId, string localName)
    {
        if (namespaceId == 10)
        {
            switch (localName)
            {
                case "dk1": return new ColorElement2();
                case "lt1": return new ColorModelSourceB();
                case "dk2": return new ColorContainerNode();
                case "lt2": return new ColorModelSourceC();
                case "accent1": return new Accent1ColorElement();
                case "accent2": return new Accent2ColorElement();
                case "accent3": return new Accent3ColorElement();
                case "accent4": return new Accent4ColorElement();
                case "accent5": return new Accent5ColorElement();
                case "accent6": return new Accent6ColorElement();
                case "hlink": return new ColorModelSource2();
                case "folHlink": return new FollowedHyperlinkColorElement();
                case "extLst": return new AudioSourceType();
            }
        }
        return base.CreateNamespacedChild(namespaceId, localName);
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<ColorSchemeElement>(deep);
    }

    /// <summary>Sets name.</summary>
    public void SetName(StringValue value)
    {
        this.Attributes[0] = value;
    }

    /// <summary>The name attribute.</summary>
    public StringValue GetName()
    {
        return this.Attributes[0] as StringValue;
    }

    /// <summary>Sets the accent1 child.</summary>
    public void SetAccent1Color(Accent1ColorElement value)
    {
        this.SetElement(4, value);
    }

    /// <summary>Sets the accent2 child.</summary>
    public void SetAccent2Color(Accent2ColorElement value)
    {
        this.SetElement(5, value);
    }

    /// <summary>Sets the accent3 child.</summary>
    public void SetAccent3Color(Accent3ColorElement value)
    {
        this.SetElement(6, value);
    }

    /// <summary>Sets the accent4 child.</summary>
    public void SetAccent4Color(Accent4ColorElement value)
    {
        this.SetElement(7, value);
    }

    /// <summary>Sets the accent5 child.</summary>
    public void SetAccent5Color(Accent5ColorElement value)
    {
        this.SetElement(8, value);
    }

    /// <summary>Sets the accent6 child.</summary>
    public void SetAccent6Color(Accent6ColorElement value)
    {
        this.SetElement(9, value);
    }

    /// <summary>Sets the dk1 child.</summary>
    public void SetDark1Color(ColorElement2 value)
    {
        this.SetElement(0, value);
    }

    /// <summary>Sets the dk2 child.</summary>
    public void SetDark2Color(ColorContainerNode value)
    {
        this.SetElement(2, value);
    }

    /// <summary>Sets the folHlink child.</summary>
    public void SetFollowedHyperlinkColor(FollowedHyperlinkColorElement value)
    {
        this.SetElement(11, value);
    }

    /// <summary>Sets the hlink child.</summary>
    public void SetHyperlink(ColorModelSource2 value)
    {
        this.SetElement(10, value);
    }

    /// <summary>Sets the lt1 child.</summary>
    public void SetLight1Color(ColorModelSourceB value)
    {
        this.SetElement(1, value);
    }

    /// <summary>Sets the lt2 child.</summary>
    public void SetLight2Color(ColorModelSourceC value)
    {
        this.SetElement(3, value);
    }
}
