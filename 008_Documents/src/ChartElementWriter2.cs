/*
 * Models the headerFooter element of schema 11, which has three boolean attributes and up to six
 * header and footer child parts. When an attribute or child is created by name, CreateAttribute
 * and CreateHeaderChild choose its type. Typed accessors then read and write fixed slots whose
 * indices follow the order of attributeNames and childNames. The base class reads those static
 * arrays through AttributeTypeCodes, ColorNames, ChildTypeCodes and ChildNameList, so the array
 * order and the slot indices must stay in step.
 */
using System.Collections.Generic;

internal partial class ChartElementWriter2 : CompositeSchemaElement {
    public ChartElementWriter2() {
    }

    public ChartElementWriter2(params XmlNode[] A_0) : base(A_0) {
    }

    public ChartElementWriter2(IEnumerable<XmlNode> A_0) : base(A_0) {
    }

    public ChartElementWriter2(string A_0) : base(A_0) {
    }

    internal override ChildElement CreateAttribute(byte A_0, string A_1) {
        // Only the three names in attributeNames, under code 0, become a BoolValue. Any other pair
        // is passed to the base class.
        if ((A_0 == 0 && (A_1 == "alignWithMargins")) || (A_0 == 0 && (A_1 == "differentOddEven")) || (A_0 == 0 && (A_1 == "differentFirst"))) {
            return new BoolValue();
        }
        return base.CreateAttribute(A_0, A_1);
    }

    public override XmlNode CloneNode(bool A_0) {
        return TypedClone<ChartElementWriter2>(A_0);
    }

    /// <summary>
    /// Each child is expected under code 11, which matches childTypeCodes and SchemaId. An unknown
    /// name or any other code yields null, not a base-class result. The name "oddFooter" creates a
    /// CacheTextElement, the same type the OddFooter accessors use.
    /// </summary>
    internal override XmlNode CreateHeaderChild(byte A_0, string A_1) {
        if (A_0 == 11 && (A_1 == "oddHeader")) {
            return new OddHeaderPart();
        }
        if (A_0 == 11 && (A_1 == "oddFooter")) {
            return new CacheTextElement();
        }
        if (A_0 == 11 && (A_1 == "evenHeader")) {
            return new EvenHeaderPart();
        }
        if (A_0 == 11 && (A_1 == "evenFooter")) {
            return new EvenFooterPart();
        }
        if (A_0 == 11 && (A_1 == "firstHeader")) {
            return new FirstHeaderPart();
        }
        if (A_0 == 11 && (A_1 == "firstFooter")) {
            return new FirstFooterPart();
        }
        return null;
    }

    internal override bool CheckFlags(Options A_0) {
        // True when either of the two lowest option bits is set. For example, 2 gives 3 & 2 = 2
        // and passes, while 4 gives 0 and fails.
        return (3 & (int)A_0) > 0;
    }

    public BoolValue AlignWithMargins() {
        // Slot 0 is alignWithMargins, the first entry of attributeNames. The cast throws if a
        // value of another type was stored there.
        return (BoolValue)this.AttributeSlots()[0];
    }

    public void AlignWithMargins(BoolValue A_0) {
        AttributeSlots()[0] = A_0;
    }

    internal override byte[] AttributeTypeCodes() {
        return attributeTypeCodes;
    }

    internal override string[] ColorNames() {
        return attributeNames;
    }

    public BoolValue DifferentFirst() {
        return (BoolValue)this.AttributeSlots()[2];
    }

    public void DifferentFirst(BoolValue A_0) {
        AttributeSlots()[2] = A_0;
    }

    public BoolValue DifferentOddEven() {
        // Slot 1 is differentOddEven, which comes before differentFirst in attributeNames.
        return (BoolValue)this.AttributeSlots()[1];
    }

    public void DifferentOddEven(BoolValue A_0) {
        AttributeSlots()[1] = A_0;
    }

    internal override byte[] ChildTypeCodes() {
        return childTypeCodes;
    }

    internal override string[] ChildNameList() {
        return childNames;
    }

    internal override int Id() {
        return 10517;
    }

    public EvenFooterPart EvenFooter() {
        // Index 3 is the position of "evenFooter" in childNames. Each child accessor uses the
        // index of its own name in that array.
        return this.a<EvenFooterPart>(3);
    }

    public void EvenFooter(EvenFooterPart A_0) {
        a<EvenFooterPart>(3, A_0);
    }

    public EvenHeaderPart EvenHeader() {
        return this.a<EvenHeaderPart>(2);
    }

    public void EvenHeader(EvenHeaderPart A_0) {
        a<EvenHeaderPart>(2, A_0);
    }

    public FirstFooterPart FirstFooter() {
        return this.a<FirstFooterPart>(5);
    }

    public void FirstFooter(FirstFooterPart A_0) {
        a<FirstFooterPart>(5, A_0);
    }

    public FirstHeaderPart FirstHeader() {
        return this.a<FirstHeaderPart>(4);
    }

    public void FirstHeader(FirstHeaderPart A_0) {
        a<FirstHeaderPart>(4, A_0);
    }

    public override string XmlTagName() {
        return "headerFooter";
    }

    internal override byte SchemaId() {
        return 11;
    }

    public CacheTextElement OddFooter() {
        return this.a<CacheTextElement>(1);
    }

    public void OddFooter(CacheTextElement A_0) {
        a<CacheTextElement>(1, A_0);
    }

    public OddHeaderPart OddHeader() {
        return this.a<OddHeaderPart>(0);
    }

    public void OddHeader(OddHeaderPart A_0) {
        a<OddHeaderPart>(0, A_0);
    }

    internal override Quadrant2 ElementKind() {
        return Quadrant2.Default;
    }

    /// <summary>
    /// Three entries, all 0, one for each name in attributeNames. CreateAttribute tests for that
    /// same code 0.
    /// </summary>
    private static byte[] attributeTypeCodes = new byte[3];
    private static string[] attributeNames = new string[] { "alignWithMargins", "differentOddEven", "differentFirst" };
    /// <summary>
    /// Six entries of 11, one for each name in childNames, in the same order.
    /// </summary>
    private static readonly byte[] childTypeCodes = new byte[] { 11, 11, 11, 11, 11, 11 };
    private static readonly string[] childNames = new string[] { "oddHeader", "oddFooter", "evenHeader", "evenFooter", "firstHeader", "firstFooter" };
}
