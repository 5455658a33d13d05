using System;

/// <summary>
/// The wrapping of a shape around text (w10:wrap): side, horizontal and vertical anchors and the
/// wrap type. Each part is null until set.
/// </summary>
internal class FullStyleValues
{
	private PrintStep? side;

	private Mode3f? anchorX;

	private ThreeStepKind? anchorY;

	private Level7? wrapType;

	public PrintStep? a()
	{
		return this.side;
	}

	public void a(PrintStep value)
	{
		this.side = value;
	}

	public Mode3f? b()
	{
		return this.anchorX;
	}

	public void a(Mode3f value)
	{
		this.anchorX = value;
	}

	public ThreeStepKind? c()
	{
		return this.anchorY;
	}

	public void a(ThreeStepKind value)
	{
		this.anchorY = value;
	}

	public Level7? d()
	{
		return this.wrapType;
	}

	public void a(Level7 value)
	{
		this.wrapType = value;
	}
}
