internal abstract partial class TraceBase : FormField2
{
    protected TraceBase() {}
    protected TraceBase(Page page, string name) : base(page, name) {}

    /// <summary>
    /// This adds nothing to the base behavior.
    /// </summary>
    internal override void AttachWidget()
    {
        base.AttachWidget();
    }

    /// <summary>
    /// The default painting is PaintSignal, and subclasses can override this to paint differently.
    /// </summary>
    protected virtual void ApplyContext(Drawable context) { PaintSignal(context); }

    internal override void EnsureAppearance()
    {
        base.EnsureAppearance();
        // An appearance is generated only when a form exists, the form does not ask viewers to
        // build appearances, and no normal appearance exists yet.
        if (GetForm() != null && !GetForm().GetNeedAppearances() && GetWidgetAnnotation().GetNormalAppearance() == null)
        {
            ApplyContext(GetWidgetAnnotation().GetNormalAppearanceStream().Normal);
        }
    }

    /// <summary>
    /// This returns the same normal appearance stream that EnsureAppearance paints into.
    /// </summary>
    public AnnotationAppearance CreateDash()
    {
        return GetWidgetAnnotation().GetNormalAppearanceStream();
    }
}
