/*
 * Models one entry of an extension list: a uri attribute in namespace 0 and a single recognised
 * child named id in namespace 53. ExtLst creates this class for each ext child, and CreateChild
 * hands id to ExtensionIdentifier.
 */
using System.Collections.Generic;

/// <summary>
/// Represents the ext element of an extension list.
/// </summary>
internal class Ext : CompositeSchemaElement
{
    private static byte[] attributeKinds = new byte[1];
    private static string[] attributeNames = new string[] { "uri" };

    #region Constructors

    public Ext()
    {
    }

    public Ext(params XmlNode[] childElements) : base(childElements)
    {
    }

    public Ext(IEnumerable<XmlNode> childElements) : base(childElements)
    {
    }

    public Ext(string outerXml) : base(outerXml)
    {
    }
    #endregion

    /// <summary>
    /// Only uri in namespace 0 gets a StringValue here; every other attribute name goes to the base
    /// class.
    /// </summary>
    internal override ChildElement CreateAttribute(byte namespaceId, string name)
    {
        if (namespaceId == 0 && "uri" == name)
        {
            return new StringValue();
        }
        return base.CreateAttribute(namespaceId, name);
    }

    public override XmlNode CloneElement(bool deep)
         => CloneImpl<Ext>(deep);

    internal override XmlNode CreateChild(byte namespaceId, string name)
    {
        // The child namespace 53 differs from this element's own namespace 22; id in any other
        // namespace, or any other name, returns null.
        if (53 == namespaceId && "id" == name)
        {
            return new ExtensionIdentifier();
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
        get { return 11313; }
    }

    public override string ElementName
    {
        get { return "ext"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }

    /// <summary>
    /// Slot 0, the only entry of attributeNames.
    /// </summary>
    public StringValue Uri
    {
        get { return (StringValue)GetAttributes()[0]; }
        set { GetAttributes()[0] = value; }
    }
}
