using System.Collections.Generic;

/// <summary>
/// Base of the composite elements that name their schema facts under their own spellings
/// (LastColumnRef: a:lastCol); passes them on to XmlNode's.
/// </summary>
internal abstract class ColumnExpressionBase : CompositeSchemaElement
{
    protected ColumnExpressionBase()
    {
    }

    protected ColumnExpressionBase(IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    protected ColumnExpressionBase(string outerXml)
        : base(outerXml)
    {
    }

    protected ColumnExpressionBase(params XmlNode[] children)
        : base(children)
    {
    }

    internal abstract bool HasSortFlag(Options options);

    internal abstract int NodeKind { get; }

    public abstract string LastCol { get; }

    /// <summary>The namespace id (a property here, a method in XmlNode).</summary>
    internal new abstract byte Priority { get; }

    internal override bool IsValidFor(Options options)
    {
        return this.HasSortFlag(options);
    }

    internal override int TypeId
    {
        get { return this.NodeKind; }
    }

    public override string ElementName
    {
        get { return this.LastCol; }
    }
}
