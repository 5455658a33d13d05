/*
 * Measures the tool's text with its font and builds a LinkAnnotation over that box, colored black,
 * targeting the current URL. It adds the annotation to the page or container and then draws or
 * lays out the text at the same location. Each placement replaces _link with a new annotation.
 * SetUrl rejects null and empty strings, but GetUrl returns null if it was never called.
 */
using System;
using System.Drawing;

internal class LinkTool : RenderContext
{
    private LinkAnnotation _link;
    private string _url;

    public LinkTool() {}

    public void PlaceLink(PageContext2 context, PointF location)
    {
        // Loaded pages need the Y flip below, and other pages use the location unchanged.
        if (context.GetCurrentPage() is LoadedPage)
        {
            SizeF size = GetFont().Measure(GetText());
            // Loaded pages flip Y against page height: height 792, Y 100 and text 12 high give
            // top 792 - 112 = 680.
            float top = context.GetCurrentPage().GetSize().Height - (location.Y + size.Height);
            RectangleF rect = new RectangleF(new PointF(location.X, top), size);
            _link = new LinkAnnotation(rect, GetUrl());
            _link.SetColor(new RgbColor(0f, 0f, 0f));
            context.GetCurrentPage().GetAnnotations().AddAnnotation(_link);
            DrawText(context, location);
            return;
        }

        // For pages that are not loaded, the annotation box starts at the given location with no
        // coordinate conversion.
        SizeF textSize = GetFont().Measure(GetText());
        RectangleF bounds = new RectangleF(location, textSize);
        _link = new LinkAnnotation(bounds, GetUrl());
        _link.SetColor(new RgbColor(0f, 0f, 0f));
        HostContext container = context.GetCurrentPage() as HostContext;
        container.GetAnnotations().AddAnnotation(_link);
        DrawText(context, location);
    }

    public LayoutResult PlaceLinkInContainer(HostContext container, PointF location)
    {
        SizeF size = GetFont().Measure(GetText());
        RectangleF rect = new RectangleF(location, size);
        _link = new LinkAnnotation(rect, GetUrl());
        _link.SetColor(new RgbColor(0f, 0f, 0f));
        container.GetAnnotations().AddAnnotation(_link);
        // The caller receives the text layout result, and the annotation is already registered
        // before layout runs.
        return LayoutText(container, location);
    }

    public string GetUrl()
    {
        return _url;
    }
    public void SetUrl(string value)
    {
        if (value == null) { throw new ArgumentNullException("url"); }
        if (value.Length == 0) { throw new ArgumentException("Url"); }
        _url = value;
    }
}
