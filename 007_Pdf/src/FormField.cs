internal abstract class FormField : ShapeBaseType
{
	protected FormField()
	{
	}
	protected FormField(Page page, string name) : base(page, name)
	{
	}
	internal override void Reset()
	{
		base.Reset();
	}
	protected virtual void OnValidate(Drawable drawable)
	{
		this.PaintShape(drawable);
	}
	internal override void UpdateDefaults()
	{
		base.UpdateDefaults();
		// A default look is built only when there is no normal appearance and GetForm() is set with GetNeedAppearances()
		// false.
		if (this.GetForm() != null && !this.GetForm().GetNeedAppearances() && this.GetWidgetAnnotation().GetNormalAppearance() == null)
		{
			this.OnValidate(this.GetWidgetAnnotation().GetNormalAppearanceStream().GetTemplate());
		}
	}
	public AnnotationAppearance Definition()
	{
		return this.GetWidgetAnnotation().GetNormalAppearanceStream();
	}
}
