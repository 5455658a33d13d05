using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

/// <summary>
/// Draws on a page or a form XObject by writing content operators. Coordinates are points from the
/// top left of the drawing area, y growing downwards; they are turned into PDF space (y up) as
/// they are written. Fonts, images, forms and patterns used go into the resources of the target.
/// </summary>
internal class PageContext2
{
	private Page page;
	private Drawable form;
	private ContentStream stream;
	private PointF origin;
	private SizeF size;
	private float paperHeight;
	private PointF mediaOffset;
	private List<TextPlacement> textElements = new List<TextPlacement>();
	private Stack<SavedGraphicsState> states = new Stack<SavedGraphicsState>();
	private SavedGraphicsState state = new SavedGraphicsState();
	private DeviceKind colorSpace = DeviceKind.DeviceRGB;

	public PageContext2(Page page, ContentStream stream, PointF origin, SizeF size, SizeF paper) : this(page, stream, origin, size, paper, PointF.Empty)
	{
	}

	public PageContext2(Page page, ContentStream stream, PointF origin, SizeF size, SizeF paper, PointF mediaOffset)
	{
		this.page = page;
		this.stream = stream;
		this.origin = origin;
		this.size = size;
		paperHeight = paper.Height;
		this.mediaOffset = mediaOffset;
	}

	internal PageContext2(Drawable form, ContentStream stream)
	{
		this.form = form;
		this.stream = stream;
	}

	private float PaperHeight
	{
		get { return form != null ? form.GetHeight() : paperHeight; }
	}

	/// <summary>
	/// The page drawn on; null for a form XObject.
	/// </summary>
	public Page GetCurrentPage()
	{
		return page;
	}

	/// <summary>
	/// The form XObject drawn on; null for a page.
	/// </summary>
	public Drawable GetDrawable()
	{
		return form;
	}

	/// <summary>
	/// The size of the drawing area.
	/// </summary>
	public SizeF GetSize()
	{
		return form != null ? form.GetSize() : size;
	}

	public SizeF PageSize
	{
		get { return GetSize(); }
	}

	public SizeF Size
	{
		get { return GetSize(); }
	}

	/// <summary>
	/// Sets the colour space solid colours are written in.
	/// </summary>
	public void SetColorSpace(DeviceKind space)
	{
		colorSpace = space;
	}

	internal DeviceKind ColorSpace
	{
		get { return colorSpace; }
	}

	/// <summary>
	/// Where text of a size goes at a point when it has no rectangle: left of, centred on or right
	/// of x as the alignment says, and the same for y.
	/// </summary>
	public RectangleF Locate(SizeF size, float x, float y, StringFormat format)
	{
		if (format != null)
		{
			if (format.Alignment == BorderSide.Center)
			{
				x -= size.Width / 2f;
			}
			else if (format.Alignment == BorderSide.Right)
			{
				x -= size.Width;
			}
			if (format.LineAlignment == Quality.Center)
			{
				y -= size.Height / 2f;
			}
			else if (format.LineAlignment == Quality.Bottom)
			{
				y -= size.Height;
			}
		}
		return new RectangleF(new PointF(x, y), size);
	}

	/// <summary>
	/// How far text of a height moves down in a rectangle of a height, as its line alignment says.
	/// </summary>
	public float AnchorDY(float textHeight, float rectHeight, StringFormat format)
	{
		if (format == null || rectHeight <= 0f)
		{
			return 0f;
		}
		if (format.LineAlignment == Quality.Center)
		{
			return (rectHeight - textHeight) / 2f;
		}
		return format.LineAlignment == Quality.Bottom ? rectHeight - textHeight : 0f;
	}

	internal List<TextPlacement> GetTextElements()
	{
		return textElements;
	}

	internal PdfDictionary Resources()
	{
		return form != null ? form.Resources() : page.Resources();
	}

	/// <summary>
	/// Adds an object to a category of the resources (Font, XObject, Pattern, ExtGState) and
	/// returns its name; an object already there keeps its name.
	/// </summary>
	internal string AddResource(string category, string prefix, object resource)
	{
		PdfDictionary resources = Resources();
		PdfDictionary group = PdfHelpers.CastAs<PdfDictionary>(resources.Get(category));
		if (group == null)
		{
			group = new PdfDictionary();
			resources.Set(category, group);
		}
		else if (!(resources.Get(category) is PdfDictionary))
		{
			group = (PdfDictionary)group.Copy();
			resources.Set(category, group);
		}
		PdfReference reference = resource as PdfReference ?? new PdfReference(resource);
		foreach (PdfName key in group.Keys())
		{
			if (reference.Equals(group.Get(key)))
			{
				return key.Value();
			}
		}
		int n = group.Keys().Count + 1;
		while (group.ContainsKey(prefix + n))
		{
			n++;
		}
		group.Set(prefix + n, reference);
		return prefix + n;
	}

	internal void Write(string operators)
	{
		byte[] bytes = Serializer.Latin1.GetBytes(operators);
		stream.GetDataStream().Write(bytes, 0, bytes.Length);
	}

	internal void Write(byte[] bytes)
	{
		stream.GetDataStream().Write(bytes, 0, bytes.Length);
	}

	internal static string N(double value)
	{
		return Serializer.FormatNumber(value);
	}

	internal float X(float x)
	{
		return origin.X + x + mediaOffset.X;
	}

	internal float Y(float y)
	{
		return PaperHeight - (origin.Y + y) + mediaOffset.Y;
	}

	internal PointF ToPdf(PointF point)
	{
		return new PointF(X(point.X), Y(point.Y));
	}

	private string Rect(RectangleF r)
	{
		return N(X(r.X)) + " " + N(Y(r.Bottom)) + " " + N(r.Width) + " " + N(r.Height) + " re\n";
	}

	// Graphics state

	/// <summary>
	/// Saves the graphics state; Restore(state) restores it.
	/// </summary>
	public SavedGraphicsState Save()
	{
		Write("q\n");
		SavedGraphicsState saved = state;
		states.Push(saved);
		state = saved.Clone();
		state.Depth = states.Count;
		return saved;
	}

	public void Restore(SavedGraphicsState saved)
	{
		while (states.Count > 0)
		{
			SavedGraphicsState top = states.Pop();
			Write("Q\n");
			if (ReferenceEquals(top, saved))
			{
				break;
			}
		}
		state = saved ?? new SavedGraphicsState();
	}

	/// <summary>
	/// Clips further drawing to a rectangle.
	/// </summary>
	public void SetClip(RectangleF clip)
	{
		SetClip(clip, EncodingKind.Intersect);
	}

	public void SetClip(RectangleF clip, EncodingKind mode)
	{
		Write(Rect(clip) + "W n\n");
	}

	/// <summary>
	/// Turns what follows by angle degrees, clockwise, around the origin of the drawing area.
	/// </summary>
	public void Rotate(int angle)
	{
		double radians = -angle * Math.PI / 180.0;
		float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
		float x = X(0f), y = Y(0f);
		Write(string.Join(" ", N(cos), N(sin), N(-sin), N(cos), N(x - cos * x + sin * y), N(y - sin * x - cos * y)) + " cm\n");
	}

	// Lines and shapes

	public void DrawLine(Canvas pen, float x1, float y1, float x2, float y2)
	{
		Stroke(pen, N(X(x1)) + " " + N(Y(y1)) + " m " + N(X(x2)) + " " + N(Y(y2)) + " l\n");
	}

	public void DrawLine(Canvas pen, PointF start, PointF end)
	{
		DrawLine(pen, start.X, start.Y, end.X, end.Y);
	}

	public void DrawRectangle(Canvas pen, RectangleF rect)
	{
		Stroke(pen, Rect(rect));
	}

	/// <summary>
	/// A rectangle with rounded corners of the given radii; zero radii give a plain rectangle.
	/// </summary>
	public void DrawRectangle(Canvas pen, RectangleF rect, float radiusX, float radiusY)
	{
		if (radiusX <= 0f || radiusY <= 0f)
		{
			DrawRectangle(pen, rect);
			return;
		}
		Stroke(pen, RoundRect(rect, radiusX, radiusY));
	}

	private string RoundRect(RectangleF r, float rx, float ry)
	{
		const float k = 0.5523f;
		StringBuilder path = new StringBuilder();
		path.Append(N(X(r.X + rx)) + " " + N(Y(r.Y)) + " m\n");
		path.Append(N(X(r.Right - rx)) + " " + N(Y(r.Y)) + " l\n");
		path.Append(Curve(new PointF(r.Right - rx + rx * k, r.Y), new PointF(r.Right, r.Y + ry - ry * k), new PointF(r.Right, r.Y + ry)));
		path.Append(N(X(r.Right)) + " " + N(Y(r.Bottom - ry)) + " l\n");
		path.Append(Curve(new PointF(r.Right, r.Bottom - ry + ry * k), new PointF(r.Right - rx + rx * k, r.Bottom), new PointF(r.Right - rx, r.Bottom)));
		path.Append(N(X(r.X + rx)) + " " + N(Y(r.Bottom)) + " l\n");
		path.Append(Curve(new PointF(r.X + rx - rx * k, r.Bottom), new PointF(r.X, r.Bottom - ry + ry * k), new PointF(r.X, r.Bottom - ry)));
		path.Append(N(X(r.X)) + " " + N(Y(r.Y + ry)) + " l\n");
		path.Append(Curve(new PointF(r.X, r.Y + ry - ry * k), new PointF(r.X + rx - rx * k, r.Y), new PointF(r.X + rx, r.Y)));
		return path.Append("h\n").ToString();
	}

	private string Curve(PointF c1, PointF c2, PointF end)
	{
		return N(X(c1.X)) + " " + N(Y(c1.Y)) + " " + N(X(c2.X)) + " " + N(Y(c2.Y)) + " " + N(X(end.X)) + " " + N(Y(end.Y)) + " c\n";
	}

	public void DrawBezier(Canvas pen, PointF start, PointF control1, PointF control2, PointF end)
	{
		Stroke(pen, N(X(start.X)) + " " + N(Y(start.Y)) + " m\n" + Curve(control1, control2, end));
	}

	public void FillRectangle(Brush2 brush, RectangleF rect)
	{
		Fill(brush, Rect(rect), rect);
	}

	public void FillRectangle(Brush2 brush, float x, float y, float width, float height)
	{
		FillRectangle(brush, new RectangleF(x, y, width, height));
	}

	/// <summary>
	/// Fills the closed figures of a path.
	/// </summary>
	public void FillPolygon(Brush2 brush, PolygonPath path)
	{
		StringBuilder text = new StringBuilder();
		foreach (PointF[] figure in path.Figures)
		{
			for (int i = 0; i < figure.Length; i++)
			{
				text.Append(N(X(figure[i].X)) + " " + N(Y(figure[i].Y)) + (i == 0 ? " m\n" : " l\n"));
			}
			text.Append("h\n");
		}
		Fill(brush, text.ToString(), path.GetBounds());
	}

	public void FillEllipse(Brush2 brush, RectangleF rect)
	{
		Fill(brush, Ellipse(rect), rect);
	}

	public void DrawEllipse(Canvas pen, RectangleF rect)
	{
		Stroke(pen, Ellipse(rect));
	}

	/// <summary>
	/// An arc of the ellipse in rect, from start degrees through sweep degrees, clockwise.
	/// </summary>
	public void DrawArc(Canvas pen, RectangleF rect, float start, float sweep)
	{
		float cx = rect.X + rect.Width / 2f, cy = rect.Y + rect.Height / 2f;
		float rx = rect.Width / 2f, ry = rect.Height / 2f;
		int segments = Math.Max(1, (int)Math.Ceiling(Math.Abs(sweep) / 90f));
		float step = sweep / segments;
		StringBuilder path = new StringBuilder();
		for (int i = 0; i < segments; i++)
		{
			double a1 = (start + i * step) * Math.PI / 180.0;
			double a2 = (start + (i + 1) * step) * Math.PI / 180.0;
			double k = 4.0 / 3.0 * Math.Tan((a2 - a1) / 4.0);
			PointF p1 = new PointF(cx + rx * (float)Math.Cos(a1), cy + ry * (float)Math.Sin(a1));
			PointF p2 = new PointF(cx + rx * (float)Math.Cos(a2), cy + ry * (float)Math.Sin(a2));
			PointF c1 = new PointF(p1.X - rx * (float)(k * Math.Sin(a1)), p1.Y + ry * (float)(k * Math.Cos(a1)));
			PointF c2 = new PointF(p2.X + rx * (float)(k * Math.Sin(a2)), p2.Y - ry * (float)(k * Math.Cos(a2)));
			if (i == 0)
			{
				path.Append(N(X(p1.X)) + " " + N(Y(p1.Y)) + " m\n");
			}
			path.Append(Curve(c1, c2, p2));
		}
		Stroke(pen, path.ToString());
	}

	private string Ellipse(RectangleF r)
	{
		float cx = r.X + r.Width / 2f, cy = r.Y + r.Height / 2f, rx = r.Width / 2f, ry = r.Height / 2f;
		const float k = 0.5523f;
		StringBuilder path = new StringBuilder();
		path.Append(N(X(cx + rx)) + " " + N(Y(cy)) + " m\n");
		path.Append(Curve(new PointF(cx + rx, cy + ry * k), new PointF(cx + rx * k, cy + ry), new PointF(cx, cy + ry)));
		path.Append(Curve(new PointF(cx - rx * k, cy + ry), new PointF(cx - rx, cy + ry * k), new PointF(cx - rx, cy)));
		path.Append(Curve(new PointF(cx - rx, cy - ry * k), new PointF(cx - rx * k, cy - ry), new PointF(cx, cy - ry)));
		path.Append(Curve(new PointF(cx + rx * k, cy - ry), new PointF(cx + rx, cy - ry * k), new PointF(cx + rx, cy)));
		return path.Append("h\n").ToString();
	}

	private void Stroke(Canvas pen, string path)
	{
		if (pen == null)
		{
			return;
		}
		Write("q\n" + pen.Operators(this) + path + "S\nQ\n");
	}

	private void Fill(Brush2 brush, string path, RectangleF bounds)
	{
		if (brush == null)
		{
			return;
		}
		Write("q\n" + brush.FillOperators(this, bounds) + path + "f\nQ\n");
	}

	// Images and forms

	/// <summary>
	/// Draws an image at its size in points.
	/// </summary>
	public void DrawImage(PdfImageObject image, float x, float y)
	{
		SizeF dimension = image.GetPhysicalSize();
		DrawImage(image, x, y, dimension.Width, dimension.Height);
	}

	public void DrawImage(PdfImageObject image, float x, float y, float width, float height)
	{
		string name = AddResource("XObject", "I", image);
		Write("q " + N(width) + " 0 0 " + N(height) + " " + N(X(x)) + " " + N(Y(y + height)) + " cm /" + name + " Do Q\n");
	}

	/// <summary>
	/// Draws a form XObject at its own size.
	/// </summary>
	public void DrawDrawable(Drawable template, PointF location)
	{
		DrawTemplate(template, location, template.GetSize());
	}

	public void DrawDrawable(Drawable template, PointF location, SizeF size)
	{
		DrawTemplate(template, location, size);
	}

	/// <summary>
	/// Draws a form XObject into bounds.
	/// </summary>
	public void DrawTemplate(Drawable template, RectangleF bounds)
	{
		DrawTemplate(template, bounds.Location, bounds.Size);
	}

	/// <summary>
	/// Draws a form XObject scaled to size, its top left at location.
	/// </summary>
	public void DrawTemplate(Drawable template, PointF location, SizeF size)
	{
		SizeF own = template.GetSize();
		float sx = own.Width == 0f ? 1f : size.Width / own.Width;
		float sy = own.Height == 0f ? 1f : size.Height / own.Height;
		string name = AddResource("XObject", "X", template);
		Write("q " + N(sx) + " 0 0 " + N(sy) + " " + N(X(location.X)) + " " + N(Y(location.Y + size.Height)) + " cm /" + name + " Do Q\n");
	}

	// Text

	/// <summary>
	/// Draws one line of text with its top left at location.
	/// </summary>
	public void DrawString(string text, Font font, Brush2 brush, PointF location)
	{
		DrawString(text, font, null, brush, location);
	}

	public void DrawString(string text, Font font, Canvas pen, Brush2 brush, PointF location)
	{
		ShowLines(new string[] { text }, font, pen, brush, new RectangleF(location, SizeF.Empty), null, float.MaxValue);
	}

	/// <summary>
	/// Draws text in a rectangle, wrapped to its width when it has one, and aligned as format says.
	/// </summary>
	public void DrawString(string text, Font font, Canvas pen, Brush2 brush, RectangleF rect, StringFormat format)
	{
		font = font ?? Document.GetDefaultFont();
		List<string> lines = TextMeasurer.BreakLines(text ?? string.Empty, font, format, rect.Width > 0f && (format == null || format.WordWrap) ? rect.Width : float.MaxValue);
		ShowLines(lines.ToArray(), font, pen, brush, rect, format, float.MaxValue);
	}

	public void DrawString(string text, Font font, Brush2 brush, RectangleF rect, StringFormat format)
	{
		DrawString(text, font, null, brush, rect, format);
	}

	/// <summary>
	/// Draws the lines a TextMeasurer laid out in rect, the same way ResolveStringLocated places
	/// them.
	/// </summary>
	public void MeasureText(StringResult result, Font font, float horizontalScale, float characterSpacing, RectangleF rect, StringFormat format)
	{
		StringFormat used = format == null ? new StringFormat() : (StringFormat)format.Clone();
		if (characterSpacing != 0f)
		{
			used.CharacterSpacing = characterSpacing;
		}
		used.HorizontalScale = horizontalScale;
		Canvas pen = format == null ? null : format.Pen;
		Brush2 brush = format == null ? null : format.Brush;
		ShowLines(result.Lines.ToArray(), font, pen, brush, new RectangleF(rect.Location, new SizeF(rect.Width, result.Size.Height)), used, float.MaxValue);
		result.IsFinished = true;
	}

	/// <summary>
	/// The bounds of line index of a laid-out result: where it starts, its width and height.
	/// </summary>
	public RectangleF ResolveStringLocated(int index, StringResult result, Font font, RectangleF rect, StringFormat format)
	{
		float lineHeight = TextMeasurer.LineHeight(font, format);
		float width = index < result.Lines.Count ? TextMeasurer.Width(result.Lines[index], font, format) : 0f;
		return new RectangleF(rect.X, rect.Y + index * lineHeight, width, lineHeight);
	}

	private void ShowLines(string[] lines, Font font, Canvas pen, Brush2 brush, RectangleF rect, StringFormat format, float limit)
	{
		if (lines.Length == 0)
		{
			return;
		}
		font = font ?? Document.GetDefaultFont();
		float lineHeight = TextMeasurer.LineHeight(font, format);
		float total = lineHeight * lines.Length;
		float top = rect.Y;
		if (format != null && rect.Height > 0f)
		{
			if (format.LineAlignment == Quality.Center)
			{
				top += (rect.Height - total) / 2f;
			}
			else if (format.LineAlignment == Quality.Bottom)
			{
				top += rect.Height - total;
			}
		}
		if (format != null)
		{
			top += format.OffsetY;
		}
		string fontName = AddResource("Font", "F", font.GetFontObject());
		StringBuilder text = new StringBuilder("q\n");
		if (format != null && !format.NoClip && rect.Width > 0f && rect.Height > 0f)
		{
			text.Append(Rect(new RectangleF(rect.X, rect.Y, rect.Width, Math.Max(rect.Height, total))) + "W n\n");
		}
		int mode = pen != null && brush != null ? 2 : pen != null ? 1 : 0;
		text.Append(brush != null ? brush.FillOperators(this, rect) : pen == null ? "0 g\n" : string.Empty);
		if (pen != null)
		{
			text.Append(pen.Operators(this));
		}
		text.Append("BT\n/" + fontName + " " + N(font.Size()) + " Tf\n" + mode + " Tr\n");
		float characterSpacing = format == null ? 0f : format.CharacterSpacing;
		float wordSpacing = format == null ? 0f : format.WordSpacing;
		float scale = format == null || format.HorizontalScale <= 0f ? 100f : format.HorizontalScale;
		text.Append(N(characterSpacing) + " Tc " + N(scale) + " Tz\n");
		float ascent = font.Ascent();
		for (int i = 0; i < lines.Length; i++)
		{
			string line = lines[i];
			if (format != null && format.RightToLeft)
			{
				char[] reversed = line.ToCharArray();
				Array.Reverse(reversed);
				line = new string(reversed);
			}
			float width = TextMeasurer.Width(line, font, format);
			float x = rect.X + (i == 0 && format != null ? format.FirstLineIndent : 0f);
			BorderSide alignment = format == null ? BorderSide.Left : format.Alignment;
			if (format != null && format.RightToLeft && alignment == BorderSide.Left)
			{
				alignment = BorderSide.Right;
			}
			float spacing = wordSpacing;
			if (rect.Width > 0f)
			{
				if (alignment == BorderSide.Center)
				{
					x += (rect.Width - width) / 2f;
				}
				else if (alignment == BorderSide.Right)
				{
					x += rect.Width - width;
				}
				else if (alignment == BorderSide.Justify && i < lines.Length - 1)
				{
					int spaces = line.Split(' ').Length - 1;
					if (spaces > 0 && font.IsSingleByte())
					{
						spacing += (rect.Width - width) / spaces;
					}
				}
			}
			float baseline = top + i * lineHeight + ascent;
			text.Append(N(spacing) + " Tw\n");
			text.Append("1 0 0 1 " + N(X(x)) + " " + N(Y(baseline)) + " Tm\n");
			text.Append(font.EncodeForShow(line)).Append(" Tj\n");
		}
		text.Append("ET\n");
		if (font.Style() != FontStyleFlags.Regular && ((font.Style() & (FontStyleFlags.Underline | FontStyleFlags.Strikeout)) != 0))
		{
			text.Append(brush != null ? string.Empty : "0 g\n");
			for (int i = 0; i < lines.Length; i++)
			{
				float width = TextMeasurer.Width(lines[i], font, format);
				float baseline = top + i * lineHeight + ascent;
				float thickness = Math.Max(0.5f, font.Size() / 18f);
				if ((font.Style() & FontStyleFlags.Underline) != 0)
				{
					text.Append(Rect(new RectangleF(rect.X, baseline + thickness, width, thickness)) + "f\n");
				}
				if ((font.Style() & FontStyleFlags.Strikeout) != 0)
				{
					text.Append(Rect(new RectangleF(rect.X, baseline - ascent / 3f, width, thickness)) + "f\n");
				}
			}
		}
		text.Append("Q\n");
		Write(text.ToString());
	}
}

/// <summary>
/// A saved graphics state of a PageContext2.
/// </summary>
internal class SavedGraphicsState
{
	internal int Depth;

	internal SavedGraphicsState Clone()
	{
		return (SavedGraphicsState)MemberwiseClone();
	}
}

/// <summary>
/// A path of closed figures, each a polygon.
/// </summary>
internal class PolygonPath
{
	private List<PointF[]> figures = new List<PointF[]>();

	/// <summary>
	/// Adds a polygon.
	/// </summary>
	public void AddPolygon(PointF[] points)
	{
		figures.Add((PointF[])points.Clone());
	}

	internal List<PointF[]> Figures
	{
		get { return figures; }
	}

	internal RectangleF GetBounds()
	{
		float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
		foreach (PointF[] figure in figures)
		{
			foreach (PointF point in figure)
			{
				left = Math.Min(left, point.X);
				top = Math.Min(top, point.Y);
				right = Math.Max(right, point.X);
				bottom = Math.Max(bottom, point.Y);
			}
		}
		return left > right ? RectangleF.Empty : RectangleF.FromLTRB(left, top, right, bottom);
	}
}

/// <summary>
/// A form XObject: content drawn once and placed on pages, at any size.
/// </summary>
internal class Drawable : IColorSpace
{
	private SizeF size;
	private ContentStream stream = new ContentStream();
	private PdfDictionary resources = new PdfDictionary();
	private PageContext2 graphics;
	private RectangleF box;

	public Drawable() : this(SizeF.Empty)
	{
	}

	public Drawable(float width, float height) : this(new SizeF(width, height))
	{
	}

	public Drawable(SizeF size)
	{
		this.size = size;
		box = new RectangleF(PointF.Empty, size);
	}

	public PageContext2 GetGraphics()
	{
		if (graphics == null)
		{
			graphics = new PageContext2(this, stream);
		}
		return graphics;
	}

	public SizeF GetSize()
	{
		return size;
	}

	public void SetSize(SizeF value)
	{
		size = value;
		box = new RectangleF(box.Location, value);
	}

	public float GetWidth()
	{
		return size.Width;
	}

	public float GetHeight()
	{
		return size.Height;
	}

	/// <summary>
	/// Drops what was drawn.
	/// </summary>
	public void Clear()
	{
		stream.ResetData();
		resources = new PdfDictionary();
		graphics = null;
	}

	internal PdfDictionary Resources()
	{
		return resources;
	}

	/// <summary>
	/// Takes existing content: a page's decoded content and resources, and its MediaBox as the
	/// bounding box.
	/// </summary>
	internal void SetContent(byte[] content, PdfDictionary pageResources, RectangleF mediaBox)
	{
		stream.SetData(content);
		resources = pageResources ?? new PdfDictionary();
		box = mediaBox;
		size = mediaBox.Size;
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		stream.SetName("Type", "XObject");
		stream.SetName("Subtype", "Form");
		stream.Set("BBox", new PdfArray(new float[] { box.X, box.Y, box.X + size.Width, box.Y + size.Height }));
		if (box.X != 0f || box.Y != 0f)
		{
			stream.Set("Matrix", new PdfArray(new float[] { 1f, 0f, 0f, 1f, -box.X, -box.Y }));
		}
		stream.Set("Resources", resources);
		return stream;
	}
}
