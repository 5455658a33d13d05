/*
 * Builds a PDF Text annotation whose dictionary gets Subtype Text. It gets an AP entry only when
 * an appearance with a Normal stream exists. Icon name and open state are written to the
 * dictionary directly in their setters, whereas the appearance is only written during
 * WriteAppearance.
 */
using System;
using System.Drawing;

internal class TextAnnotation : Annotation
{
    private AnnotationAppearance _appearance;

    private TextIcon _name;
    private bool _open;

    public TextAnnotation() {}
    public TextAnnotation(RectangleF rect) : base(rect) {}
    public TextAnnotation(RectangleF rect, string text) : base(rect)
    {
        if (text == null) { throw new ArgumentNullException(nameof(text)); }
        Content = text;
    }

    protected override void WriteSubtype()
    {
        base.WriteSubtype();
        Dictionary.Set("Subtype", new PdfName("Text"));
    }

    protected override void WriteAppearance()
    {
        base.WriteAppearance();
        // An appearance created by GetAppearance but never given a Normal stream is skipped, so no
        // empty AP is written.
        if (_appearance != null && _appearance.Normal != null)
        {
            Dictionary.Set("AP", _appearance);
        }
    }

    public AnnotationAppearance GetAppearance()
    {
        // This creates the appearance, bound to this annotation, on first call and returns that
        // same instance afterwards.
        return _appearance ?? (_appearance = new AnnotationAppearance(this));
    }
    public void SetAppearance(AnnotationAppearance value)
    {
        if (!object.ReferenceEquals(_appearance, value)) { _appearance = value; }
    }
    public TextIcon GetName()
    {
        return _name;
    }
    public void SetName(TextIcon value)
    {
        if (_name != value) { _name = value; Dictionary.SetName("Name", TextIconConverter.ToIconName(_name)); }
    }
    public bool GetIsOpen()
    {
        return _open;
    }
    public void SetIsOpen(bool value)
    {
        // Open is written only on a change. Since _open starts false, calling SetIsOpen(false)
        // first writes no Open entry.
        if (_open != value) { _open = value; Dictionary.Set("Open", _open); }
    }
}
