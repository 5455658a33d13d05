/// <summary>
/// Base for button fields: Initialize marks the dictionary as a Btn field, and Refresh keeps four
/// drawables that serve as the on and off states of the normal and down appearances. When a form
/// exists and does not ask viewers to build appearances, Refresh creates or resizes the drawables,
/// attaches them and calls ApplyLayout so subclasses can paint them; otherwise it clears and drops
/// them. Anchor stores a kind and pushes its one-character code into the widget caption.
/// </summary>
internal class ShapeBase : ShapeBaseType
{
	private Drawable primaryShape;
	private Drawable quaternaryShape;
	private Drawable secondaryShape;
	private Drawable tertiaryShape;
	private ValueKind anchor = ValueKind.Square;
	internal ShapeBase()
	{
	}
	public ShapeBase(Page page, string name) : base(page, name)
	{
	}
	/// <summary>
	/// An existing drawable is resized to the current field size rather than replaced, so
	/// references already attached to the appearance stay valid.
	/// </summary>
	private void EnsureShape(ref Drawable shape)
	{
		if (shape == null)
		{
			shape = new Drawable(base.GetSize());
			return;
		}
		shape.SetSize(base.GetSize());
	}
	internal override void Draw()
	{
		base.Draw();
	}
	protected virtual void ApplyLayout()
	{
	}
	protected override void Initialize()
	{
		base.Initialize();
		base.Dictionary.Set("FT", new PdfName("Btn"));
	}
	/// <summary>
	/// Each non-null drawable is cleared and also resets the mouse-over appearance to null, so with
	/// several drawables the reset repeats.
	/// </summary>
	private void ReleaseShape(Drawable shape)
	{
		if (shape != null)
		{
			shape.Clear();
			base.GetWidgetAnnotation().SetMouseOverAppearance(null);
		}
	}
	internal override void Refresh()
	{
		base.Refresh();
		if (base.GetForm() != null && !base.GetForm().GetNeedAppearances())
		{
			this.EnsureShape(ref this.primaryShape);
			this.EnsureShape(ref this.quaternaryShape);
			this.EnsureShape(ref this.secondaryShape);
			this.EnsureShape(ref this.tertiaryShape);
			// The normal state takes primary (on) and quaternary (off), and the down state takes
			// secondary (on) and tertiary (off).
			base.GetWidgetAnnotation().GetMouseOverAppearance().GetNormal().SetOn(this.primaryShape);
			base.GetWidgetAnnotation().GetMouseOverAppearance().GetNormal().SetOff(this.quaternaryShape);
			base.GetWidgetAnnotation().GetMouseOverAppearance().GetDown().SetOn(this.secondaryShape);
			base.GetWidgetAnnotation().GetMouseOverAppearance().GetDown().SetOff(this.tertiaryShape);
			// This runs last, after all four drawables are sized and attached.
			this.ApplyLayout();
			return;
		}
		this.ReleaseShape(this.primaryShape);
		this.ReleaseShape(this.quaternaryShape);
		this.ReleaseShape(this.secondaryShape);
		this.ReleaseShape(this.tertiaryShape);
		this.primaryShape = null;
		this.quaternaryShape = null;
		this.secondaryShape = null;
		this.tertiaryShape = null;
	}
	protected string GetAnchorCode(ValueKind kind)
	{
		switch (kind)
		{
		case ValueKind.Circle:
			return "l";
		case ValueKind.Cross:
			return "8";
		case ValueKind.Diamond:
			return "u";
		case ValueKind.Square:
			return "n";
		case ValueKind.Star:
			return "H";
		default:
			return "4";
		}
	}
	internal Drawable PrimaryShape
	{
		get
		{
			return this.primaryShape;
		}
		set
		{
			this.primaryShape = value;
		}
	}
	internal Drawable SecondaryShape
	{
		get
		{
			return this.secondaryShape;
		}
		set
		{
			this.secondaryShape = value;
		}
	}
	internal Drawable TertiaryShape
	{
		get
		{
			return this.tertiaryShape;
		}
		set
		{
			this.tertiaryShape = value;
		}
	}
	public ValueKind Anchor
	{
		get
		{
			return this.anchor;
		}
		set
		{
			if (this.anchor != value)
			{
				this.anchor = value;
				base.GetWidgetAnnotation().GetMarkup().SetCaption(this.GetAnchorCode(this.anchor));
			}
		}
	}
	internal Drawable QuaternaryShape
	{
		get
		{
			return this.quaternaryShape;
		}
		set
		{
			this.quaternaryShape = value;
		}
	}
}
