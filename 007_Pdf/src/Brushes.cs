/*
 * Turns colours, brushes and pens into PDF content-stream operators and the pattern and function
 * dictionaries those operators need. Each brush answers FillOperators with text for a
 * PageContext2, adding any pattern to that context's resources, and StrokeOperators reuses that
 * text by switching the operators to their stroking forms. The gradients share BrushSettingsImpl,
 * which builds the colour function from the interpolation colours, a blend or the two end colours.
 * Canvas writes width, cap, join, miter limit and dash after its colour. The two converters map
 * System.Drawing pens and brushes onto these types.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Text;

/// <summary>
/// An RGB colour with alpha; the default value is empty, which draws as black.
/// </summary>
internal struct RgbColor
{
	private byte red;
	private byte green;
	private byte blue;
	private byte alpha;
	/// <summary>
	/// False for the default value and for copies of it; the component constructors and the R, G
	/// and B setters make it true.
	/// </summary>
	private bool set;

	public RgbColor(Color color) : this(color.A, color.R, color.G, color.B)
	{
	}

	public RgbColor(RgbColor color)
	{
		this = color;
	}

	public RgbColor(int red, int green, int blue) : this(255, red, green, blue)
	{
	}

	public RgbColor(int alpha, int red, int green, int blue)
	{
		// Components are cast to byte without range checks, so in an unchecked context 300 becomes
		// 44 and -1 becomes 255.
		this.red = (byte)red;
		this.green = (byte)green;
		this.blue = (byte)blue;
		this.alpha = (byte)alpha;
		set = true;
	}

	/// <summary>
	/// A colour from components between 0 and 1.
	/// </summary>
	public RgbColor(float red, float green, float blue) : this((int)Math.Round(red * 255f), (int)Math.Round(green * 255f), (int)Math.Round(blue * 255f))
	{
	}

	public byte R
	{
		get { return red; }
		set { red = value; set = true; }
	}

	public byte G
	{
		get { return green; }
		set { green = value; set = true; }
	}

	public byte B
	{
		get { return blue; }
		set { blue = value; set = true; }
	}

	public bool IsEmpty
	{
		get { return !set; }
	}

	/// <summary>
	/// Red, green and blue between 0 and 1.
	/// </summary>
	public float RedLevel()
	{
		return red / 255f;
	}

	public float GreenLevel()
	{
		return green / 255f;
	}

	public float BlueLevel()
	{
		return blue / 255f;
	}

	public PdfArray ToPdfArray()
	{
		return new PdfArray(new float[] { RedLevel(), GreenLevel(), BlueLevel() });
	}

	public Color ToColor()
	{
		// An empty colour comes out opaque: the default value gives alpha 255 and black.
		return Color.FromArgb(set ? alpha : 255, red, green, blue);
	}

	/// <summary>
	/// Whether two colours differ (the decompiled !=).
	/// </summary>
	public static bool a(RgbColor left, RgbColor right)
	{
		// Equals here is the struct's field-by-field comparison, which includes alpha and the set
		// flag, so an empty colour is not equal to an explicitly built opaque black.
		return !left.Equals(right);
	}

	public static RgbColor FromColor(Color color)
	{
		return new RgbColor(color);
	}

	public static Color[] ToColors(RgbColor[] colors)
	{
		if (colors == null)
		{
			// A null array maps to null rather than to an empty array.
			return null;
		}
		Color[] result = new Color[colors.Length];
		for (int i = 0; i < colors.Length; i++)
		{
			result[i] = colors[i].ToColor();
		}
		return result;
	}

	public static RgbColor[] FromColors(Color[] colors)
	{
		RgbColor[] result = new RgbColor[colors.Length];
		for (int i = 0; i < colors.Length; i++)
		{
			result[i] = new RgbColor(colors[i]);
		}
		return result;
	}

	/// <summary>
	/// The operator that sets this colour in a colour space, for filling or, with stroke, for
	/// stroking.
	/// </summary>
	public string ToOperator(DeviceKind space, bool stroke)
	{
		string n(float v) { return PageContext2.N(v); }
		switch (space)
		{
		case DeviceKind.DeviceGray:
			// Gray uses the luminance weights 0.3, 0.59 and 0.11, so pure red becomes 0.3.
			return n(0.3f * RedLevel() + 0.59f * GreenLevel() + 0.11f * BlueLevel()) + (stroke ? " G" : " g");
		case DeviceKind.DeviceCmyk:
			// K is one minus the brightest component. For levels 1, 0.5 and 0, k is 0 and d is 1,
			// giving 0 0.5 1 0 k. For black, k is 1, so d is forced to 1 instead of 0 and C, M and
			// Y come out 0.
			float k = 1f - Math.Max(RedLevel(), Math.Max(GreenLevel(), BlueLevel()));
			float d = k >= 1f ? 1f : 1f - k;
			return n((1f - RedLevel() - k) / d) + " " + n((1f - GreenLevel() - k) / d) + " " + n((1f - BlueLevel() - k) / d) + " " + n(k) + (stroke ? " K" : " k");
		default:
			return n(RedLevel()) + " " + n(GreenLevel()) + " " + n(BlueLevel()) + (stroke ? " RG" : " rg");
		}
	}

	public override string ToString()
	{
		// Alpha is written first, in the invariant culture, so opaque red is 255,255,0,0.
		return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", alpha, red, green, blue);
	}
}

/// <summary>
/// Base of the engine's brushes: what fills shapes and text.
/// </summary>
internal abstract class Brush2
{
	/// <summary>
	/// Operators that make this brush the fill; bounds is the area filled, in drawing space.
	/// </summary>
	internal abstract string FillOperators(PageContext2 g, RectangleF bounds);

	/// <summary>
	/// Operators that make this brush the stroke colour of a pen.
	/// </summary>
	internal virtual string StrokeOperators(PageContext2 g, RectangleF bounds)
	{
		// Only the RGB and pattern operators are switched, and only with the exact spacing and
		// trailing newline the fill methods emit. Any other fill text passes through unchanged.
		return FillOperators(g, bounds).Replace(" rg\n", " RG\n").Replace("/Pattern cs ", "/Pattern CS ").Replace(" scn\n", " SCN\n");
	}
}

/// <summary>
/// A solid colour. An immutable brush, such as the named colours, refuses a new colour.
/// </summary>
internal class ImmutableColorBrush : Brush2
{
	private RgbColor color;
	private bool immutable;

	public ImmutableColorBrush() : this(new RgbColor(0, 0, 0))
	{
	}

	public ImmutableColorBrush(RgbColor color) : this(color, false)
	{
	}

	public ImmutableColorBrush(RgbColor color, bool immutable)
	{
		this.color = color;
		this.immutable = immutable;
	}

	public RgbColor GetColor()
	{
		return color;
	}

	public void SetColor(RgbColor value)
	{
		if (immutable)
		{
			// Immutable brushes throw here, so the constructors are the only way to set their
			// colour.
			throw new ArgumentException("The colour of this brush cannot be changed.");
		}
		color = value;
	}

	internal override string FillOperators(PageContext2 g, RectangleF bounds)
	{
		// Uses the context's current colour space, so the same brush can emit g, k or rg.
		return color.ToOperator(g.ColorSpace, false) + "\n";
	}
}

/// <summary>
/// The interpolation colours of a gradient, spread evenly from start to end.
/// </summary>
internal class ColorBlendData
{
	private RgbColor[] colors;

	public ColorBlendData() : this(2)
	{
	}

	public ColorBlendData(int count)
	{
		// New slots hold the empty RgbColor until colours are set.
		colors = new RgbColor[count];
	}

	public RgbColor[] GetColors()
	{
		return colors;
	}

	public void SetColors(RgbColor[] value)
	{
		colors = value;
	}
}

/// <summary>
/// A gradient's blend: at each position (0 to 1) the factor of the end colour.
/// </summary>
internal class BlendState
{
	public BlendState() : this(1)
	{
	}

	public BlendState(int count)
	{
		// The default of one entry is below the two entries ColorFunction needs, so an unfilled
		// default blend is ignored.
		Factors = new float[count];
		Positions = new float[count];
	}

	public float[] Factors { get; set; }

	public float[] Positions { get; set; }
}

/// <summary>
/// Settings shared by the gradient brushes: anti-aliasing and the background colour.
/// </summary>
internal abstract class BrushSettingsImpl : Brush2
{
	protected bool antiAlias;
	protected RgbColor background;
	protected RgbColor[] colors;
	protected BlendState blend;
	protected ColorBlendData colorBlend;

	public void SetAntiAlias(bool value)
	{
		antiAlias = value;
	}

	public bool GetAntiAlias()
	{
		return antiAlias;
	}

	public void SetBackground(RgbColor value)
	{
		background = value;
	}

	public RgbColor GetBackground()
	{
		return background;
	}

	/// <summary>
	/// The function from t (0 to 1) to colour: the interpolation colours when set, else the blend
	/// over the two linear colours, else a straight line between them.
	/// </summary>
	protected PdfDictionary ColorFunction()
	{
		List<float> bounds = new List<float>();
		List<RgbColor[]> pieces = new List<RgbColor[]>();
		// Interpolation colours win over the blend, which wins over the two linear colours; each
		// branch needs at least two entries to count.
		if (colorBlend != null && colorBlend.GetColors() != null && colorBlend.GetColors().Length >= 2)
		{
			RgbColor[] blendColors = colorBlend.GetColors();
			for (int i = 0; i + 1 < blendColors.Length; i++)
			{
				pieces.Add(new RgbColor[] { blendColors[i], blendColors[i + 1] });
				if (i > 0)
				{
					// Colours are spread evenly: with 4 colours the pieces meet at 1/3 and 2/3.
					bounds.Add((float)i / (blendColors.Length - 1));
				}
			}
		}
		else if (blend != null && blend.Factors != null && blend.Positions != null && blend.Factors.Length >= 2 && blend.Factors.Length == blend.Positions.Length)
		{
			for (int i = 0; i + 1 < blend.Factors.Length; i++)
			{
				pieces.Add(new RgbColor[] { Mix(blend.Factors[i]), Mix(blend.Factors[i + 1]) });
				if (i > 0)
				{
					// Only the inner positions become bounds; the outer ends come from the 0 to 1
					// domain. Factors 0, 0.5 and 1 at positions 0, 0.3 and 1 give two pieces
					// meeting at 0.3.
					bounds.Add(blend.Positions[i]);
				}
			}
		}
		else
		{
			// Needs at least one linear colour; with exactly one, that colour is both ends.
			pieces.Add(new RgbColor[] { colors[0], colors[colors.Length - 1] });
		}
		if (pieces.Count == 1)
		{
			return Interpolation(pieces[0][0], pieces[0][1]);
		}
		// More than one piece needs a type 3 stitching function, whose Bounds hold one entry fewer
		// than Functions, as PDF stitching functions take. Each piece is encoded over its full 0
		// to 1.
		PdfDictionary stitching = new PdfDictionary();
		stitching.Set("FunctionType", 3);
		stitching.Set("Domain", new PdfArray(new int[] { 0, 1 }));
		PdfArray functions = new PdfArray();
		PdfArray encode = new PdfArray();
		foreach (RgbColor[] piece in pieces)
		{
			functions.Add(Interpolation(piece[0], piece[1]));
			encode.Add(new PdfInteger(0));
			encode.Add(new PdfInteger(1));
		}
		stitching.Set("Functions", functions);
		stitching.Set("Bounds", new PdfArray(bounds.ToArray()));
		stitching.Set("Encode", encode);
		return stitching;
	}

	private RgbColor Mix(float factor)
	{
		RgbColor start = colors[0], end = colors[colors.Length - 1];
		// Interpolates each level between the first and last linear colour and rounds back to a
		// byte. Factor 0.25 from black to white gives 63.75, which rounds to 64. The result is
		// always opaque.
		return new RgbColor(start.RedLevel() + (end.RedLevel() - start.RedLevel()) * factor, start.GreenLevel() + (end.GreenLevel() - start.GreenLevel()) * factor, start.BlueLevel() + (end.BlueLevel() - start.BlueLevel()) * factor);
	}

	private static PdfDictionary Interpolation(RgbColor start, RgbColor end)
	{
		PdfDictionary function = new PdfDictionary();
		function.Set("FunctionType", 2);
		function.Set("Domain", new PdfArray(new int[] { 0, 1 }));
		function.Set("C0", start.ToPdfArray());
		function.Set("C1", end.ToPdfArray());
		// An exponential function with exponent 1 is a straight line from C0 to C1. Only RGB is
		// written, so alpha is dropped.
		function.Set("N", 1);
		return function;
	}

	protected string ShadingPattern(PageContext2 g, PdfDictionary shading)
	{
		// The shading is always DeviceRGB, whatever colour space the context uses for solid fills.
		shading.SetName("ColorSpace", "DeviceRGB");
		shading.Set("Function", ColorFunction());
		// Extend on both ends carries the end colours past the gradient's start and end.
		shading.Set("Extend", new PdfArray(new ContentEntry[] { new PdfBoolean(true), new PdfBoolean(true) }));
		if (antiAlias)
		{
			shading.Set("AntiAlias", true);
		}
		if (!background.IsEmpty)
		{
			shading.Set("Background", background.ToPdfArray());
		}
		PdfDictionary pattern = new PdfDictionary();
		pattern.SetName("Type", "Pattern");
		pattern.Set("PatternType", 2);
		pattern.Set("Shading", shading);
		// Each call registers a new pattern resource with the context and selects it through the
		// Pattern colour space.
		string name = g.AddResource("Pattern", "P", pattern);
		return "/Pattern cs /" + name + " scn\n";
	}
}

/// <summary>
/// A linear gradient between two points, written as an axial shading pattern.
/// </summary>
internal class GradientBrush : BrushSettingsImpl
{
	private PointF start;
	private PointF end;
	private RectangleF rectangle;

	public GradientBrush(PointF start, PointF end, RgbColor color1, RgbColor color2)
	{
		this.start = start;
		this.end = end;
		colors = new RgbColor[] { color1, color2 };
		// The rectangle is the box spanned by the two points, whatever their order.
		rectangle = RectangleF.FromLTRB(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Max(start.X, end.X), Math.Max(start.Y, end.Y));
	}

	public GradientBrush(RectangleF rect, RgbColor color1, RgbColor color2, CompressionMode mode) : this(rect, color1, color2, ModeAngle(mode))
	{
	}

	/// <summary>
	/// A gradient across rect at angle degrees, clockwise from the x axis.
	/// </summary>
	public GradientBrush(RectangleF rect, RgbColor color1, RgbColor color2, float angle)
	{
		double radians = angle * Math.PI / 180.0;
		float cx = rect.X + rect.Width / 2f, cy = rect.Y + rect.Height / 2f;
		// half is the length of the rectangle projected onto the gradient direction, halved. For a
		// rectangle 0,0,100,50 at 0 degrees, half is 50 and the line runs from (0,25) to (100,25).
		// At 90 degrees half is 25, and the line runs from (50,0) to (50,50).
		float half = (float)(Math.Abs(rect.Width * Math.Cos(radians)) + Math.Abs(rect.Height * Math.Sin(radians))) / 2f;
		start = new PointF(cx - half * (float)Math.Cos(radians), cy - half * (float)Math.Sin(radians));
		end = new PointF(cx + half * (float)Math.Cos(radians), cy + half * (float)Math.Sin(radians));
		colors = new RgbColor[] { color1, color2 };
		rectangle = rect;
	}

	private static float ModeAngle(CompressionMode mode)
	{
		switch (mode)
		{
		case CompressionMode.Vertical:
			return 90f;
		case CompressionMode.ForwardDiagonal:
			return 45f;
		case CompressionMode.BackwardDiagonal:
			return 135f;
		default:
			// Horizontal and any other mode give 0 degrees.
			return 0f;
		}
	}

	public void SetBlend(BlendState value)
	{
		blend = value;
	}

	public void SetColorBlend(ColorBlendData value)
	{
		colorBlend = value;
	}

	public RgbColor[] GetLinearColors()
	{
		return colors;
	}

	public void SetLinearColors(RgbColor[] value)
	{
		colors = value;
	}

	public RectangleF GetRectangle()
	{
		return rectangle;
	}

	public object Clone()
	{
		GradientBrush copy = (GradientBrush)MemberwiseClone();
		// Only the colour array is copied; the blend and colorBlend objects stay shared with the
		// original.
		copy.colors = (RgbColor[])colors.Clone();
		return copy;
	}

	internal override string FillOperators(PageContext2 g, RectangleF bounds)
	{
		PdfDictionary shading = new PdfDictionary();
		shading.Set("ShadingType", 2);
		// The endpoints pass through the context's ToPdf mapping; the bounds argument is not used.
		PointF p0 = g.ToPdf(start), p1 = g.ToPdf(end);
		shading.Set("Coords", new PdfArray(new float[] { p0.X, p0.Y, p1.X, p1.Y }));
		return ShadingPattern(g, shading);
	}
}

/// <summary>
/// A radial gradient between two circles, written as a radial shading pattern.
/// </summary>
internal class RadialGradientImpl : BrushSettingsImpl
{
	private PointF startCentre;
	private float startRadius;
	private PointF endCentre;
	private float endRadius;

	public RadialGradientImpl(PointF startCentre, float startRadius, PointF endCentre, float endRadius, RgbColor startColor, RgbColor endColor)
	{
		this.startCentre = startCentre;
		this.startRadius = startRadius;
		this.endCentre = endCentre;
		this.endRadius = endRadius;
		colors = new RgbColor[] { startColor, endColor };
	}

	public void SetBlend(BlendState value)
	{
		blend = value;
	}

	public void SetColorBlend(ColorBlendData value)
	{
		colorBlend = value;
	}

	public RgbColor[] GetColors()
	{
		return colors;
	}

	public void SetColors(RgbColor[] value)
	{
		colors = value;
	}

	/// <summary>
	/// The box of both circles.
	/// </summary>
	public RectangleF GetBounds()
	{
		// With circles at (0,0) radius 10 and (20,0) radius 5, the box starts at (-10,-10) and is
		// 35 wide and 20 high.
		return RectangleF.Union(new RectangleF(startCentre.X - startRadius, startCentre.Y - startRadius, 2 * startRadius, 2 * startRadius), new RectangleF(endCentre.X - endRadius, endCentre.Y - endRadius, 2 * endRadius, 2 * endRadius));
	}

	public bool GetAntiAlias()
	{
		return antiAlias;
	}

	public void SetAntiAlias(bool value)
	{
		antiAlias = value;
	}

	public RgbColor GetBackground()
	{
		return background;
	}

	public void SetBackground(RgbColor value)
	{
		background = value;
	}

	public object Clone()
	{
		RadialGradientImpl copy = (RadialGradientImpl)MemberwiseClone();
		copy.colors = (RgbColor[])colors.Clone();
		return copy;
	}

	internal override string FillOperators(PageContext2 g, RectangleF bounds)
	{
		PdfDictionary shading = new PdfDictionary();
		shading.Set("ShadingType", 3);
		PointF p0 = g.ToPdf(startCentre), p1 = g.ToPdf(endCentre);
		// Only the centres pass through ToPdf; the radii are written as given.
		shading.Set("Coords", new PdfArray(new float[] { p0.X, p0.Y, startRadius, p1.X, p1.Y, endRadius }));
		return ShadingPattern(g, shading);
	}
}

/// <summary>
/// A tiling pattern: a tile drawn through its own graphics and repeated over the area filled.
/// </summary>
internal class TilingBrushImpl : Brush2
{
	private RectangleF rectangle;
	private Drawable tile;

	public TilingBrushImpl(RectangleF rectangle)
	{
		this.rectangle = rectangle;
		// The tile has the rectangle's size. What is drawn on it through GetGraphics is read each
		// time FillOperators runs.
		tile = new Drawable(rectangle.Size);
	}

	public TilingBrushImpl(SizeF size) : this(new RectangleF(PointF.Empty, size))
	{
	}

	/// <summary>
	/// The graphics that draw the tile.
	/// </summary>
	public PageContext2 GetGraphics()
	{
		return tile.GetGraphics();
	}

	public RectangleF GetRectangle()
	{
		return rectangle;
	}

	public SizeF GetSize()
	{
		return rectangle.Size;
	}

	public object Clone()
	{
		// A shallow copy shares the tile, so drawing on a clone's graphics also changes the
		// original's tile.
		return MemberwiseClone();
	}

	internal override string FillOperators(PageContext2 g, RectangleF bounds)
	{
		// The tile's content entry must be a ContentStream, or the cast throws.
		ContentStream form = (ContentStream)((IColorSpace)tile).GetContentEntry();
		ContentStream pattern = new ContentStream();
		pattern.SetData(form.GetData());
		pattern.SetName("Type", "Pattern");
		pattern.Set("PatternType", 1);
		// These are coloured tiles (PaintType 1) with constant spacing (TilingType 1). The steps
		// equal the tile's width and height, so copies abut without gaps.
		pattern.Set("PaintType", 1);
		pattern.Set("TilingType", 1);
		pattern.Set("BBox", new PdfArray(new float[] { 0f, 0f, rectangle.Width, rectangle.Height }));
		pattern.Set("XStep", new PdfInteger(rectangle.Width));
		pattern.Set("YStep", new PdfInteger(rectangle.Height));
		pattern.Set("Resources", tile.Resources());
		// The pattern matrix translates tile space to the drawing-space point (X, Y + Height),
		// mapped through ToPdf.
		PointF origin = g.ToPdf(new PointF(rectangle.X, rectangle.Y + rectangle.Height));
		pattern.Set("Matrix", new PdfArray(new float[] { 1f, 0f, 0f, 1f, origin.X, origin.Y }));
		string name = g.AddResource("Pattern", "P", pattern);
		return "/Pattern cs /" + name + " scn\n";
	}
}

/// <summary>
/// The engine pen: a colour or brush, a width, line cap and join, miter limit and dash. A pen made
/// immutable, as the named colours are, refuses changes.
/// </summary>
internal class Canvas
{
	private RgbColor color;
	private Brush2 brush;
	private float width = 1f;
	private Theme cap;
	private ReadMode join;
	private float miterLimit = 10f;
	private EventKind dashStyle;
	private float[] dashPattern;
	private float dashOffset;
	/// <summary>
	/// Set only by the constructor; every setter calls Check and throws while this is true.
	/// </summary>
	private bool immutable;

	public Canvas(RgbColor color) : this(color, false)
	{
	}

	public Canvas(RgbColor color, bool immutable)
	{
		this.color = color;
		this.immutable = immutable;
	}

	public Canvas(RgbColor color, float width) : this(color)
	{
		this.width = width;
	}

	public Canvas(Brush2 brush)
	{
		this.brush = brush;
		ImmutableColorBrush solid = brush as ImmutableColorBrush;
		if (solid != null)
		{
			// A solid brush also sets the pen's colour, so GetColor reflects it; other brushes
			// leave the colour empty.
			color = solid.GetColor();
		}
	}

	public Canvas(Brush2 brush, float width) : this(brush)
	{
		this.width = width;
	}

	private void Check()
	{
		if (immutable)
		{
			throw new ArgumentException("This pen cannot be changed.");
		}
	}

	public Theme GetCap()
	{
		return cap;
	}

	public void SetCap(Theme value)
	{
		Check();
		cap = value;
	}

	public ReadMode GetJoin()
	{
		return join;
	}

	public void SetJoin(ReadMode value)
	{
		Check();
		join = value;
	}

	public EventKind GetDashStyle()
	{
		return dashStyle;
	}

	public void SetDashStyle(EventKind value)
	{
		Check();
		dashStyle = value;
	}

	public float[] GetDashPattern()
	{
		return dashPattern;
	}

	public void SetDashPattern(float[] value)
	{
		Check();
		dashPattern = value;
		// Setting a pattern also switches the style to Custom, so that Dash returns it.
		dashStyle = EventKind.Custom;
	}

	public float GetWidth()
	{
		return width;
	}

	public void SetWidth(float value)
	{
		Check();
		width = value;
	}

	public float GetMiterLimit()
	{
		return miterLimit;
	}

	public void SetMiterLimit(float value)
	{
		Check();
		miterLimit = value;
	}

	public RgbColor GetColor()
	{
		return color;
	}

	public void SetColor(RgbColor value)
	{
		Check();
		color = value;
		// Clearing the brush makes the colour the one that Operators writes.
		brush = null;
	}

	public float GetDashOffset()
	{
		return dashOffset;
	}

	public void SetDashOffset(float value)
	{
		Check();
		dashOffset = value;
	}

	public void SetBrush(Brush2 value)
	{
		Check();
		// The colour field is left as it was, and Operators ignores it while a brush is set.
		brush = value;
	}

	/// <summary>
	/// The room the pen's stroke takes on each side of a line: half its width.
	/// </summary>
	public float GetPadding()
	{
		return width / 2f;
	}

	internal string Operators(PageContext2 g)
	{
		StringBuilder text = new StringBuilder();
		// A brush's stroke text gets empty bounds. A plain colour is always written as a DeviceRGB
		// stroke, regardless of the context's colour space.
		text.Append(brush != null ? brush.StrokeOperators(g, RectangleF.Empty) : color.ToOperator(DeviceKind.DeviceRGB, true) + "\n");
		// Cap and join are written as their enums' integer values.
		text.Append(PageContext2.N(width) + " w " + (int)cap + " J " + (int)join + " j " + PageContext2.N(miterLimit) + " M\n");
		float[] dash = Dash();
		// Solid lines and empty custom patterns write no d operator.
		if (dash.Length > 0)
		{
			text.Append("[");
			for (int i = 0; i < dash.Length; i++)
			{
				// Dash lengths are multiples of the pen width, with the width taken as at least
				// 0.1. A Dash style at width 2 gives [6 2], and at width 0 gives [0.3 0.1]. The
				// offset is not scaled.
				text.Append((i > 0 ? " " : string.Empty) + PageContext2.N(dash[i] * Math.Max(width, 0.1f)));
			}
			text.Append("] " + PageContext2.N(dashOffset) + " d\n");
		}
		return text.ToString();
	}

	private float[] Dash()
	{
		switch (dashStyle)
		{
		case EventKind.Dash:
			return new float[] { 3f, 1f };
		case EventKind.Dot:
			return new float[] { 1f, 1f };
		case EventKind.DashDot:
			return new float[] { 3f, 1f, 1f, 1f };
		case EventKind.DashDotDot:
			return new float[] { 3f, 1f, 1f, 1f, 1f, 1f };
		case EventKind.Custom:
			// A Custom style without a pattern gives no dash, the same as the default case.
			return dashPattern ?? new float[0];
		default:
			return new float[0];
		}
	}
}

/// <summary>
/// Converts a System.Drawing pen into a PdfPen; subclasses give other results.
/// </summary>
internal class PenConverter2 : TypeConverter
{
	public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
	{
		return sourceType == typeof(Pen) || base.CanConvertFrom(context, sourceType);
	}

	public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
	{
		Pen pen = value as Pen;
		if (pen != null)
		{
			return ConvertFromPen(context, culture, pen);
		}
		// Anything but a Pen goes to the base TypeConverter.
		return base.ConvertFrom(context, culture, value);
	}

	public virtual object ConvertFromPen(ITypeDescriptorContext context, CultureInfo culture, Pen value)
	{
		if (value == null)
		{
			throw new ArgumentNullException();
		}
		Valrozo.Documents.Pdf.PdfPen pen = new Valrozo.Documents.Pdf.PdfPen(value.Color, value.Width);
		// The dash style is carried over by its integer value, so EventKind has to number its
		// styles as System.Drawing's DashStyle does. Caps, joins and custom dash patterns are not
		// copied.
		pen.GetImpl().SetDashStyle((EventKind)(int)value.DashStyle);
		return pen;
	}
}

/// <summary>
/// Converts a System.Drawing brush into an engine brush: solid and linear gradient brushes.
/// </summary>
internal class NativeBrushConverter : TypeConverter
{
	public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
	{
		// Any Brush subtype is accepted here, but ConvertFrom handles only SolidBrush and
		// LinearGradientBrush and throws ArgumentException for the others.
		return typeof(Brush).IsAssignableFrom(sourceType) || base.CanConvertFrom(context, sourceType);
	}

	public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
	{
		SolidBrush solid = value as SolidBrush;
		if (solid != null)
		{
			// The resulting brush is mutable.
			return new ImmutableColorBrush(new RgbColor(solid.Color));
		}
		LinearGradientBrush linear = value as LinearGradientBrush;
		if (linear != null)
		{
			Color[] colors = linear.LinearColors;
			// Only the rectangle and the first two linear colours are kept, and the gradient is
			// always built at 0 degrees.
			return new GradientBrush(linear.Rectangle, new RgbColor(colors[0]), new RgbColor(colors[1]), 0f);
		}
		throw new ArgumentException("Not supported brush: " + (value == null ? "null" : value.GetType().Name));
	}
}
