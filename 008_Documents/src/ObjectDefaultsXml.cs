/*
 * Models objectDefaults in schema 10 as four ordered children: spDef, lnDef, txDef and extLst.
 * CreateChild maps each name to its node class, and the typed accessors address children by their
 * index in childNames (0 to 3). Three overloads named a send a default of each kind to its own
 * slot.
 */
using System.Collections.Generic;

internal class ObjectDefaultsXml : CompositeSchemaElement
{

    // constructors
    public ObjectDefaultsXml() : base() { }

    public ObjectDefaultsXml(params XmlNode[] childElements) : base(childElements) { }

    public ObjectDefaultsXml(System.Collections.Generic.IEnumerable<XmlNode> childElements) : base(childElements) { }

    public ObjectDefaultsXml(string outerXml) : base(outerXml) { }


    public override XmlNode CloneNode(bool deep) { return this.TypedClone<ObjectDefaultsXml>(deep); }

    /// <summary>
    /// Names outside namespace 10, or other than the four listed, return null.
    /// </summary>
    internal override XmlNode CreateChild(byte namespaceId, string localName)
    {
        if (10 == namespaceId)
        {
            if ("spDef" == localName) { return new ShapeDefaultXml(); }
            if ("lnDef" == localName) { return new LineDefaultXml(); }
            if ("txDef" == localName) { return new TextDefaultXml(); }
            if ("extLst" == localName) { return new AudioSourceType(); }
        }
        return null;
    }

    internal override byte[] ChildTypeCodes() { return childKinds; }
    private static readonly byte[] childKinds = new byte[] {
        10,
        10,
        10,
        10
    };


    internal override string[] ChildNameList() { return childNames; }
    private static readonly string[] childNames = new string[] {
        "spDef",
        "lnDef",
        "txDef",
        "extLst"
    };

    /// <summary>
    /// extLst is last at index 3, so the shape, line and text defaults keep indices 0, 1 and 2.
    /// </summary>
    public AudioSourceType ExtensionList() { return this.a<AudioSourceType>(3); }
    public void ExtensionList(AudioSourceType value) { this.a<AudioSourceType>(3, value); }

    internal override bool IsAvailable(Options options) { return (3 & (int)options) > 0; }
    internal override int Id() { return 10249; }
    public LineDefaultXml LineDefault() { return this.a<LineDefaultXml>(1); }
    public void LineDefault(LineDefaultXml value) { this.a<LineDefaultXml>(1, value); }

    public override string XmlTagName() { return "objectDefaults"; }
    internal override byte SchemaId() { return 10; }


    internal override Quadrant2 Category() { return Quadrant2.Default; }

    public ShapeDefaultXml ShapeDefaults() { return this.a<ShapeDefaultXml>(0); }
    public void ShapeDefaults(ShapeDefaultXml value) { this.a<ShapeDefaultXml>(0, value); }

    public TextDefaultXml TextDefault() { return this.a<TextDefaultXml>(2); }
    public void TextDefault(TextDefaultXml value) { this.a<TextDefaultXml>(2, value); }

    // The theme writer's spelling: each default goes to its own place (spDef, lnDef, txDef).
    public void a(ShapeDefaultXml value) { this.ShapeDefaults(value); }
    /// <summary>
    /// The argument's static type picks the overload and so the slot: a LineDefaultXml goes to
    /// index 1 through LineDefault. An untyped null argument would be ambiguous among these
    /// overloads and would not compile.
    /// </summary>
    public void a(LineDefaultXml value) { this.LineDefault(value); }
    public void a(TextDefaultXml value) { this.TextDefault(value); }
}
