/*
 * A label whose only added behavior is choosing a link address from the context's target: a
 * ValueNode yields its parent's format address, a RefNode its table's format address.
 */
#define TRACE

using System.Drawing;

internal class TextLabel : LabelBase
{
    public TextLabel() : base()
    {
    }

    public TextLabel(LabelOwner owner) : base(owner)
    {
    }

    public TextLabel(LabelOwner owner, LabelFormat format) : base(owner, format)
    {
    }

    public TextLabel(LabelOwner owner, RectangleF bounds) : base(owner, bounds)
    {
    }

    protected internal override string GetLinkAddress(LabelContext context)
    {
        // Stays null when the target is neither kind, so any other target yields a null address.
        string result = null;

        if (context.GetTarget() is ValueNode)
            return LabelResolver.GetValueNode(context).GetParent().GetFormat().GetAddress();
        else if (context.GetTarget() is RefNode)
        {
            result = LabelResolver.GetRefNode(context).GetTable().GetFormat().GetAddress();
        }

        return result;
    }
}
