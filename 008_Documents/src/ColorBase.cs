using System.Collections.Generic;

/// <summary>
/// Base of the SpreadsheetML colour elements (CT_Color): auto, indexed, rgb, theme and tint.
/// </summary>
internal abstract class ColorBase : ContainerElement
{
    private static readonly string[] attributeNames = { "auto", "indexed", "rgb", "theme", "tint" };
    private static readonly byte[] attributeNamespaces = { 0, 0, 0, 0, 0 };

    protected ColorBase()
    {
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override byte[] AttributeFlags
    {
        get { return attributeNamespaces; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }

    internal override ChildElement CreateChild(byte namespaceId, string localName)
    {
        if (namespaceId == 0)
        {
            switch (localName)
            {
                case "auto":
                    return new BoolValue();
                case "indexed":
                case "theme":
                    return new UIntValue();
                case "rgb":
                    return new CellFormatElement();
                case "tint":
                    return new DoubleValue2();
            }
        }
        return base.CreateChild(namespaceId, localName);
    }

    /// <summary>The auto attribute.</summary>
    public BoolValue g()
    {
        return (BoolValue)this.AttributeSlots()[0];
    }

    public void a(BoolValue value)
    {
        this.AttributeSlots()[0] = value;
    }

    /// <summary>The indexed attribute.</summary>
    public UIntValue b()
    {
        return (UIntValue)this.AttributeSlots()[1];
    }

    public void a(UIntValue value)
    {
        this.AttributeSlots()[1] = value;
    }

    /// <summary>The rgb attribute (ARGB hex).</summary>
    public CellFormatElement a()
    {
        return (CellFormatElement)this.AttributeSlots()[2];
    }

    public void a(CellFormatElement value)
    {
        this.AttributeSlots()[2] = value;
    }

    /// <summary>The theme attribute.</summary>
    public UIntValue c()
    {
        return (UIntValue)this.AttributeSlots()[3];
    }

    public void b(UIntValue value)
    {
        this.AttributeSlots()[3] = value;
    }

    /// <summary>The tint attribute.</summary>
    public DoubleValue2 j()
    {
        return (DoubleValue2)this.AttributeSlots()[4];
    }

    public void a(DoubleValue2 value)
    {
        this.AttributeSlots()[4] = value;
    }
}

/// <summary>x:color, the colour of a font or a border edge.</summary>
internal class ColorElement : ColorBase
{
    public override string ElementName
    {
        get { return "color"; }
    }
}

/// <summary>x:bgColor, the background colour of a pattern fill.</summary>
internal class BackgroundColorXml : ColorBase
{
    public override string ElementName
    {
        get { return "bgColor"; }
    }
}

/// <summary>x:fgColor, the foreground colour of a pattern fill.</summary>
internal class ColorTarget : ColorBase
{
    public override string ElementName
    {
        get { return "fgColor"; }
    }
}

/// <summary>x:tabColor, the colour of a sheet tab.</summary>
internal class TabColorNode : ColorBase
{
    public override string ElementName
    {
        get { return "tabColor"; }
    }
}

/// <summary>An xsd:hexBinary value, kept as its hex text (e.g. an ARGB colour FFFF0000).</summary>
internal class CellFormatElement : StringValue
{
    public CellFormatElement()
    {
    }

    public CellFormatElement(string value)
        : base(value)
    {
    }

    public static new CellFormatElement a(string value)
    {
        return new CellFormatElement(value);
    }

    public static new CellFormatElement Create(string value)
    {
        return new CellFormatElement(value);
    }

    public static new CellFormatElement From(string value)
    {
        return new CellFormatElement(value);
    }

    public static new CellFormatElement FromString(string value)
    {
        return new CellFormatElement(value);
    }

    internal override ChildElement CloneValue()
    {
        return new CellFormatElement(this.Text);
    }
}
