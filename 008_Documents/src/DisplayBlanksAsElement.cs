/// <summary>
/// Models the dispBlanksAs element of schema 11, which holds a single val attribute whose value is
/// an EnumConverter over EmptyCellMode. CreateChild creates that attribute by name, and Val reads
/// or writes it through slot 0.
/// </summary>
internal class DisplayBlanksAsElement : ContainerElement {
    internal override ChildElement CreateChild(byte A_0, string A_1) {
        // Only "val" under code 0 maps to the enum converter. The single entry of
        // attributeTypeCodes is 0 to match.
        if (A_0 == 0 && (A_1 == "val")) {
            return new EnumConverter<EmptyCellMode>();
        }
        return base.CreateChild(A_0, A_1);
    }

    public override XmlNode CloneNode(bool A_0) {
        return TypedClone<DisplayBlanksAsElement>(A_0);
    }

    internal override bool CheckFlags(Options A_0) {
        return (3 & (int)A_0) > 0;
    }

    internal override byte[] AttributeTypeCodes() {
        return attributeTypeCodes;
    }

    internal override string[] ColorNames() {
        return attributeNames;
    }

    internal override int Id() {
        return 10503;
    }

    public override string XmlTagName() {
        return "dispBlanksAs";
    }

    internal override byte SchemaId() {
        return 11;
    }

    public EnumConverter<EmptyCellMode> Val() {
        return (EnumConverter<EmptyCellMode>)this.AttributeSlots()[0];
    }

    public void Val(EnumConverter<EmptyCellMode> A_0) {
        AttributeSlots()[0] = A_0;
    }

    /// <summary>
    /// Does exactly what the Val setter does.
    /// </summary>
    public void SetVal(EnumConverter<EmptyCellMode> A_0) {
        Val(A_0);
    }

    private static byte[] attributeTypeCodes = new byte[1];
    private static string[] attributeNames = new string[] { "val" };
}
