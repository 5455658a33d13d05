/*
 * Shared base for elements that map twelve named colour roles (bg1 through folHlink) to
 * ColorSchemeIndexValue enums, plus one extLst child in schema 10. The twelve attributes are in
 * namespace 0 and occupy attribute slots 0 to 11 in the order of colorNames. CreateColorChild
 * builds an enum converter for each of those names, and each typed accessor reads or writes the
 * slot at the matching index. ColorMapXml and ColorMappingSource supply only their id, tag name
 * and clone, so both share this layout.
 */
using System.Collections.Generic;

internal abstract class ColorMappingBaseElement : CompositeSchemaElement
{

    // constructors
    protected ColorMappingBaseElement() : base() { }

    protected ColorMappingBaseElement(System.Collections.Generic.IEnumerable<XmlNode> childElements) : base(childElements) { }

    protected ColorMappingBaseElement(string outerXml) : base(outerXml) { }

    protected ColorMappingBaseElement(params XmlNode[] childElements) : base(childElements) { }


    /// <summary>
    /// Any of the twelve names under namespace 0 gets a fresh
    /// EnumConverter&lt;ColorSchemeIndexValue&gt;. The same name in another namespace, or any other
    /// name, falls through to the base class. The case list must match colorNames, or a name listed
    /// there but missing here would fall through as well.
    /// </summary>
    internal override ChildElement CreateColorChild(byte namespaceId, string localName)
    {
        if (namespaceId == 0)
        {
            switch (localName)
            {
                case "bg1":
                case "tx1":
                case "bg2":
                case "tx2":
                case "accent1":
                case "accent2":
                case "accent3":
                case "accent4":
                case "accent5":
                case "accent6":
                case "hlink":
                case "folHlink":
                    return new EnumConverter<ColorSchemeIndexValue>();
            }
        }
        return base.CreateColorChild(namespaceId, localName);
    }

    /// <summary>
    /// Only extLst in namespace 10 produces a child. Anything else returns null without consulting
    /// the base class.
    /// </summary>
    internal override XmlNode CreateChild(byte namespaceId, string localName)
    {
        if (10 == namespaceId && "extLst" == localName)
        {
            return new AudioSourceType();
        }
        return null;
    }

    /// <summary>
    /// Accent slots run from index 4 (accent1) to 9 (accent6), matching their positions in
    /// colorNames. Each getter casts the stored slot, so a slot holding another type throws
    /// InvalidCastException.
    /// </summary>
    public EnumConverter<ColorSchemeIndexValue> Accent1() { return (EnumConverter<ColorSchemeIndexValue>)this.AttributeSlots()[4]; }
    public void Accent1(EnumConverter<ColorSchemeIndexValue> value) { this.AttributeSlots()[4] = value; }

    public EnumConverter<ColorSchemeIndexValue> Accent2() { return (EnumConverter<ColorSchemeIndexValue>)this.AttributeSlots()[5]; }
    public void Accent2(EnumConverter<ColorSchemeIndexValue> value) { this.AttributeSlots()[5] = value; }

    public EnumConverter<ColorSchemeIndexValue> Accent3() { return (EnumConverter<ColorSchemeIndexValue>)this.AttributeSlots()[6]; }
    public void Accent3(EnumConverter<ColorSchemeIndexValue> value) { this.AttributeSlots()[6] = value; }

    public EnumConverter<ColorSchemeIndexValue> Accent4() { return (EnumConverter<ColorSchemeIndexValue>)this.AttributeSlots()[7]; }
    public void Accent4(EnumConverter<ColorSchemeIndexValue> value) { this.AttributeSlots()[7] = value; }

    public EnumConverter<ColorSchemeIndexValue> Accent5() { return (EnumConverter<ColorSchemeIndexValue>)this.AttributeSlots()[8]; }
    public void Accent5(EnumConverter<ColorSchemeIndexValue> value) { this.AttributeSlots()[8] = value; }

    public EnumConverter<ColorSchemeIndexValue> Accent6() { return (EnumConverter<ColorSchemeIndexValue>)this.AttributeSlots()[9]; }
    public void Accent6(EnumConverter<ColorSchemeIndexValue> value) { this.AttributeSlots()[9] = value; }

    internal override byte[] ColorKinds() { return colorKinds; }
    /// <summary>
    /// Twelve zero entries, one for each name in colorNames, giving every attribute the namespace
    /// id 0 that CreateColorChild checks.
    /// </summary>
    private static byte[] colorKinds = new byte[12];
    internal override string[] ColorNames() { return colorNames; }
    private static string[] colorNames = new string[] {
        "bg1",
        "tx1",
        "bg2",
        "tx2",
        "accent1",
        "accent2",
        "accent3",
        "accent4",
        "accent5",
        "accent6",
        "hlink",
        "folHlink"
    };

    /// <summary>
    /// bg1 and tx1 take slots 0 and 1, and bg2 and tx2 take slots 2 and 3. The backgrounds and
    /// texts interleave, so Bg2 uses index 2, not 1.
    /// </summary>
    public EnumConverter<ColorSchemeIndexValue> Bg1() { return (EnumConverter<ColorSchemeIndexValue>)this.AttributeSlots()[0]; }
    public void Bg1(EnumConverter<ColorSchemeIndexValue> value) { this.AttributeSlots()[0] = value; }

    public EnumConverter<ColorSchemeIndexValue> Bg2() { return (EnumConverter<ColorSchemeIndexValue>)this.AttributeSlots()[2]; }
    public void Bg2(EnumConverter<ColorSchemeIndexValue> value) { this.AttributeSlots()[2] = value; }


    internal override byte[] ChildTypeCodes() { return childKinds; }
    /// <summary>
    /// A single schema code 10 for the only child named in childNames, extLst.
    /// </summary>
    private static readonly byte[] childKinds = new byte[] {
        10
    };


    internal override string[] ChildNameList() { return childNames; }
    private static readonly string[] childNames = new string[] {
        "extLst"
    };

    /// <summary>
    /// Child index 0 is extLst, the only entry in childNames.
    /// </summary>
    public AudioSourceType ExtensionList() { return this.a<AudioSourceType>(0); }
    public void ExtensionList(AudioSourceType value) { this.a<AudioSourceType>(0, value); }


    internal override Quadrant2 Category() { return Quadrant2.Default; }

    public EnumConverter<ColorSchemeIndexValue> Tx1() { return (EnumConverter<ColorSchemeIndexValue>)this.AttributeSlots()[1]; }
    public void Tx1(EnumConverter<ColorSchemeIndexValue> value) { this.AttributeSlots()[1] = value; }

    public EnumConverter<ColorSchemeIndexValue> Tx2() { return (EnumConverter<ColorSchemeIndexValue>)this.AttributeSlots()[3]; }
    public void Tx2(EnumConverter<ColorSchemeIndexValue> value) { this.AttributeSlots()[3] = value; }

    /// <summary>
    /// hlink and folHlink are the last two names in colorNames, which is why they use slots 10 and
    /// 11.
    /// </summary>
    public EnumConverter<ColorSchemeIndexValue> Hlink() { return (EnumConverter<ColorSchemeIndexValue>)this.AttributeSlots()[10]; }
    public void Hlink(EnumConverter<ColorSchemeIndexValue> value) { this.AttributeSlots()[10] = value; }

    public EnumConverter<ColorSchemeIndexValue> FolHlink() { return (EnumConverter<ColorSchemeIndexValue>)this.AttributeSlots()[11]; }
    public void FolHlink(EnumConverter<ColorSchemeIndexValue> value) { this.AttributeSlots()[11] = value; }

    // The colour slots under the Get/Set spellings the theme writer uses.
    public EnumConverter<ColorSchemeIndexValue> GetAccent1() { return this.Accent1(); }
    /// <summary>
    /// Each Get/Set pair only forwards to the short-named accessor, so both spellings read and
    /// write the same attribute slot. For example, SetAccent3 stores into slot 6 through Accent3.
    /// </summary>
    public void SetAccent1(EnumConverter<ColorSchemeIndexValue> value) { this.Accent1(value); }
    public EnumConverter<ColorSchemeIndexValue> GetAccent2() { return this.Accent2(); }
    public void SetAccent2(EnumConverter<ColorSchemeIndexValue> value) { this.Accent2(value); }
    public EnumConverter<ColorSchemeIndexValue> GetAccent3() { return this.Accent3(); }
    public void SetAccent3(EnumConverter<ColorSchemeIndexValue> value) { this.Accent3(value); }
    public EnumConverter<ColorSchemeIndexValue> GetAccent4() { return this.Accent4(); }
    public void SetAccent4(EnumConverter<ColorSchemeIndexValue> value) { this.Accent4(value); }
    public EnumConverter<ColorSchemeIndexValue> GetAccent5() { return this.Accent5(); }
    public void SetAccent5(EnumConverter<ColorSchemeIndexValue> value) { this.Accent5(value); }
    public EnumConverter<ColorSchemeIndexValue> GetAccent6() { return this.Accent6(); }
    public void SetAccent6(EnumConverter<ColorSchemeIndexValue> value) { this.Accent6(value); }
    /// <summary>
    /// Background, Text and Hyperlink names map onto bg1/bg2, tx1/tx2 and hlink/folHlink. So
    /// GetBackground2 reads slot 2, GetText2 reads slot 3 and GetFollowedHyperlink reads slot 11.
    /// </summary>
    public EnumConverter<ColorSchemeIndexValue> GetBackground1() { return this.Bg1(); }
    public void SetBackground1(EnumConverter<ColorSchemeIndexValue> value) { this.Bg1(value); }
    public EnumConverter<ColorSchemeIndexValue> GetBackground2() { return this.Bg2(); }
    public void SetBackground2(EnumConverter<ColorSchemeIndexValue> value) { this.Bg2(value); }
    public EnumConverter<ColorSchemeIndexValue> GetText1() { return this.Tx1(); }
    public void SetText1(EnumConverter<ColorSchemeIndexValue> value) { this.Tx1(value); }
    public EnumConverter<ColorSchemeIndexValue> GetText2() { return this.Tx2(); }
    public void SetText2(EnumConverter<ColorSchemeIndexValue> value) { this.Tx2(value); }
    public EnumConverter<ColorSchemeIndexValue> GetHyperlink() { return this.Hlink(); }
    public void SetHyperlink(EnumConverter<ColorSchemeIndexValue> value) { this.Hlink(value); }
    public EnumConverter<ColorSchemeIndexValue> GetFollowedHyperlink() { return this.FolHlink(); }
    public void SetFollowedHyperlink(EnumConverter<ColorSchemeIndexValue> value) { this.FolHlink(value); }
}
