using System;

/// <summary>
/// <para>Edit Value.</para>
/// <para>When the object is serialized out as xml, its local name is editValue.</para>
/// </summary>
[Display(Options.Office2010)]
internal class EditValue : TextElement {
    /// <summary>
    /// Initializes a new instance of the <see cref="EditValue" /> class.
    /// </summary>
    public EditValue() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EditValue" /> class with the specified text content.
    /// </summary>
    /// <param name="text">Specifies the text content of the element.</param>
    public EditValue(string text) : base(text) {
    }

    /// <summary>
    /// valueType in no namespace is read into the CellValueType2 enum. Other attributes go to the
    /// base class.
    /// </summary>
    internal override ChildElement CreateChild(byte prefix, string name) {
        switch(prefix) {
            case 0:
                switch (name) {
                    case "valueType":
                        return new EnumConverter<CellValueType2>();
                    default:
                        break;
                }
                break;
            default:
                break;
        }
        return base.CreateChild(prefix, name);
    }

    /// <summary>
    /// Creates a duplicate of this node.
    /// </summary>
    /// <param name="deep">
    /// True to recursively clone the subtree under the specified node; false to clone only the node itself.</param>
    /// <returns>The cloned node.</returns>
    public override XmlNode CloneNode(bool deep) {
        // Passing the concrete type makes the copy an EditValue.
        return CloneImp<EditValue>(deep);
    }

    /// <summary>
    /// The text content always becomes a StringValue, whatever valueType holds. It is not converted
    /// to a number or boolean here.
    /// </summary>
    internal override ChildElement CreateValue(string text) {
        StringValue value = new StringValue();
        value.SetValue(text);
        return value;
    }


    internal override bool IsFlagSet(Options version) {
        return (Options.Office2010 & version) > 0;
    }

    /// <summary>
    /// The zero id puts valueType in no namespace. Keep it the same length as s_attrsName.
    /// </summary>
    static byte[] s_attrsNsId = new byte[] {
            0,
        };
    static string[] s_attrsName = new string[] {
            "valueType",
        };

    internal override byte[] ChildKinds { get { return s_attrsNsId; } }

    internal override string[] ChildNames { get { return s_attrsName; } }

    internal override int TypeId { get { return 12981; } }

    /// <summary>
    /// Gets the local name of this element.
    /// </summary>
    public override string LocalName {
        get {
            return "editValue";
        }
    }

    internal override byte NamespaceId { get { return 53; } }

    /// <summary>
    /// Gets the value type attribute.
    /// </summary>
    /// <remarks>
    /// Represents the following attribute in the schema: valueType
    /// </remarks>
    public EnumConverter<CellValueType2> ValueType {
        // Index 0 is valueType's place in s_attrsName.
        get { return (EnumConverter<CellValueType2>)this.Attributes[0]; }
        set { this.Attributes[0] = value; }
    }
}
