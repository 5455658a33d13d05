/// <summary>
/// The c element as a row builds it: a cell (CellElement) whose value child the writing context
/// reaches directly.
/// </summary>
internal class CellContext : CellElement
{
    public CellContext()
    {
    }

    public CellContext(params XmlNode[] children)
        : base(children)
    {
    }

    public CellContext(System.Collections.Generic.IEnumerable<XmlNode> children)
        : base(children)
    {
    }

    public CellContext(string outerXml)
        : base(outerXml)
    {
    }

    public override XmlNode CloneNode(bool deep)
    {
        return this.CloneElement<CellContext>(deep);
    }

    /// <summary>The v child: the cell value.</summary>
    public CellValueElement p()
    {
        return this.GetFirstChild<CellValueElement>();
    }
}
