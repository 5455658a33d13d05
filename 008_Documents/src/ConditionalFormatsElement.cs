/*
 * Models the container node whose children are conditionalFormat elements and whose only typed
 * attribute is count. CreateAttribute builds an unsigned holder for count. CreateChild builds a
 * ConditionalFormatElement for each conditionalFormat child in namespace 22 and returns null for
 * anything else.
 */
using System.Collections.Generic;

/// <summary>
/// Represents the conditionalFormats element of a pivot table.
/// </summary>
internal class ConditionalFormatsElement : CompositeSchemaElement
{
    private static byte[] attributeKinds = new byte[1];
    private static string[] attributeNames = new string[] { "count" };

    #region Constructors

    public ConditionalFormatsElement()
    {
    }

    public ConditionalFormatsElement(params XmlNode[] childElements) : base(childElements)
    {
    }

    public ConditionalFormatsElement(IEnumerable<XmlNode> childElements) : base(childElements)
    {
    }

    public ConditionalFormatsElement(string outerXml) : base(outerXml)
    {
    }
    #endregion

    /// <summary>
    /// A name other than count, or count in a namespace other than 0, goes to the base class.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string name)
    {
        if (namespaceId == 0 && "count" == name)
        {
            return new UIntValue();
        }
        return base.CreateAttribute(namespaceId, name);
    }

    public override XmlNode CloneElement(bool deep)
         => CloneImpl<ConditionalFormatsElement>(deep);

    internal override XmlNode CreateChild(byte namespaceId, string name)
    {
        if (22 == namespaceId && "conditionalFormat" == name)
        {
            return new ConditionalFormatElement();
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

    /// <summary>
    /// Reads and writes attribute slot 0, the position of count in attributeNames; nothing in this
    /// class ties the value to the number of children.
    /// </summary>
    public UIntValue Count
    {
        get { return (UIntValue)GetAttributes()[0]; }
        set { GetAttributes()[0] = value; }
    }

    internal override int TypeId
    {
        get { return 11426; }
    }

    public override string ElementName
    {
        get { return "conditionalFormats"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }
}
