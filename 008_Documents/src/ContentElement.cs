/*
 * Defines two elements under namespace index 22. RichTextTextXml, named t, is a text leaf whose
 * content is wrapped in a StringValue and which carries an xml:space attribute. TextField, named
 * textField, has a type and a position attribute.
 */
using System.Xml;

internal class RichTextTextXml : OpenXmlLeafTextElement {

    public RichTextTextXml() { }

    public RichTextTextXml(string text) : base(text) { }

    public override XmlNode CloneNode(bool deep) => CloneTo<RichTextTextXml>(deep);

    /// <summary>
    /// Wraps the raw text in a new StringValue through SetText, so the element's content is held as
    /// a typed value.
    /// </summary>
    internal override ChildElement CreateTextChild(string text) {
        StringValue value = new StringValue();
        value.SetText(text);
        return value;
    }

    internal override bool IsSupportedIn(Options options) =>
        (3 & (int)options) > 0;

    internal override int TypeId => 11150;
    public override string LocalName => "t";
    internal override byte NamespaceIndex => 22;

    // xml:space (namespace 1) is the one attribute; it keeps leading and trailing spaces.
    private static byte[] _spaceNamespaces = new byte[] { 1 };
    private static string[] _spaceAttributes = new string[] { "space" };

    internal override byte[] AttributeFlags => _spaceNamespaces;
    internal override string[] AttributeNames => _spaceAttributes;

    /// <summary>
    /// Only space under namespace index 1 gets an EnumConverter&lt;ColumnWidthMode&gt;; any other
    /// pair goes to base.CreateChild.
    /// </summary>
    internal override ChildElement CreateChild(byte ns, string name) =>
        ns == 1 && name == "space" ? new EnumConverter<ColumnWidthMode>() : base.CreateChild(ns, name);

    /// <summary>
    /// Writes slot 0, the only attribute slot, directly. This class has no matching getter.
    /// </summary>
    public void SetSpace(EnumConverter<ColumnWidthMode> value) => GetAttributeValues()[0] = value;
}

internal class TextField : ContainerElement {

    public TextField() { }

    public override XmlNode CloneNode(bool deep) => CloneTo<TextField>(deep);

    /// <summary>
    /// type gives an EnumConverter&lt;DateOrder&gt; and position a UIntValue. Their slots are 0 and
    /// 1, as the properties below index them.
    /// </summary>
    internal override ChildElement CreateAttributeElement(byte ns, string name) =>
        ns == 0 && name == "type" ? new EnumConverter<DateOrder>() : (ns == 0 && name == "position" ? new UIntValue() : base.CreateAttributeElement(ns, name));

    internal override bool IsSupportedIn(Options options) =>
        (3 & (int)options) > 0;

    private static byte[] _specializedNamespaces = new byte[] { 0, 0 };
    private static string[] _specializedAttributes = new string[] { "type", "position" };

    internal override byte[] AttributeFlags => _specializedNamespaces;
    internal override string[] AttributeNames => _specializedAttributes;

    internal override int TypeId => 11068;
    public override string LocalName => "textField";
    internal override byte NamespaceIndex => 22;

    public UIntValue Position {
        get => (UIntValue)GetAttributeValues()[1];
        set => GetAttributeValues()[1] = value;
    }
    public EnumConverter<DateOrder> Type {
        get => (EnumConverter<DateOrder>)GetAttributeValues()[0];
        set => GetAttributeValues()[0] = value;
    }
}
