/*
 * Models a conditional format node that reads and writes three attributes and two kinds of child
 * element. CreateAttribute resolves attributes by name in namespace 0. The typed properties read
 * and write the attribute slots by position, so Scope, Type and Priority use indexes 0, 1 and 2 in
 * the order of attributeNames. CreateChild builds the children in namespace 22, and the PivotAreas
 * and ExtLst properties reach them through slots 0 and 1 in the order of childNames.
 */
using System.Collections.Generic;

/// <summary>
/// Represents the conditionalFormat element of a pivot table.
/// </summary>
internal class ConditionalFormatElement : CompositeSchemaElement
{
    /// <summary>
    /// One namespace byte per attribute, parallel to attributeNames; each entry is zero, the
    /// namespace id that CreateAttribute tests for.
    /// </summary>
    private static byte[] attributeKinds = new byte[3];
    private static string[] attributeNames = new string[] { "scope", "type", "priority" };
    /// <summary>
    /// Namespace bytes parallel to childNames; both are 22, matching the namespace id tested in
    /// CreateChild.
    /// </summary>
    private static readonly byte[] childKinds = new byte[] { 22, 22 };
    private static readonly string[] childNames = new string[] { "pivotAreas", "extLst" };

    #region Constructors

    public ConditionalFormatElement()
    {
    }

    public ConditionalFormatElement(params XmlNode[] childElements) : base(childElements)
    {
    }

    public ConditionalFormatElement(IEnumerable<XmlNode> childElements) : base(childElements)
    {
    }

    public ConditionalFormatElement(string outerXml) : base(outerXml)
    {
    }
    #endregion

    /// <summary>
    /// Maps a qualified attribute name to an empty value holder of the right type; any name outside
    /// namespace 0, or not among the three, falls through to the base class.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string name)
    {
        if (namespaceId == 0 && "scope" == name)
        {
            return new EnumConverter<ActiveCellMode>();
        }
        if (namespaceId == 0 && "type" == name)
        {
            return new EnumConverter<SelectionScope>();
        }
        if (namespaceId == 0 && "priority" == name)
        {
            return new UIntValue();
        }
        return base.CreateAttribute(namespaceId, name);
    }

    public override XmlNode CloneElement(bool deep)
         => CloneImpl<ConditionalFormatElement>(deep);

    /// <summary>
    /// Returns null for any child name it does not know, including a known name in another
    /// namespace.
    /// </summary>
    internal override XmlNode CreateChild(byte namespaceId, string name)
    {
        if (22 == namespaceId && "pivotAreas" == name)
        {
            return new PivotAreaList2();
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

    internal override byte[] ChildKinds
    {
        get { return childKinds; }
    }

    internal override string[] ChildNames
    {
        get { return childNames; }
    }

    internal override int TypeId
    {
        get { return 11109; }
    }

    public ExtensionListElement ExtLst
    {
        get { return GetElement<ExtensionListElement>(1); }
        set { SetElement<ExtensionListElement>(1, value); }
    }

    public override string ElementName
    {
        get { return "conditionalFormat"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }

    internal override Quadrant2 SchemaKind
    {
        get { return Quadrant2.Default; }
    }

    public PivotAreaList2 PivotAreas
    {
        get { return GetElement<PivotAreaList2>(0); }
        set { SetElement<PivotAreaList2>(0, value); }
    }

    public UIntValue Priority
    {
        get { return (UIntValue)GetAttributes()[2]; }
        set { GetAttributes()[2] = value; }
    }

    public EnumConverter<ActiveCellMode> Scope
    {
        get { return (EnumConverter<ActiveCellMode>)GetAttributes()[0]; }
        set { GetAttributes()[0] = value; }
    }

    public EnumConverter<SelectionScope> Type
    {
        get { return (EnumConverter<SelectionScope>)GetAttributes()[1]; }
        set { GetAttributes()[1] = value; }
    }
}
