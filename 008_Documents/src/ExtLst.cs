/*
 * Models the extension list used by conditional formatting rules. It has no attributes of its own
 * and recognises only ext children in namespace 22, each built as an Ext.
 */
using System.Collections.Generic;

/// <summary>
/// Represents the extLst element of a conditional formatting rule.
/// </summary>
internal class ExtLst : CompositeSchemaElement
{
    #region Constructors

    public ExtLst()
    {
    }

    public ExtLst(params XmlNode[] childElements) : base(childElements)
    {
    }

    public ExtLst(IEnumerable<XmlNode> childElements) : base(childElements)
    {
    }

    public ExtLst(string outerXml) : base(outerXml)
    {
    }
    #endregion

    public override XmlNode CloneElement(bool deep)
         => CloneImpl<ExtLst>(deep);

    /// <summary>
    /// Any child other than ext in namespace 22 yields null, so ExtensionIdentifier is built one
    /// level down, by Ext.
    /// </summary>
    internal override XmlNode CreateChild(byte namespaceId, string name)
    {
        if (22 == namespaceId && "ext" == name)
        {
            return new Ext();
        }
        return null;
    }

    internal override bool MatchesFlags(Options options)
         => (3 & (int)options) > 0;

    internal override int TypeId
    {
        get { return 11383; }
    }

    public override string ElementName
    {
        get { return "extLst"; }
    }

    internal override byte NamespaceId
    {
        get { return 22; }
    }
}
