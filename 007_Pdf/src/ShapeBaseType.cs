using System.Drawing;

/// <summary>
/// The base of the button, choice and text fields (FormField, ShapeBase): FormField2 under the
/// names those files call it by. They were renamed in other passes than FormField2, so each member
/// here stands for a member of FormField2 or ControlBase; the text colour, font and text format,
/// which FormField2 does not keep, are kept here.
/// </summary>
internal abstract class ShapeBaseType : FormField2
{
	private Font font;
	private StringFormat format = new StringFormat(BorderSide.Left, Quality.Center);

	internal ShapeBaseType()
	{
	}

	protected ShapeBaseType(Page page, string name) : base(page, name)
	{
	}

	/// <summary>
	/// Flattening draws the field onto its page.
	/// </summary>
	public override void Flatten()
	{
		Draw();
	}

	internal override void EnsureAppearance()
	{
		base.EnsureAppearance();
		UpdateDefaults();
	}

	/// <summary>
	/// Draws the field onto its page.
	/// </summary>
	internal virtual void Draw()
	{
	}

	internal virtual void Reset()
	{
	}

	/// <summary>
	/// Makes the normal appearance when the field has none.
	/// </summary>
	internal virtual void UpdateDefaults()
	{
	}

	/// <summary>
	/// Paints the normal appearance.
	/// </summary>
	protected virtual void PaintShape(Drawable drawable)
	{
		DrawContent(drawable);
	}

	protected virtual void DrawContent(Drawable drawable)
	{
	}

	/// <summary>
	/// Paints the down appearance.
	/// </summary>
	protected virtual void PaintBorder(Drawable drawable)
	{
	}

	public void DrawBorder(Drawable drawable)
	{
		PaintBorder(drawable);
	}

	public WidgetAnnotation GetWidget()
	{
		return GetWidgetAnnotation();
	}

	public virtual RectangleF GetBounds()
	{
		return GetRect();
	}

	public virtual void SetBounds(RectangleF value)
	{
		SetRect(value);
	}

	public RectangleF ToPageBounds(Page page, RectangleF rect)
	{
		return ConvertRect(page, rect);
	}

	public void MoveToPage(Page page, RectangleF rect)
	{
		PositionOnPage(page, rect);
	}

	/// <summary>
	/// The brush of the text: the text colour of the widget's default appearance.
	/// </summary>
	public Brush2 GetForeColor()
	{
		return new ImmutableColorBrush(GetWidgetAnnotation().GetDefaultAppearance().GetTextColor());
	}

	/// <summary>
	/// The rotation of the widget: its characteristics keep none (/R), so it is drawn unturned.
	/// </summary>
	public int GetRotation()
	{
		return 0;
	}

	/// <summary>
	/// The font of the field; null when none was set.
	/// </summary>
	public Font GetFont()
	{
		return font;
	}

	public void SetFont(Font value)
	{
		font = value;
	}

	/// <summary>
	/// The font appearances are drawn in: the field's, else Times-Roman 12, the font of the
	/// default appearance (TiRo).
	/// </summary>
	public Font GetAppearanceFont()
	{
		return font ?? new FontStyle(BlendMode.TimesRoman, 12f);
	}

	public StringFormat GetTextFormat()
	{
		return format;
	}

	public AnnotationAppearance GetAppearance()
	{
		return GetWidgetAnnotation().GetNormalAppearanceStream();
	}

	public RectangleF GetAppearanceBounds()
	{
		return GetBounds();
	}

	/// <summary>
	/// Sets the background colour.
	/// </summary>
	public void SetBackgroundColor(RgbColor value)
	{
		SetWidgetRect(value);
	}
}
