/*
 * Draws field-style boxes onto a PageContext2 from a DrawContext: text boxes, check marks, round
 * symbols, labels and item lists. Each public method works in the same order: fill the background,
 * draw the border with DrawBorder, add bevel bands chosen by the ButtonKind in Anchor, then draw
 * the text or symbol. The pressed states DownOn and DownOff swap the light and dark bevel brushes.
 * Pens are cached by colour and width, and the fixed brushes and the centred format are created on
 * first use. All of this shared static state is guarded by a lock on penCache.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

internal class Renderer
{
	private static void DrawBorder(PageContext2 g, RectangleF bounds, Canvas pen, ButtonKind style, int width)
	{
		// Nothing is drawn for a null pen, a width of zero or less, or a pen whose colour is
		// empty.
		if (pen == null || width <= 0)
		{
			return;
		}
		if (pen.GetColor().IsEmpty)
		{
			return;
		}
		// Underline draws one line along the bottom, raised by half the stroke width so the stroke
		// stays inside the bounds.
		if (style == ButtonKind.Underline)
		{
			g.DrawLine(pen, bounds.X, bounds.Y + bounds.Height - width / 2f, bounds.X + bounds.Width, bounds.Y + bounds.Height - width / 2f);
			return;
		}
		// Other styles draw a rectangle inset by half the width, so the stroke's outer edge meets
		// the bounds: bounds 0,0,100,20 with width 2 give 1,1,98,18.
		RectangleF rect = new RectangleF(bounds.X + width / 2f, bounds.Y + width / 2f, bounds.Width - width, bounds.Height - width);
		g.DrawRectangle(pen, rect);
	}

	public static void DrawText(PageContext2 g, DrawContext paintParams, string text, Font font, StringFormat format)
	{
		if (g == null)
		{
			throw new ArgumentNullException("g");
		}
		if (paintParams == null)
		{
			throw new ArgumentNullException("paintParams");
		}
		if (text == null)
		{
			throw new ArgumentNullException("text");
		}
		if (font == null)
		{
			throw new ArgumentNullException("font");
		}
		Renderer.DrawBackgroundAndBorder(g, paintParams);
		// The string is laid out in the full bounds, not in the area inside the border or bevel.
		g.DrawString(text, font, paintParams.ParentRegion, new RectangleF(new PointF(paintParams.Bounds.X, paintParams.Bounds.Y), paintParams.Bounds.Size), format);
	}

	public static void DrawCheckBox(PageContext2 g, DrawContext paintParams, string checkSymbol, Alignment2 state)
	{
		// With no font given, the checked states use a ZapfDingbats font sized from the box
		// height.
		Renderer.DrawCheckBoxWithFont(g, paintParams, checkSymbol, state, null);
	}

	public static void DrawCheckBoxWithFont(PageContext2 g, DrawContext paintParams, string checkSymbol, Alignment2 state, Font font)
	{
		if (g == null)
		{
			throw new ArgumentNullException("g");
		}
		if (paintParams == null)
		{
			throw new ArgumentNullException("paintParams");
		}
		if (checkSymbol == null)
		{
			throw new ArgumentNullException("checkSymbol");
		}
		// Unpressed states fill with Region. Pressed states fill with SourceRegion, except Beveled
		// and Underline boxes, which keep Region.
		switch (state)
		{
		case Alignment2.Off:
		case Alignment2.On:
			g.FillRectangle(paintParams.Region, paintParams.Bounds);
			break;
		case Alignment2.DownOff:
		case Alignment2.DownOn:
			if (paintParams.Anchor == ButtonKind.Beveled || paintParams.Anchor == ButtonKind.Underline)
			{
				g.FillRectangle(paintParams.Region, paintParams.Bounds);
				break;
			}
			g.FillRectangle(paintParams.SourceRegion, paintParams.Bounds);
			break;
		}
		Renderer.DrawBorder(g, paintParams.Bounds, paintParams.Canvas, paintParams.Anchor, paintParams.Zoom);
		// Pressed boxes swap the unpressed bevel brushes. Beveled gets SourceRegion top-left and
		// white bottom-right, and Inset gets black and white instead of gray and silver. Other
		// anchor kinds get no bevel.
		if (state == Alignment2.DownOn || state == Alignment2.DownOff)
		{
			switch (paintParams.Anchor)
			{
			case ButtonKind.Beveled:
				Renderer.DrawTopLeftBevel(g, paintParams.Bounds, paintParams.Zoom, paintParams.SourceRegion);
				Renderer.DrawBottomRightBevel(g, paintParams.Bounds, paintParams.Zoom, Renderer.WhiteBrush);
				break;
			case ButtonKind.Inset:
				Renderer.DrawTopLeftBevel(g, paintParams.Bounds, paintParams.Zoom, Renderer.BlackBrush);
				Renderer.DrawBottomRightBevel(g, paintParams.Bounds, paintParams.Zoom, Renderer.WhiteBrush);
				break;
			}
		}
		else
		{
			switch (paintParams.Anchor)
			{
			case ButtonKind.Beveled:
				Renderer.DrawTopLeftBevel(g, paintParams.Bounds, paintParams.Zoom, Renderer.WhiteBrush);
				Renderer.DrawBottomRightBevel(g, paintParams.Bounds, paintParams.Zoom, paintParams.SourceRegion);
				break;
			case ButtonKind.Inset:
				Renderer.DrawTopLeftBevel(g, paintParams.Bounds, paintParams.Zoom, Renderer.GrayBrush);
				Renderer.DrawBottomRightBevel(g, paintParams.Bounds, paintParams.Zoom, Renderer.SilverBrush);
				break;
			}
		}
		// Only On and DownOn draw the symbol; Off and DownOff leave the box empty.
		switch (state)
		{
		case Alignment2.On:
		{
			if (font == null)
			{
				RectangleF bounds = paintParams.Bounds;
				// The default symbol size is 40% of the box height, truncated to an integer: a
				// height of 25 gives 10.
				int size = (int)(bounds.Height * 0.4);
				font = new FontStyle(BlendMode.ZapfDingbats, (float)size);
			}
			g.DrawString(checkSymbol, font, paintParams.ParentRegion, paintParams.Bounds, Renderer.CenteredFormat);
			break;
		}
		case Alignment2.DownOff:
			break;
		case Alignment2.DownOn:
		{
			if (font == null)
			{
				RectangleF bounds = paintParams.Bounds;
				int size = (int)(bounds.Height * 0.4);
				font = new FontStyle(BlendMode.ZapfDingbats, (float)size);
			}
			g.DrawString(checkSymbol, font, paintParams.ParentRegion, paintParams.Bounds, Renderer.CenteredFormat);
			break;
		}
		}
	}

	public static void DrawFrame(PageContext2 g, DrawContext paintParams)
	{
		if (g == null)
		{
			throw new ArgumentNullException("g");
		}
		if (paintParams == null)
		{
			throw new ArgumentNullException("paintParams");
		}
		Renderer.DrawBackgroundAndBorder(g, paintParams);
	}

	private static void DrawTopLeftBevel(PageContext2 g, RectangleF bounds, int width, Brush2 brush)
	{
		// Fills an L-shaped band along the left and top edges, lying between insets of width and
		// 2·width. For bounds 0,0,100,20 and width 1 the points are (1,1), (1,19), (2,18), (2,2),
		// (98,2) and (99,1).
		PolygonPath path = new PolygonPath();
		PointF[] points = new PointF[6];
		points[0] = new PointF(bounds.X + width, bounds.Y + width);
		points[1] = new PointF(bounds.X + width, bounds.Bottom - width);
		points[2] = new PointF(bounds.X + 2f * width, bounds.Bottom - 2f * width);
		points[3] = new PointF(bounds.X + 2f * width, bounds.Y + 2f * width);
		points[4] = new PointF(bounds.Right - 2f * width, bounds.Y + 2f * width);
		points[5] = new PointF(bounds.Right - width, bounds.Y + width);
		path.AddPolygon(points);
		g.FillPolygon(brush, path);
	}

	public static void DrawItemList(PageContext2 g, DrawContext paintParams, OptionList items, int selectedIndex, Font font, StringFormat format)
	{
		if (g == null)
		{
			throw new ArgumentNullException("g");
		}
		if (paintParams == null)
		{
			throw new ArgumentNullException("paintParams");
		}
		if (items == null)
		{
			throw new ArgumentNullException("items");
		}
		if (font == null)
		{
			throw new ArgumentNullException("font");
		}
		Renderer.DrawBackgroundAndBorder(g, paintParams);
		// Every item is drawn in turn, with no check against the box height; the clip set for each
		// row limits what shows.
		for (int i = 0; i < items.Count; i++)
		{
			OptionItem item = items.GetItem(i);
			PointF location = PointF.Empty;
			float borderWidth = paintParams.Zoom;
			float doubleBorder = 2f * borderWidth;
			// Beveled and Inset boxes have bevel bands inside the border, so their rows start
			// further in: X is 4·border instead of 2·border.
			bool beveled = paintParams.Anchor == ButtonKind.Inset || paintParams.Anchor == ButtonKind.Beveled;
			if (beveled)
			{
				location.X = 2f * doubleBorder;
				// Row i sits at (i+2)·border + i·font.Size(): border 1, Size() 10 and i 2 give 24. The
				// non-beveled form uses i+1.
				location.Y = (i + 2) * borderWidth + font.Size() * i;
			}
			else
			{
				location.X = doubleBorder;
				location.Y = (i + 1) * borderWidth + font.Size() * i;
			}
			Brush2 brush = paintParams.ParentRegion;
			RectangleF bounds = paintParams.Bounds;
			float width = bounds.Width - doubleBorder;
			RectangleF clip = bounds;
			if (beveled)
			{
				// The clip's bottom is pulled up by the border, or by twice the border with a
				// bevel, so text does not paint over it.
				clip.Height -= doubleBorder;
			}
			else
			{
				clip.Height -= borderWidth;
			}
			g.SetClip(clip, EncodingKind.Replace);
			// The selected row gets a highlight rectangle one font height tall, and its text
			// switches from ParentRegion to a second fixed colour. A selectedIndex outside
			// 0..Count-1 highlights nothing.
			if (i == selectedIndex)
			{
				float x = bounds.X + borderWidth;
				if (beveled)
				{
					x += borderWidth;
					width -= doubleBorder;
				}
				brush = new ImmutableColorBrush(new RgbColor(byte.MaxValue, 51, 153, byte.MaxValue));
				g.FillRectangle(brush, x, location.Y, width, font.Height());
				brush = new ImmutableColorBrush(new RgbColor(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
			}
			// item.GetText() is preferred, and item.GetValue() is used when it is null.
			string text = (item.GetText() != null) ? item.GetText() : item.GetValue();
			// The text width is what is left after the left inset: box width 100 and border 1, not
			// beveled, give width 98 and X 2, so the text gets 96.
			RectangleF rect = new RectangleF(location.X, location.Y, width - location.X, font.Height());
			g.DrawString(text, font, brush, rect, format);
		}
	}

	public static void DrawLabel(PageContext2 g, DrawContext paintParams, string text, Font font, StringFormat format)
	{
		if (g == null)
		{
			throw new ArgumentNullException("g");
		}
		if (paintParams == null)
		{
			throw new ArgumentNullException("paintParams");
		}
		if (text == null)
		{
			throw new ArgumentNullException("text");
		}
		if (font == null)
		{
			throw new ArgumentNullException("font");
		}
		// Inset labels fill with SourceRegion; all other kinds fill with Region.
		if (paintParams.Anchor == ButtonKind.Inset)
		{
			g.FillRectangle(paintParams.SourceRegion, paintParams.Bounds);
		}
		else
		{
			g.FillRectangle(paintParams.Region, paintParams.Bounds);
		}
		Renderer.DrawBorder(g, paintParams.Bounds, paintParams.Canvas, paintParams.Anchor, paintParams.Zoom);
		// The text starts at (Zoom, Zoom), not at the bounds origin, and is the bounds size less
		// one Zoom in each direction.
		RectangleF rect = new RectangleF(paintParams.Zoom, paintParams.Zoom, paintParams.Bounds.Size.Width - paintParams.Zoom, paintParams.Bounds.Size.Height - paintParams.Zoom);
		g.DrawString(text, font, paintParams.ParentRegion, rect, format);
		// The bevel is drawn after the text, so it paints over any text that reaches the edges.
		// For anchors other than Beveled and Inset, only the top-left band is drawn, in
		// SourceRegion.
		switch (paintParams.Anchor)
		{
		case ButtonKind.Beveled:
			Renderer.DrawTopLeftBevel(g, paintParams.Bounds, paintParams.Zoom, paintParams.SourceRegion);
			Renderer.DrawBottomRightBevel(g, paintParams.Bounds, paintParams.Zoom, Renderer.WhiteBrush);
			break;
		case ButtonKind.Inset:
			Renderer.DrawTopLeftBevel(g, paintParams.Bounds, paintParams.Zoom, Renderer.GrayBrush);
			Renderer.DrawBottomRightBevel(g, paintParams.Bounds, paintParams.Zoom, Renderer.SilverBrush);
			break;
		default:
			Renderer.DrawTopLeftBevel(g, paintParams.Bounds, paintParams.Zoom, paintParams.SourceRegion);
			break;
		}
	}

	public static void DrawSymbolLabel(PageContext2 g, DrawContext paintParams, string text, Alignment2 state)
	{
		// Round form of the check box: the same fill rule, an ellipse border, arc bevels, and a
		// ZapfDingbats symbol for On and DownOn. No argument is checked for null here.
		switch (state)
		{
		case Alignment2.Off:
		case Alignment2.On:
			g.FillEllipse(paintParams.Region, paintParams.Bounds);
			break;
		case Alignment2.DownOff:
		case Alignment2.DownOn:
			if (paintParams.Anchor == ButtonKind.Beveled || paintParams.Anchor == ButtonKind.Underline)
			{
				g.FillEllipse(paintParams.Region, paintParams.Bounds);
			}
			else
			{
				g.FillEllipse(paintParams.SourceRegion, paintParams.Bounds);
			}
			break;
		}
		Renderer.DrawEllipseBorder(g, paintParams.Bounds, paintParams.Canvas, paintParams.Zoom);
		Renderer.DrawRoundBevel(g, paintParams, state);
		switch (state)
		{
		case Alignment2.On:
		{
			float size = 0f;
			switch (paintParams.Anchor)
			{
			case ButtonKind.Beveled:
			case ButtonKind.Inset:
			{
				RectangleF bounds = paintParams.Bounds;
				// Beveled and Inset leave room for the bevel with (height − 4·zoom)/1.5, and other
				// kinds use (height − 2·zoom)/1.5. Height 20 and zoom 1 give 16/1.5 ≈ 10.67 when
				// beveled and 12 otherwise.
				size = (bounds.Height - 4f * paintParams.Zoom) / 1.5f;
				break;
			}
			default:
				size = (paintParams.Bounds.Height - 2f * paintParams.Zoom) / 1.5f;
				break;
			}
			// Empty bounds force the size to 0, so a positive zoom cannot turn into a negative
			// font size.
			if (paintParams.Bounds == RectangleF.Empty)
			{
				size = 0f;
			}
			Font font = new FontStyle(BlendMode.ZapfDingbats, size);
			g.DrawString(text, font, paintParams.ParentRegion, paintParams.Bounds, Renderer.CenteredFormat);
			break;
		}
		case Alignment2.DownOn:
		{
			float size = 0f;
			switch (paintParams.Anchor)
			{
			case ButtonKind.Beveled:
			case ButtonKind.Inset:
			{
				RectangleF bounds = paintParams.Bounds;
				size = (bounds.Height - 4f * paintParams.Zoom) / 1.5f;
				break;
			}
			default:
				size = (paintParams.Bounds.Height - 2f * paintParams.Zoom) / 1.5f;
				break;
			}
			if (paintParams.Bounds == RectangleF.Empty)
			{
				size = 0f;
			}
			Font font = new FontStyle(BlendMode.ZapfDingbats, size);
			g.DrawString(text, font, paintParams.ParentRegion, paintParams.Bounds, Renderer.CenteredFormat);
			break;
		}
		}
	}

	/// <summary>
	/// Shared first step of DrawText, DrawFrame, DrawItemList, DrawInset and DrawInsetText: fill,
	/// border, then the unpressed bevel. That is white and SourceRegion for Beveled, and gray and
	/// silver for Inset; other anchors get no bevel.
	/// </summary>
	private static void DrawBackgroundAndBorder(PageContext2 g, DrawContext paintParams)
	{
		g.FillRectangle(paintParams.Region, paintParams.Bounds);
		Renderer.DrawBorder(g, paintParams.Bounds, paintParams.Canvas, paintParams.Anchor, paintParams.Zoom);
		switch (paintParams.Anchor)
		{
		case ButtonKind.Beveled:
			Renderer.DrawTopLeftBevel(g, paintParams.Bounds, paintParams.Zoom, Renderer.WhiteBrush);
			Renderer.DrawBottomRightBevel(g, paintParams.Bounds, paintParams.Zoom, paintParams.SourceRegion);
			break;
		case ButtonKind.Inset:
			Renderer.DrawTopLeftBevel(g, paintParams.Bounds, paintParams.Zoom, Renderer.GrayBrush);
			Renderer.DrawBottomRightBevel(g, paintParams.Bounds, paintParams.Zoom, Renderer.SilverBrush);
			break;
		}
	}

	private static void DrawBottomRightBevel(PageContext2 g, RectangleF bounds, int width, Brush2 brush)
	{
		PolygonPath path = new PolygonPath();
		PointF[] points = new PointF[6];
		// Mirror of the top-left band, along the bottom and right edges. For bounds 0,0,100,20 and
		// width 1 the points are (1,19), (2,18), (98,18), (98,2), (99,1) and (99,19).
		points[0] = new PointF(bounds.X + width, bounds.Bottom - width);
		points[1] = new PointF(bounds.X + 2f * width, bounds.Bottom - 2f * width);
		points[2] = new PointF(bounds.Right - 2f * width, bounds.Bottom - 2f * width);
		points[3] = new PointF(bounds.Right - 2f * width, bounds.Y + 2f * width);
		points[4] = new PointF(bounds.X + bounds.Width - width, bounds.Y + width);
		points[5] = new PointF(bounds.Right - width, bounds.Bottom - width);
		path.AddPolygon(points);
		g.FillPolygon(brush, path);
	}

	private static void DrawEllipseBorder(PageContext2 g, RectangleF bounds, Canvas pen, int width)
	{
		RectangleF rect = bounds;
		// Empty bounds draw nothing; otherwise the ellipse is inset by half the pen width, as in
		// DrawBorder.
		if (rect != RectangleF.Empty)
		{
			rect = new RectangleF(bounds.X + width / 2f, bounds.Y + width / 2f, bounds.Width - width, bounds.Height - width);
			g.DrawEllipse(pen, rect);
		}
	}

	private static void DrawRoundBevel(PageContext2 g, DrawContext paintParams, Alignment2 state)
	{
		float width = paintParams.Zoom;
		RectangleF rect = paintParams.Bounds;
		// The arcs run 1.5 widths inside the bounds, in the middle of the band between one and two
		// widths from the edge.
		rect.Inflate(-1.5f * width, -1.5f * width);
		Canvas upperPen = null;
		Canvas lowerPen = null;
		// SourceRegion must be an ImmutableColorBrush; any other brush type makes this cast throw
		// an InvalidCastException.
		ImmutableColorBrush brush = (ImmutableColorBrush)paintParams.SourceRegion;
		RgbColor color = brush.GetColor();
		switch (paintParams.Anchor)
		{
		case ButtonKind.Beveled:
			switch (state)
			{
			case Alignment2.Off:
			case Alignment2.On:
				upperPen = Renderer.GetPen(new RgbColor(byte.MaxValue, byte.MaxValue, byte.MaxValue), width);
				lowerPen = Renderer.GetPen(color, width);
				break;
			case Alignment2.DownOff:
			case Alignment2.DownOn:
				upperPen = Renderer.GetPen(color, width);
				lowerPen = Renderer.GetPen(new RgbColor(byte.MaxValue, byte.MaxValue, byte.MaxValue), width);
				break;
			}
			break;
		case ButtonKind.Inset:
			switch (state)
			{
			case Alignment2.Off:
			case Alignment2.On:
				// Inset uses two fixed colours when unpressed and one fixed colour for both arcs
				// when pressed.
				upperPen = Renderer.GetPen(new RgbColor(byte.MaxValue, 128, 128, 128), width);
				lowerPen = Renderer.GetPen(new RgbColor(byte.MaxValue, 192, 192, 192), width);
				break;
			case Alignment2.DownOff:
			case Alignment2.DownOn:
				upperPen = Renderer.GetPen(new RgbColor(0, 0, 0), width);
				lowerPen = Renderer.GetPen(new RgbColor(0, 0, 0), width);
				break;
			}
			break;
		}
		// Anchor kinds other than Beveled and Inset leave both pens null, so no arc is drawn.
		if (upperPen != null && lowerPen != null)
		{
			// The upper arc sweeps 180° from 135° and the lower arc sweeps 180° from −45°,
			// splitting the ring along a diagonal into two halves.
			g.DrawArc(upperPen, rect, 135f, 180f);
			g.DrawArc(lowerPen, rect, -45f, 180f);
		}
	}

	public static void DrawInset(PageContext2 g, DrawContext paintParams)
	{
		if (g == null)
		{
			throw new ArgumentNullException("g");
		}
		if (paintParams == null)
		{
			throw new ArgumentNullException("paintParams");
		}
		Renderer.DrawBackgroundAndBorder(g, paintParams);
	}

	public static void DrawInsetText(PageContext2 g, DrawContext paintParams, string text, Font font, StringFormat format)
	{
		if (g == null)
		{
			throw new ArgumentNullException("g");
		}
		if (paintParams == null)
		{
			throw new ArgumentNullException("paintParams");
		}
		if (text == null)
		{
			throw new ArgumentNullException("text");
		}
		if (font == null)
		{
			throw new ArgumentNullException("font");
		}
		Renderer.DrawBackgroundAndBorder(g, paintParams);
		// The horizontal padding clears the border and bevel: width 100 and zoom 1 give X + 4 and
		// width 92 when beveled or inset, and X + 2 and width 96 otherwise.
		RectangleF rect = paintParams.Bounds;
		if (paintParams.Anchor == ButtonKind.Beveled || paintParams.Anchor == ButtonKind.Inset)
		{
			rect.X += 4f * paintParams.Zoom;
			rect.Width -= 8f * paintParams.Zoom;
		}
		else
		{
			rect.X += 2f * paintParams.Zoom;
			rect.Width -= 4f * paintParams.Zoom;
		}
		bool unrotated = false;
		// Text is rotated only when there is a current page whose dictionary has a Rotate entry
		// equal to 0 and Order is above zero. A page without a Rotate entry never rotates the
		// text.
		if (g.GetDrawable() != null && g.GetCurrentPage() != null)
		{
			unrotated = (g.GetCurrentPage().Dictionary.ContainsKey("Rotate") && (g.GetCurrentPage().Dictionary.Get("Rotate") as PdfInteger).IntValue() == 0);
		}
		if (paintParams.Order > 0 && unrotated)
		{
			SavedGraphicsState state = g.Save();
			float x = rect.X;
			// Maps the rectangle into the rotated frame by moving the origin and swapping width
			// and height: X 4, Y 0, W 92, H 20 becomes X −24, Y 4, W 20, H 92.
			rect.X = -(rect.X + rect.Height);
			rect.Y = x;
			float height = rect.Height;
			rect.Height = rect.Width;
			rect.Width = height;
			g.Rotate(-paintParams.Order);
			g.DrawString(text, font, paintParams.ParentRegion, rect, format);
			// The value taken from g.Save() before g.Rotate is handed back here after the text is drawn.
			g.Restore(state);
		}
		else
		{
			g.DrawString(text, font, paintParams.ParentRegion, rect, format);
		}
	}

	private static Canvas GetPen(RgbColor color, float width)
	{
		Dictionary<string, Canvas> dictionary;
		// The lock covers both the lookup and the insert, so concurrent callers do not race on the
		// dictionary or create two pens for one key.
		Monitor.Enter(dictionary = Renderer.penCache);
		try
		{
			// The key is the colour's string form followed by the width, so calls with an equal
			// colour and width share one Canvas.
			string key = string.Format("{0}{1}", color, width);
			Canvas pen = Renderer.penCache.ContainsKey(key) ? Renderer.penCache[key] : null;
			if (pen == null)
			{
				pen = new Canvas(color, width);
				Renderer.penCache[key] = pen;
			}
			return pen;
		}
		finally
		{
			Monitor.Exit(dictionary);
		}
	}

	/// <summary>
	/// The fixed brushes and the centred format are created once, on first read, under the same
	/// penCache lock as the pen cache.
	/// </summary>
	private static Brush2 BlackBrush
	{
		get
		{
			Dictionary<string, Canvas> dictionary;
			Monitor.Enter(dictionary = Renderer.penCache);
			try
			{
				if (Renderer.blackBrush == null)
				{
					Renderer.blackBrush = KnownBrushes.Black;
				}
				return Renderer.blackBrush;
			}
			finally
			{
				Monitor.Exit(dictionary);
			}
		}
	}

	private static StringFormat CenteredFormat
	{
		get
		{
			Dictionary<string, Canvas> dictionary;
			Monitor.Enter(dictionary = Renderer.penCache);
			try
			{
				if (Renderer.centeredFormat == null)
				{
					Renderer.centeredFormat = new StringFormat(BorderSide.Center, Quality.Center);
				}
				return Renderer.centeredFormat;
			}
			finally
			{
				Monitor.Exit(dictionary);
			}
		}
	}

	private static Brush2 GrayBrush
	{
		get
		{
			Dictionary<string, Canvas> dictionary;
			Monitor.Enter(dictionary = Renderer.penCache);
			try
			{
				if (Renderer.grayBrush == null)
				{
					Renderer.grayBrush = KnownBrushes.Gray;
				}
				return Renderer.grayBrush;
			}
			finally
			{
				Monitor.Exit(dictionary);
			}
		}
	}

	private static Brush2 SilverBrush
	{
		get
		{
			Dictionary<string, Canvas> dictionary;
			Monitor.Enter(dictionary = Renderer.penCache);
			try
			{
				if (Renderer.silverBrush == null)
				{
					Renderer.silverBrush = KnownBrushes.Silver;
				}
				return Renderer.silverBrush;
			}
			finally
			{
				Monitor.Exit(dictionary);
			}
		}
	}

	private static Brush2 WhiteBrush
	{
		get
		{
			Dictionary<string, Canvas> dictionary;
			Monitor.Enter(dictionary = Renderer.penCache);
			try
			{
				if (Renderer.whiteBrush == null)
				{
					Renderer.whiteBrush = KnownBrushes.White;
				}
				return Renderer.whiteBrush;
			}
			finally
			{
				Monitor.Exit(dictionary);
			}
		}
	}

	private static Brush2 blackBrush = null;

	private static StringFormat centeredFormat = null;

	private static Brush2 grayBrush = null;

	/// <summary>
	/// Cache of pens by colour and width; it is also the lock object for every lazily set static
	/// field here.
	/// </summary>
	private static Dictionary<string, Canvas> penCache = new Dictionary<string, Canvas>();

	private static Brush2 silverBrush = null;

	private static Brush2 whiteBrush = null;
}
