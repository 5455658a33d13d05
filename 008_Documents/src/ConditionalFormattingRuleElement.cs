/*
 * Models one conditional formatting rule with thirteen attributes and five kinds of child element.
 * CreateAttribute resolves each attribute name in namespace 0 to a typed holder. Each typed
 * property reads or writes the slot whose index is that name's position in attributeNames, so the
 * indexes the properties use must stay in step with that array. CreateChild builds formula,
 * colorScale, dataBar and iconSet children, plus an ExtLst for extLst, which resolves ext entries
 * through Ext and on to ExtensionIdentifier. ConditionalFormattingElement creates this class for
 * each cfRule child.
 */
using System.Collections.Generic;

/// <summary>
/// Represents the cfRule element of a conditional formatting.
/// </summary>
internal class ConditionalFormattingRuleElement : CompositeSchemaElement
{
    /// <summary>
    /// Thirteen namespace bytes, one per entry in attributeNames; all are zero, the namespace that
    /// CreateAttribute checks.
    /// </summary>
    private static byte[] attributeKinds = new byte[13];
    private static string[] attributeNames = new string[] { "type", "dxfId", "priority", "stopIfTrue", "aboveAverage", "percent", "bottom", "operator", "text", "timePeriod", "rank", "stdDev", "equalAverage" };

    #region Constructors

    public ConditionalFormattingRuleElement()
    {
    }

    public ConditionalFormattingRuleElement(params XmlNode[] childElements) : base(childElements)
    {
    }

    public ConditionalFormattingRuleElement(IEnumerable<XmlNode> childElements) : base(childElements)
    {
    }

    public ConditionalFormattingRuleElement(string outerXml) : base(outerXml)
    {
    }
    #endregion

    /// <summary>
    /// Checks names in the order of attributeNames and returns the first match. Priority and stdDev
    /// get signed IntConverter holders, while dxfId and rank get unsigned UIntValue holders. A name
    /// that is not listed, or is listed but outside namespace 0, goes to the base class.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string name)
    {
        if (namespaceId == 0 && "type" == name)
        {
            return new EnumConverter<ConditionalFormatType2>();
        }
        if (namespaceId == 0 && "dxfId" == name)
        {
            return new UIntValue();
        }
        if (namespaceId == 0 && "priority" == name)
        {
            // Signed, unlike the unsigned priority holder in ConditionalFormatElement.
            return new IntConverter();
        }
        if (namespaceId == 0 && "stopIfTrue" == name)
        {
            return new BoolValue();
        }
        if (namespaceId == 0 && "aboveAverage" == name)
        {
            return new BoolValue();
        }
        if (namespaceId == 0 && "percent" == name)
        {
            return new BoolValue();
        }
        if (namespaceId == 0 && "bottom" == name)
        {
            return new BoolValue();
        }
        if (namespaceId == 0 && "operator" == name)
        {
            return new EnumConverter<ConditionalOperator>();
        }
        if (namespaceId == 0 && "text" == name)
        {
            return new StringValue();
        }
        if (namespaceId == 0 && "timePeriod" == name)
        {
            return new EnumConverter<DateFilterPeriod>();
        }
        if (namespaceId == 0 && "rank" == name)
        {
            return new UIntValue();
        }
        if (namespaceId == 0 && "stdDev" == name)
        {
            return new IntConverter();
        }
        if (namespaceId == 0 && "equalAverage" == name)
        {
            return new BoolValue();
        }
        return base.CreateAttribute(namespaceId, name);
    }

    public override XmlNode CloneElement(bool deep)
         => CloneImpl<ConditionalFormattingRuleElement>(deep);

    /// <summary>
    /// Returns null for unknown names; none of these children has a typed property on this class.
    /// </summary>
    internal override XmlNode CreateChild(byte namespaceId, string name)
    {
        if (22 == namespaceId && "formula" == name)
        {
            return new FormulaElement();
        }
        if (22 == namespaceId && "colorScale" == name)
        {
            return new ColorScaleElement();
        }
        if (22 == namespaceId && "dataBar" == name)
        {
            return new DataBarElement();
        }
        if (22 == namespaceId && "iconSet" == name)
        {
            return new IconSetElement();
        }
        // Unlike the other elements here, extLst maps to ExtLst rather than ExtensionListElement.
        if (22 == namespaceId && "extLst" == name)
        {
            return new ExtLst();
        }
        return null;
    }

    internal override bool MatchesFlags(Options options)
         => (3 & (int)options) > 0;

    public BoolValue AboveAverage
    {
        get { return (BoolValue)GetAttributes()[4]; }
        set { GetAttributes()[4] = value; }
    }

    internal override byte[] AttributeKinds
    {
        get { return attributeKinds; }
    }

    internal override string[] AttributeNames
    {
        get { return attributeNames; }
    }

    /// <summary>
    /// Slot 6 holds bottom; like the other flag properties, it casts to BoolValue.
    /// </summary>
    public BoolValue Bottom
    {
        get { return (BoolValue)GetAttributes()[6]; }
        set { GetAttributes()[6] = value; }
    }

    internal override int TypeId
    {
        get { return 11202; }
    }

    /// <summary>
    /// Slot 12, the last entry of attributeNames, holds equalAverage.
    /// </summary>
    public BoolValue EqualAverage
    {
        get { return (BoolValue)GetAttributes()[12]; }
        set { GetAttributes()[12] = value; }
    }

    /// <summary>
    /// Slot 1 holds dxfId; FormatId below reads and writes the same slot through this property.
    /// </summary>
    public UIntValue DxfId
    {
        get { return (UIntValue)GetAttributes()[1]; }
        set { GetAttributes()[1] = value; }
    }

    /// <summary>DxfId under the name the converter uses.</summary>
    public UIntValue FormatId
    {
        get { return this.DxfId; }
        set { this.DxfId = value; }
    }

    public override string ElementName
    {
        get { return "cfRule"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }

    public EnumConverter<ConditionalOperator> Operator
    {
        get { return (EnumConverter<ConditionalOperator>)GetAttributes()[7]; }
        set { GetAttributes()[7] = value; }
    }

    public BoolValue Percent
    {
        get { return (BoolValue)GetAttributes()[5]; }
        set { GetAttributes()[5] = value; }
    }

    /// <summary>
    /// Slot 2 holds priority, which CreateAttribute builds as an IntConverter, so the cast here
    /// matches.
    /// </summary>
    public IntConverter Priority
    {
        get { return (IntConverter)GetAttributes()[2]; }
        set { GetAttributes()[2] = value; }
    }

    /// <summary>
    /// Slot 10 holds rank as an unsigned UIntValue.
    /// </summary>
    public UIntValue Rank
    {
        get { return (UIntValue)GetAttributes()[10]; }
        set { GetAttributes()[10] = value; }
    }

    /// <summary>
    /// Slot 11 holds stdDev, also an IntConverter.
    /// </summary>
    public IntConverter StdDev
    {
        get { return (IntConverter)GetAttributes()[11]; }
        set { GetAttributes()[11] = value; }
    }

    public BoolValue StopIfTrue
    {
        get { return (BoolValue)GetAttributes()[3]; }
        set { GetAttributes()[3] = value; }
    }

    /// <summary>
    /// Slot 8 holds text, the only plain string attribute of this rule.
    /// </summary>
    public StringValue Text
    {
        get { return (StringValue)GetAttributes()[8]; }
        set { GetAttributes()[8] = value; }
    }

    public EnumConverter<DateFilterPeriod> TimePeriod
    {
        get { return (EnumConverter<DateFilterPeriod>)GetAttributes()[9]; }
        set { GetAttributes()[9] = value; }
    }

    /// <summary>
    /// Slot 0 holds type, the first entry of attributeNames.
    /// </summary>
    public EnumConverter<ConditionalFormatType2> Type
    {
        get { return (EnumConverter<ConditionalFormatType2>)GetAttributes()[0]; }
        set { GetAttributes()[0] = value; }
    }
}
