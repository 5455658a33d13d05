using System.Collections.Generic;

/// <summary>
/// Base of the border edges of a cell format (left, right, top, bottom, diagonal, start, end,
/// vertical, horizontal): a style attribute and an optional color child.
/// </summary>
internal abstract class BorderBase : CompositeSchemaElement
{
    private static readonly string[] attributeNames = { "style" };
    private static readonly byte[] attributeNamespaces = { 0 };
    private static readonly string[] childNames = { "color" };
    private static readonly byte[] childNamespaces = { 22 };

    protected BorderBase()
    {
    }

    protected BorderBase(params XmlNode[] children)
        : base(children)
    {
    }

    protected BorderBase(IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected BorderBase(string outerXml)
        : base(outerXml)
    {
    }

    /// <summary>The local name, as the edge classes spell it.</summary>
    [SchemaDefault]
    public new virtual string ElementName()
    {
        return this.Schema.LocalName;
    }

    /// <summary>The namespace id, as the edge classes spell it.</summary>
    [SchemaDefault]
    internal new virtual byte Category()
    {
        return this.Schema.NamespaceId;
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
        if (namespaceId == 0 && localName == "style")
        {
            return new EnumConverter<BorderStyle3>();
        }
        return base.CreateAttribute(namespaceId, localName);
    }

    internal override XmlNode CreateChild(byte namespaceId, string localName)
    {
        if (namespaceId == 22 && localName == "color")
        {
            return new ColorElement();
        }
        return base.CreateChild(namespaceId, localName);
    }

    /// <summary>The style attribute.</summary>
    public EnumConverter<BorderStyle3> b()
    {
        return (EnumConverter<BorderStyle3>)this.AttributeSlots()[0];
    }

    public void a(EnumConverter<BorderStyle3> value)
    {
        this.AttributeSlots()[0] = value;
    }

    public ColorElement Color
    {
        get { return this.GetElement<ColorElement>(0); }
        set { this.SetElement<ColorElement>(0, value); }
    }
}
