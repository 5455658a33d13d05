/*
 * Models a conditional formatting node with a pivot flag and a list of cell references as
 * attributes, and cfRule and extLst children. CreateAttribute gives pivot a boolean holder and
 * gives sqref a list of string values, so one sqref attribute can carry several references.
 * CreateChild builds a ConditionalFormattingRuleElement for each cfRule, and that class in turn
 * resolves its own attributes and children.
 */
using System.Collections.Generic;

/// <summary>
/// Represents the conditionalFormatting element of a worksheet.
/// </summary>
internal class ConditionalFormattingElement : CompositeSchemaElement
{
    private static byte[] attributeKinds = new byte[2];
    private static string[] attributeNames = new string[] { "pivot", "sqref" };

    #region Constructors

    public ConditionalFormattingElement()
    {
    }

    public ConditionalFormattingElement(params XmlNode[] childElements) : base(childElements)
    {
    }

    public ConditionalFormattingElement(IEnumerable<XmlNode> childElements) : base(childElements)
    {
    }

    public ConditionalFormattingElement(string outerXml) : base(outerXml)
    {
    }
    #endregion

    /// <summary>
    /// Only the namespace-0 names pivot and sqref are handled here; any other pair goes to the base
    /// class.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string name)
    {
        if (namespaceId == 0 && "pivot" == name)
        {
            return new BoolValue();
        }
        if (namespaceId == 0 && "sqref" == name)
        {
            return new ElementList<StringValue>();
        }
        return base.CreateAttribute(namespaceId, name);
    }

    public override XmlNode CloneElement(bool deep)
         => CloneImpl<ConditionalFormattingElement>(deep);

    /// <summary>
    /// Here extLst yields an ExtensionListElement, while a cfRule child resolves extLst to ExtLst
    /// instead.
    /// </summary>
    internal override XmlNode CreateChild(byte namespaceId, string name)
    {
        if (22 == namespaceId && "cfRule" == name)
        {
            return new ConditionalFormattingRuleElement();
        }
        if (22 == namespaceId && "extLst" == name)
        {
            return new ExtensionListElement();
        }
        return null;
    }

    internal override bool MatchesFlags(Options options)
         => (3 & (int)options) > 0;

    internal override byte[] AttributeKinds
    {
        get { return attributeKinds; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    internal override int TypeId
    {
        get { return 11399; }
    }

    public override string ElementName
    {
        get { return "conditionalFormatting"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }

    /// <summary>
    /// Slot 0, the position of pivot in attributeNames.
    /// </summary>
    public BoolValue Pivot
    {
        get { return (BoolValue)GetAttributes()[0]; }
        set { GetAttributes()[0] = value; }
    }

    /// <summary>
    /// Slot 1 follows the order of attributeNames; SequenceOfReferences reads and writes this same
    /// slot through this property.
    /// </summary>
    public ElementList<StringValue> SqRef
    {
        get { return (ElementList<StringValue>)GetAttributes()[1]; }
        set { GetAttributes()[1] = value; }
    }

    /// <summary>SqRef under the name the converter uses.</summary>
    public ElementList<StringValue> SequenceOfReferences
    {
        get { return this.SqRef; }
        set { this.SqRef = value; }
    }
}
