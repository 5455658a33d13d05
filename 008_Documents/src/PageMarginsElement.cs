internal partial class PageMarginsElement : ContainerElement {
    internal override ChildElement CreateChild(byte A_0, string A_1) {
        // All six names in attributeNames, under code 0, get a DoubleValue2, so every margin
        // shares one value type. Other pairs are passed to the base class.
        if ((A_0 == 0 && (A_1 == "l")) || (A_0 == 0 && (A_1 == "r")) || (A_0 == 0 && (A_1 == "t")) || (A_0 == 0 && (A_1 == "b")) || (A_0 == 0 && (A_1 == "header")) || (A_0 == 0 && (A_1 == "footer"))) {
            return new DoubleValue2();
        }
        return base.CreateChild(A_0, A_1);
    }

    public override XmlNode CloneNode(bool A_0) {
        return TypedClone<PageMarginsElement>(A_0);
    }

    /// <summary>
    /// Passes when either of the two low option bits is set, the same test the other elements of
    /// this schema use.
    /// </summary>
    internal override bool CheckFlags(Options A_0) {
        return (3 & (int)A_0) > 0;
    }

    internal override byte[] AttributeTypeCodes() {
        return attributeTypeCodes;
    }

    internal override string[] ColorNames() {
        return attributeNames;
    }

    public DoubleValue2 Bottom() {
        // Slot 3 is "b", the fourth entry of attributeNames. The slots run l, r, t, b, header,
        // footer, which is not the order in which the accessors are declared.
        return (DoubleValue2)this.AttributeSlots()[3];
    }

    public void Bottom(DoubleValue2 A_0) {
        AttributeSlots()[3] = A_0;
    }

    internal override int Id() {
        return 10518;
    }

    public DoubleValue2 Footer() {
        // Slot 5 holds "footer", the last attribute name.
        return (DoubleValue2)this.AttributeSlots()[5];
    }

    public void Footer(DoubleValue2 A_0) {
        AttributeSlots()[5] = A_0;
    }

    public DoubleValue2 Header() {
        return (DoubleValue2)this.AttributeSlots()[4];
    }

    public void Header(DoubleValue2 A_0) {
        AttributeSlots()[4] = A_0;
    }

    public DoubleValue2 Left() {
        // Slot 0 is "l", the first attribute name.
        return (DoubleValue2)this.AttributeSlots()[0];
    }

    public void Left(DoubleValue2 A_0) {
        AttributeSlots()[0] = A_0;
    }

    public override string XmlTagName() {
        return "pageMargins";
    }

    internal override byte SchemaId() {
        return 11;
    }

    public DoubleValue2 Right() {
        return (DoubleValue2)this.AttributeSlots()[1];
    }

    public void Right(DoubleValue2 A_0) {
        AttributeSlots()[1] = A_0;
    }

    public DoubleValue2 Top() {
        return (DoubleValue2)this.AttributeSlots()[2];
    }

    public void Top(DoubleValue2 A_0) {
        AttributeSlots()[2] = A_0;
    }

    /// <summary>
    /// Six zero codes, one for each attribute name, matching the code 0 that CreateChild tests.
    /// </summary>
    private static byte[] attributeTypeCodes = new byte[6];
    private static string[] attributeNames = new string[] { "l", "r", "t", "b", "header", "footer" };
}
