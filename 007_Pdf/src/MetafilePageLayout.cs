/*
 * Works out how much height a page takes for an element while laying out metafile content. It then
 * adds link annotations for items that start above the cut and shifts the remaining items up.
 * AdjustPageBounds starts from the base result and can snap the bottom edge through the host's
 * Ruler and Group, converting to point units with Metrics at the host resolution. ShiftItems then
 * removes the annotated items and moves each remaining item up by the final height, so the next
 * page sees coordinates from its own top.
 */
using System;
using System.Collections;
using System.Drawing;

internal class MetafilePageLayout : LayoutBase
{
    public MetafilePageLayout(MetafileLayout layout)
        : base(layout)
    {
    }

    protected override RectangleF AdjustPageBounds(HostContext context, RectangleF available, RectangleF placement, ElementBase element)
    {
        if (element == null)
        {
            throw new ArgumentNullException("param");
        }
        RectangleF bounds = base.AdjustPageBounds(context, available, placement, element);
        IHeightRules rules = element.Style as IHeightRules;
        // When the element's style has no height rules, the ruler step is skipped and the group
        // step runs; when rules are present, they decide both steps.
        bool skipRuler = (rules != null) ? rules.SkipRuler : true;
        bool skipGroup = (rules != null) ? rules.SkipGroup : false;
        if (this.Ruler != null && !skipRuler)
        {
            // The bottom edge is converted to points, snapped by the ruler, converted back and
            // turned into a height. That height is capped at the page height when a context is
            // given.
            float bottom = placement.Y + bounds.Height;
            Metrics metrics = new Metrics(this.Host.Resolution);
            bottom = metrics.ToUnits(bottom, ActionKind.Point);
            bottom = this.Ruler.ResolveExtent(bottom);
            float height = metrics.FromUnits(bottom, ActionKind.Point) - placement.Y;
            bounds.Height = ((context != null) && (context.PageSize.Height < height)) ? context.PageSize.Height : height;
        }
        if (this.Group != null && !skipGroup)
        {
            float previousHeight = bounds.Height;
            float groupBottom = placement.Y + bounds.Height;
            Metrics groupMetrics = new Metrics(this.Host.Resolution);
            groupBottom = groupMetrics.ToUnits(groupBottom, ActionKind.Point);
            groupBottom = this.Group.Align(groupBottom);
            float groupHeight = groupMetrics.FromUnits(groupBottom, ActionKind.Point) - placement.Y;
            // An aligned height of zero would collapse the page, so the height from before
            // alignment is kept instead.
            if (groupHeight == 0f)
            {
                bounds.Height = previousHeight;
            }
            else
            {
                bounds.Height = groupHeight;
            }
        }
        ArrayList list = new ArrayList();
        foreach (PageItem item in this.Host.Items)
        {
            // Each item that starts above the new page bottom gets a borderless link annotation on
            // this page. For example, a height of 500 takes an item at Y 480 but not one at Y 520.
            if (bounds.Height > item.Bounds.Y)
            {
                LinkAnnotation annotation = new LinkAnnotation(item.Bounds, item.Target);
                annotation.Border.Width = 0f;
                context.Annotations.AddAnnotation(annotation);
                list.Add(item);
            }
        }
        this.ShiftItems(list, bounds.Height);
        return bounds;
    }

    internal void ShiftItems(ArrayList items, float offset)
    {
        foreach (PageItem item in items)
        {
            this.Host.Items.Remove(item);
        }
        items.Clear();
        items = this.Host.Items.Clone() as ArrayList;
        this.Host.Items.Clear();
        foreach (PageItem remaining in items)
        {
            RectangleF bounds = remaining.Bounds;
            // For example, an item at Y 700 after a height of 500 moves to Y 200.
            float y = bounds.Y - offset;
            remaining.Bounds = new RectangleF(remaining.Bounds.X, y, remaining.Bounds.Width, remaining.Bounds.Height);
            this.Host.Items.Add(remaining);
        }
    }

    public new MetafileLayout Host
    {
        get
        {
            return base.Host as MetafileLayout;
        }
    }

    private ItemGroup Group
    {
        get
        {
            return this.Host.Group;
        }
    }

    private Ruler Ruler
    {
        get
        {
            return this.Host.Ruler;
        }
    }
}
