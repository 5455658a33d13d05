using System.Drawing;

/// <summary>
/// A fill as the readers and the built-in styles describe it before it goes to a cell format: the pattern, the
/// colour behind it and the pattern's colour, and for a gradient fill (kind <see cref="Direction.Default2"/>) its
/// shape and direction.
/// </summary>
internal class CellFormat
{
	private CellStyleKey pattern;
	private Direction kind;
	private Phase shape;
	private Alignment3 direction;
	private ColorValue background = new ColorValue(Alignment2.Default);
	private ColorValue patternColor = new ColorValue(Alignment2.Auto);

	public CellFormat()
	{
	}

	public CellFormat(CellStyleKey pattern, ColorValue background, ColorValue patternColor)
	{
		this.pattern = pattern;
		this.background = background;
		this.patternColor = patternColor;
	}

	public CellFormat(CellStyleKey pattern, Color background, Color patternColor)
		: this(pattern, new ColorValue(background), new ColorValue(patternColor))
	{
	}

	/// <summary>The pattern.</summary>
	internal CellStyleKey a() { return this.pattern; }
	internal void a(CellStyleKey value) { this.pattern = value; }

	/// <summary>The kind of fill: <see cref="Direction.Default2"/> for a gradient.</summary>
	internal Direction e() { return this.kind; }
	internal void a(Direction value) { this.kind = value; }

	/// <summary>The gradient's shape.</summary>
	internal Phase g() { return this.shape; }
	internal void a(Phase value) { this.shape = value; }

	/// <summary>The gradient's direction.</summary>
	internal Alignment3 d() { return this.direction; }
	internal void a(Alignment3 value) { this.direction = value; }

	/// <summary>The colour behind the pattern (all that shows of a solid fill), or a gradient's first colour.</summary>
	internal ColorValue b() { return this.background; }

	/// <summary>The colour of the pattern's lines, or a gradient's second colour.</summary>
	internal ColorValue f() { return this.patternColor; }

	internal CellStyleKey GetFill() { return this.pattern; }
	internal ColorValue GetFillFormat() { return this.background; }
	internal ColorValue GetNumberFormat() { return this.patternColor; }
}
