/*
 * Defines the table style list element, the per-style entry element and the table style info
 * element, all under namespace index 22. ITableStylesReader holds a count and two default style
 * names, and creates an ITableStylesWriter for each tableStyle child. That writer in turn creates
 * the ITableStyleElementWriter entries defined here. Each class maps attribute names under index 0
 * to typed values kept in fixed slots, which its properties and one-letter accessors read and
 * write. ITableStyleElementWriter and ITableStyleInfoWriter derive from ContainerElement and
 * override no child factory.
 */
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Element tableStyles. It has count, defaultTableStyle and defaultPivotStyle attributes and
/// tableStyle children.
/// </summary>
internal class ITableStylesReader : CompositeSchemaElement {

    public ITableStylesReader() { }

    public ITableStylesReader(params XmlNode[] elements) : base(elements) { }

    public ITableStylesReader(IEnumerable<XmlNode> elements) : base(elements) { }

    public ITableStylesReader(string xml) : base(xml) { }

    /// <summary>
    /// count gives a UIntValue. Either default style name under index 0 gives a StringValue,
    /// because the || joins the two &amp;&amp; pairs. Any other pair goes to the base factory.
    /// </summary>
    internal override ChildElement CreateAttributeElement(byte ns, string name) =>
        ns == 0 && name == "count" ? new UIntValue() : (ns == 0 && name == "defaultTableStyle" || (ns == 0 && name == "defaultPivotStyle") ? new StringValue() : base.CreateAttributeElement(ns, name));

    public override XmlNode CloneNode(bool deep) => CloneTo<ITableStylesReader>(deep);

    /// <summary>
    /// Only tableStyle under namespace index 22 yields a child, an ITableStylesWriter; everything
    /// else returns null.
    /// </summary>
    internal override XmlNode CreateChildElement(byte ns, string name) =>
        ((ns == 22) && (name == "tableStyle")) ? new ITableStylesWriter() : null;

    internal override bool IsSupportedIn(Options options) =>
        (3 & (int)options) > 0;

    /// <summary>
    /// Slots are 0 count, 1 defaultTableStyle and 2 defaultPivotStyle. DefaultPivotStyle reads slot
    /// 2 even though it is declared first.
    /// </summary>
    private static byte[] _specializedNamespaces = new byte[] { 0, 0, 0 };
    private static string[] _specializedAttributes = new string[] { "count", "defaultTableStyle", "defaultPivotStyle" };

    internal override byte[] AttributeFlags => _specializedNamespaces;
    internal override string[] AttributeNames => _specializedAttributes;

    internal override int TypeId => 11365;
    public override string LocalName => "tableStyles";
    internal override byte NamespaceIndex => 22;

    public StringValue DefaultPivotStyle {
        get => (StringValue)GetAttributeValues()[2];
        set => GetAttributeValues()[2] = value;
    }
    public StringValue DefaultTableStyle {
        get => (StringValue)GetAttributeValues()[1];
        set => GetAttributeValues()[1] = value;
    }
    public UIntValue Count {
        get => (UIntValue)GetAttributeValues()[0];
        set => GetAttributeValues()[0] = value;
    }

    // The converters' accessors: a(count), a/b(the default table/pivot style); b(), c() read them.
    public void a(UIntValue value) { Count = value; }
    public void a(StringValue value) { DefaultTableStyle = value; }
    public void b(StringValue value) { DefaultPivotStyle = value; }
    public StringValue b() => DefaultTableStyle;
    public StringValue c() => DefaultPivotStyle;
}

/// <summary>
/// Element tableStyleElement. It has an enum-typed type attribute plus size and dxfId, both held as
/// UIntValue.
/// </summary>
internal class ITableStyleElementWriter : ContainerElement {

    public ITableStyleElementWriter() { }

    public override XmlNode CloneNode(bool deep) => CloneTo<ITableStyleElementWriter>(deep);

    /// <summary>
    /// type gives an EnumConverter&lt;TableStyleElement2&gt;; size or dxfId under index 0 gives a
    /// UIntValue; anything else goes to the base result.
    /// </summary>
    internal override ChildElement CreateAttributeElement(byte ns, string name) =>
        ns == 0 && name == "type" ? new EnumConverter<TableStyleElement2>() : (ns == 0 && name == "size" || (ns == 0 && name == "dxfId") ? new UIntValue() : base.CreateAttributeElement(ns, name));

    internal override bool IsSupportedIn(Options options) =>
        (3 & (int)options) > 0;

    /// <summary>
    /// Slots are 0 type, 1 size and 2 dxfId. DxfId reads slot 2 and Size slot 1, whatever their
    /// declaration order.
    /// </summary>
    private static byte[] _specializedNamespaces = new byte[] { 0, 0, 0 };
    private static string[] _specializedAttributes = new string[] { "type", "size", "dxfId" };

    internal override byte[] AttributeFlags => _specializedNamespaces;
    internal override string[] AttributeNames => _specializedAttributes;

    internal override int TypeId => 11270;
    public override string LocalName => "tableStyleElement";
    internal override byte NamespaceIndex => 22;

    public UIntValue DxfId {
        get => (UIntValue)GetAttributeValues()[2];
        set => GetAttributeValues()[2] = value;
    }
    public UIntValue Size {
        get => (UIntValue)GetAttributeValues()[1];
        set => GetAttributeValues()[1] = value;
    }
    public EnumConverter<TableStyleElement2> Type {
        get => (EnumConverter<TableStyleElement2>)GetAttributeValues()[0];
        set => GetAttributeValues()[0] = value;
    }

    // The converters' accessors: a(dxfId), b(size), a(type); a(), b(), c() read type, dxfId, size.
    public void a(UIntValue value) { DxfId = value; }
    public void b(UIntValue value) { Size = value; }
    public void a(EnumConverter<TableStyleElement2> value) { Type = value; }
    public EnumConverter<TableStyleElement2> a() => Type;
    public UIntValue b() => DxfId;
    public UIntValue c() => Size;
}

/// <summary>
/// Element tableStyleInfo: a style name plus four show flags held as BoolValue.
/// </summary>
internal class ITableStyleInfoWriter : ContainerElement {

    public ITableStyleInfoWriter() { }

    public override XmlNode CloneNode(bool deep) => CloneTo<ITableStyleInfoWriter>(deep);

    /// <summary>
    /// name gives a StringValue; any of the four show attributes under index 0 gives a BoolValue.
    /// </summary>
    internal override ChildElement CreateAttributeElement(byte ns, string name) =>
        ns == 0 && name == "name" ? new StringValue() : (ns == 0 && name == "showFirstColumn" || (ns == 0 && name == "showLastColumn") || (ns == 0 && name == "showRowStripes") || (ns == 0 && name == "showColumnStripes") ? new BoolValue() : base.CreateAttributeElement(ns, name));

    internal override bool IsSupportedIn(Options options) =>
        (3 & (int)options) > 0;

    /// <summary>
    /// Slots are 0 name, 1 showFirstColumn, 2 showLastColumn, 3 showRowStripes and 4
    /// showColumnStripes. Each property below indexes its matching position.
    /// </summary>
    private static byte[] _specializedNamespaces = new byte[] { 0, 0, 0, 0, 0 };
    private static string[] _specializedAttributes = new string[] { "name", "showFirstColumn", "showLastColumn", "showRowStripes", "showColumnStripes" };

    internal override byte[] AttributeFlags => _specializedNamespaces;
    internal override string[] AttributeNames => _specializedAttributes;

    internal override int TypeId => 11345;
    public override string LocalName => "tableStyleInfo";
    internal override byte NamespaceIndex => 22;

    public BoolValue ShowColumnStripes {
        get => (BoolValue)GetAttributeValues()[4];
        set => GetAttributeValues()[4] = value;
    }
    public BoolValue ShowRowStripes {
        get => (BoolValue)GetAttributeValues()[3];
        set => GetAttributeValues()[3] = value;
    }
    public BoolValue ShowLastColumn {
        get => (BoolValue)GetAttributeValues()[2];
        set => GetAttributeValues()[2] = value;
    }
    public BoolValue ShowFirstColumn {
        get => (BoolValue)GetAttributeValues()[1];
        set => GetAttributeValues()[1] = value;
    }
    public StringValue Name {
        get => (StringValue)GetAttributeValues()[0];
        set => GetAttributeValues()[0] = value;
    }

    // The converters' accessors, one letter per attribute and direction.
    public void a(StringValue value) { Name = value; }
    public void c(BoolValue value) { ShowColumnStripes = value; }
    public void d(BoolValue value) { ShowFirstColumn = value; }
    public void a(BoolValue value) { ShowLastColumn = value; }
    public void b(BoolValue value) { ShowRowStripes = value; }
    /// <summary>
    /// Setter and getter letters do not pair up. c sets ShowColumnStripes but c() returns Name, and
    /// j() is the getter for ShowColumnStripes.
    /// </summary>
    public StringValue c() => Name;
    public BoolValue j() => ShowColumnStripes;
    public BoolValue g() => ShowFirstColumn;
    public BoolValue a() => ShowLastColumn;
    public BoolValue b() => ShowRowStripes;
}
