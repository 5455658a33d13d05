internal partial class TypeLabel : CellBase
{
    public TypeLabel() : base()
    {
        // Every constructor starts with ValueFormat.b, and the Formatter property can change it
        // before rendering.
        formatter = ValueFormat.b;
    }

    public TypeLabel(GridContext tooltipProvider)
        : base(tooltipProvider)
    {
        formatter = ValueFormat.b;
    }

    public TypeLabel(GridContext tooltipProvider, CellStyle element)
        : base(tooltipProvider, element)
    {
        formatter = ValueFormat.b;
    }

    public TypeLabel(GridContext tooltipProvider, System.Drawing.RectangleF rectangle)
        : base(tooltipProvider, rectangle)
    {
        formatter = ValueFormat.b;
    }

    protected internal override string RenderLabel(RenderTarget binding)
    {
        if (binding.p() is ContentNode)
        {
            ContentNode node = NodeResolver.c(binding);
            if (node.g().vn is DateHolder)
            {
                // A content node holding a DateHolder returns its integer as plain text, without
                // applying Formatter.
                int value = (node.g().vn as DateHolder).ac().d();
                return value.ToString();
            }
            // Other content nodes pass the value reached through the call chain to
            // TypeNameFormatter, with the current Formatter.
            return TypeNameFormatter.a(node.g().m().i().m().d(), this.Formatter);
        }
        else if (binding.p() is FieldNode)
        {
            DateHolder holder = NodeResolver.d(binding).g() as DateHolder;
            // Unlike the content-node date case, a field node's DateHolder number goes through
            // TypeNameFormatter.
            return TypeNameFormatter.a(holder.ac().d(), this.Formatter);
        }
        // Nodes of neither kind give no text.
        return null;
    }

    public ValueFormat Formatter
    {
        get { return formatter; }
        set { formatter = value; }
    }
}
