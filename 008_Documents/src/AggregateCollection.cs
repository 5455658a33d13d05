/*
 * Defines XML element classes for spreadsheet tables. They cover table column lists, table part
 * references, extension lists, a tables collection and a single table style. Each class reports
 * its local name and namespace index. CreateAttributeElement turns a namespace index and attribute
 * name into a fresh typed value holder, and falls back to the base result for other pairs.
 * CreateChildElement does the same for child elements and returns null for any pair it does not
 * know. The child factories link the classes: TableParts holds TablePart, ExtensionList2 holds
 * Extension, and ITableStylesWriter holds ITableStyleElementWriter. Static name and namespace
 * arrays fix which slot of GetAttributeValues each typed property reads.
 */
using Valrozo.Documents.Spreadsheets;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Element tableColumns. It has one count attribute, kept in slot 0 as a UIntValue, and tableColumn
/// children.
/// </summary>
internal class TableColumnsElement : CompositeSchemaElement {

    public TableColumnsElement() { }

    public TableColumnsElement(params XmlNode[] elements) : base(elements) { }

    public TableColumnsElement(IEnumerable<XmlNode> elements) : base(elements) { }

    public TableColumnsElement(string xml) : base(xml) { }

    /// <summary>
    /// Only count under namespace index 0 gets a UIntValue. Any other pair, including count under
    /// another index, goes to the base factory.
    /// </summary>
    internal override ChildElement CreateAttributeElement(byte ns, string name) =>
        ns == 0 && name == "count" ? new UIntValue() : base.CreateAttributeElement(ns, name);

    /// <summary>
    /// Passes this class as the type argument to CloneTo, as every class in these files does with
    /// its own type; deep is handed on unchanged.
    /// </summary>
    public override XmlNode CloneNode(bool deep) => CloneTo<TableColumnsElement>(deep);

    /// <summary>
    /// Only tableColumn under namespace index 22 yields a child; every other pair returns null.
    /// </summary>
    internal override XmlNode CreateChildElement(byte ns, string name) =>
        ((ns == 22) && (name == "tableColumn")) ? new TableColumnElement() : null;

    /// <summary>
    /// True when options has bit 0 or bit 1 set. Options 1, 2 or 3 give 3 &amp; value &gt; 0;
    /// options 4 gives 3 &amp; 4 = 0 and so false. Every class in these files uses the same test.
    /// </summary>
    internal override bool IsSupportedIn(Options options) =>
        (3 & (int)options) > 0;

    /// <summary>
    /// Parallel arrays: position i gives the namespace index and name of attribute slot i. Count
    /// reads slot 0, matching count at position 0. A new attribute needs an entry at the same
    /// position in both arrays and a case in CreateAttributeElement.
    /// </summary>
    private static byte[] _specializedNamespaces = new byte[] { 0 };
    private static string[] _specializedAttributes = new string[] { "count" };

    internal override byte[] AttributeFlags => _specializedNamespaces;
    internal override string[] AttributeNames => _specializedAttributes;

    /// <summary>
    /// A fixed per-class identifier. Each class in these files returns a different value.
    /// </summary>
    internal override int TypeId => 11344;
    public override string LocalName => "tableColumns";
    internal override byte NamespaceIndex => 22;

    /// <summary>
    /// Reads and writes slot 0 of GetAttributeValues directly. The getter's cast relies on that
    /// slot holding a UIntValue or null.
    /// </summary>
    public UIntValue Count {
        get => (UIntValue)GetAttributeValues()[0];
        set => GetAttributeValues()[0] = value;
    }

    /// <summary>Count under the converter's spelling.</summary>
    public void a(UIntValue value) { Count = value; }
}

/// <summary>
/// Element ext. It carries one uri attribute as a StringValue and a table child.
/// </summary>
internal class Extension : CompositeSchemaElement {

    public Extension() { }

    public Extension(params XmlNode[] elements) : base(elements) { }

    public Extension(IEnumerable<XmlNode> elements) : base(elements) { }

    public Extension(string xml) : base(xml) { }

    public override XmlNode CloneNode(bool deep) => CloneTo<Extension>(deep);

    internal override ChildElement CreateAttributeElement(byte ns, string name) =>
        ns == 0 && name == "uri" ? new StringValue() : base.CreateAttributeElement(ns, name);

    /// <summary>
    /// The child is matched under namespace index 53, while the element itself reports 22. A table
    /// child under 22 is therefore not recognised and yields null.
    /// </summary>
    internal override XmlNode CreateChildElement(byte ns, string name) =>
        ((ns == 53) && (name == "table")) ? new X14TableElement() : null;

    internal override bool IsSupportedIn(Options options) =>
        (3 & (int)options) > 0;

    private static byte[] _specializedNamespaces = new byte[] { 0 };
    private static string[] _specializedAttributes = new string[] { "uri" };

    internal override byte[] AttributeFlags => _specializedNamespaces;
    internal override string[] AttributeNames => _specializedAttributes;

    internal override int TypeId => 11308;
    public override string LocalName => "ext";
    internal override byte NamespaceIndex => 22;

    public StringValue Uri {
        get => (StringValue)GetAttributeValues()[0];
        set => GetAttributeValues()[0] = value;
    }
}

/// <summary>
/// Element extLst, which has only ext children. It overrides neither CreateAttributeElement nor the
/// attribute arrays, so all attribute handling stays with the base class.
/// </summary>
internal class ExtensionList2 : CompositeSchemaElement {

    public ExtensionList2() { }

    public ExtensionList2(params XmlNode[] elements) : base(elements) { }

    public ExtensionList2(IEnumerable<XmlNode> elements) : base(elements) { }

    public ExtensionList2(string xml) : base(xml) { }

    public override XmlNode CloneNode(bool deep) => CloneTo<ExtensionList2>(deep);

    internal override bool IsSupportedIn(Options options) =>
        (3 & (int)options) > 0;

    internal override XmlNode CreateChildElement(byte ns, string name) =>
        ns == 22 && name == "ext" ? new Extension() : null;

    internal override int TypeId => 11346;
    public override string LocalName => "extLst";
    internal override byte NamespaceIndex => 22;
}

/// <summary>
/// Element tablePart. It derives from ContainerElement, has only a parameterless constructor and no
/// child factory, and carries one id attribute.
/// </summary>
internal class TablePart : ContainerElement {

    public TablePart() { }

    public override XmlNode CloneNode(bool deep) => CloneTo<TablePart>(deep);

    /// <summary>
    /// id is matched under namespace index 19, not 0, so an id under index 0 falls through to the
    /// base factory.
    /// </summary>
    internal override ChildElement CreateAttributeElement(byte ns, string name) =>
        ns == 19 && name == "id" ? new StringValue() : base.CreateAttributeElement(ns, name);

    internal override bool IsSupportedIn(Options options) =>
        (3 & (int)options) > 0;

    /// <summary>
    /// The 19 here must agree with the namespace check in CreateAttributeElement so that slot 0
    /// lines up with the Id property.
    /// </summary>
    private static byte[] _specializedNamespaces = new byte[] { 19 };
    private static string[] _specializedAttributes = new string[] { "id" };

    internal override byte[] AttributeFlags => _specializedNamespaces;
    internal override string[] AttributeNames => _specializedAttributes;

    internal override int TypeId => 11211;
    public override string LocalName => "tablePart";
    internal override byte NamespaceIndex => 22;

    public StringValue Id {
        get => (StringValue)GetAttributeValues()[0];
        set => GetAttributeValues()[0] = value;
    }
    /// <summary>Sets the relationship id (the writer's spelling).</summary>
    public void a(StringValue value) { Id = value; }
}

/// <summary>
/// Element tableParts: a count attribute plus tablePart children. Nothing here ties Count to the
/// number of children; it is set on its own.
/// </summary>
internal class TableParts : CompositeSchemaElement {

    public TableParts() { }

    public TableParts(params XmlNode[] elements) : base(elements) { }

    public TableParts(IEnumerable<XmlNode> elements) : base(elements) { }

    public TableParts(string xml) : base(xml) { }

    public override XmlNode CloneNode(bool deep) => CloneTo<TableParts>(deep);

    internal override bool IsSupportedIn(Options options) =>
        (3 & (int)options) > 0;

    internal override ChildElement CreateAttributeElement(byte ns, string name) =>
        ns == 0 && name == "count" ? new UIntValue() : base.CreateAttributeElement(ns, name);

    internal override XmlNode CreateChildElement(byte ns, string name) =>
        ns == 22 && name == "tablePart" ? new TablePart() : null;

    private static byte[] _specializedNamespaces = new byte[] { 0 };
    private static string[] _specializedAttributes = new string[] { "count" };

    internal override byte[] AttributeFlags => _specializedNamespaces;
    internal override string[] AttributeNames => _specializedAttributes;

    internal override int TypeId => 11408;
    public override string LocalName => "tableParts";
    internal override byte NamespaceIndex => 22;

    public UIntValue Count {
        get => (UIntValue)GetAttributeValues()[0];
        set => GetAttributeValues()[0] = value;
    }
    /// <summary>Sets the count (the writer's spelling).</summary>
    public void a(UIntValue value) { Count = value; }
}

/// <summary>
/// Element tables with a count attribute and three child kinds, m, s and x, all under namespace
/// index 22.
/// </summary>
internal class Tables : CompositeSchemaElement {

    public Tables() { }

    public Tables(params XmlNode[] elements) : base(elements) { }

    public Tables(IEnumerable<XmlNode> elements) : base(elements) { }

    public Tables(string xml) : base(xml) { }

    public override XmlNode CloneNode(bool deep) => CloneTo<Tables>(deep);

    internal override bool IsSupportedIn(Options options) =>
        (3 & (int)options) > 0;

    internal override ChildElement CreateAttributeElement(byte ns, string name) =>
        ns == 0 && name == "count" ? new UIntValue() : base.CreateAttributeElement(ns, name);

    /// <summary>
    /// Nested conditionals test m, then s, then x. The (XmlNode) casts give the branches one common
    /// type, since the three element classes differ. Example: (22, "s") yields a SharedStringItem2,
    /// and (0, "s") yields null.
    /// </summary>
    internal override XmlNode CreateChildElement(byte ns, string name) =>
        (ns == 22 && name == "m" ? (XmlNode)new TableMElement() : (ns == 22 && name == "s" ? (XmlNode)new SharedStringItem2() : (ns == 22 && name == "x" ? new PointElement() : null)));

    private static byte[] _specializedNamespaces = new byte[] { 0 };
    private static string[] _specializedAttributes = new string[] { "count" };

    internal override byte[] AttributeFlags => _specializedNamespaces;
    internal override string[] AttributeNames => _specializedAttributes;

    internal override int TypeId => 11062;
    public override string LocalName => "tables";
    internal override byte NamespaceIndex => 22;

    public UIntValue Count {
        get => (UIntValue)GetAttributeValues()[0];
        set => GetAttributeValues()[0] = value;
    }
}

/// <summary>
/// Element tableStyle. It has name, pivot, table and count attributes and tableStyleElement
/// children. ITableStylesReader creates it for each tableStyle child.
/// </summary>
internal class ITableStylesWriter : CompositeSchemaElement {

    public ITableStylesWriter() { }

    public ITableStylesWriter(params XmlNode[] elements) : base(elements) { }

    public ITableStylesWriter(IEnumerable<XmlNode> elements) : base(elements) { }

    public ITableStylesWriter(string xml) : base(xml) { }

    public override XmlNode CloneNode(bool deep) => CloneTo<ITableStylesWriter>(deep);

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so pivot or table under index 0 yields a BoolValue. Name
    /// yields a StringValue, count a UIntValue, and anything else the base result.
    /// </summary>
    internal override ChildElement CreateAttributeElement(byte ns, string name) =>
        ns == 0 && name == "name" ? new StringValue() : (ns == 0 && name == "pivot" || (ns == 0 && name == "table") ? new BoolValue() : (ns == 0 && name == "count" ? new UIntValue() : base.CreateAttributeElement(ns, name)));

    internal override XmlNode CreateChildElement(byte ns, string name) =>
        ns == 22 && name == "tableStyleElement" ? new ITableStyleElementWriter() : null;

    internal override bool IsSupportedIn(Options options) =>
        (3 & (int)options) > 0;

    /// <summary>
    /// Slots 0 to 3 are name, pivot, table and count. The properties below are declared in another
    /// order but index by these positions, e.g. Table reads slot 2 and Count slot 3.
    /// </summary>
    private static byte[] _specializedNamespaces = new byte[] { 0, 0, 0, 0 };
    private static string[] _specializedAttributes = new string[] { "name", "pivot", "table", "count" };

    internal override byte[] AttributeFlags => _specializedNamespaces;
    internal override string[] AttributeNames => _specializedAttributes;

    internal override int TypeId => 11263;
    public override string LocalName => "tableStyle";
    internal override byte NamespaceIndex => 22;

    public BoolValue Table {
        get => (BoolValue)GetAttributeValues()[2];
        set => GetAttributeValues()[2] = value;
    }
    public BoolValue Pivot {
        get => (BoolValue)GetAttributeValues()[1];
        set => GetAttributeValues()[1] = value;
    }
    public UIntValue Count {
        get => (UIntValue)GetAttributeValues()[3];
        set => GetAttributeValues()[3] = value;
    }
    public StringValue Name {
        get => (StringValue)GetAttributeValues()[0];
        set => GetAttributeValues()[0] = value;
    }

    // The converters' accessors: a(count/name/pivot), b(table); g(), b(), c() read name, pivot, table.
    public void a(UIntValue value) { Count = value; }
    public void a(StringValue value) { Name = value; }
    public void a(BoolValue value) { Pivot = value; }
    public void b(BoolValue value) { Table = value; }
    /// <summary>
    /// These getters return the same slot values as the Name, Pivot and Table properties.
    /// </summary>
    public StringValue g() => Name;
    public BoolValue b() => Pivot;
    public BoolValue c() => Table;
}
