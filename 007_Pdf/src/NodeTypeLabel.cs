/// <summary>
/// Builds a cell's text from the node behind a render target. Content nodes and field nodes each
/// take their own NodeResolver lookup and call chain. The constructors only forward to CellBase.
/// </summary>
internal class NodeTypeLabel : CellBase
{
    public NodeTypeLabel() : base()
    {
    }

    public NodeTypeLabel(GridContext tooltipProvider)
        : base(tooltipProvider)
    {
    }

    public NodeTypeLabel(GridContext tooltipProvider, CellStyle element)
        : base(tooltipProvider, element)
    {
    }

    public NodeTypeLabel(GridContext tooltipProvider, System.Drawing.RectangleF rectangle)
        : base(tooltipProvider, rectangle)
    {
    }

    protected internal override string RenderNodeType(RenderTarget binding)
    {
        if (binding.p() is ContentNode)
        {
            return NodeResolver.c(binding).i().w().i();
        }
        else if (binding.p() is FieldNode)
        {
            return NodeResolver.d(binding).g().w().i();
        }
        // Any other node kind gives no text.
        return null;
    }
}
