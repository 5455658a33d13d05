using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

/// <summary>
/// How text is placed in its rectangle: alignment, line alignment, spacing, first-line indent,
/// clipping and direction. The pen and brush of a text element ride along to the page.
/// </summary>
internal class StringFormat : ICloneable
{
	public StringFormat()
	{
		LineSpacing = 0f;
	}

	public StringFormat(BorderSide alignment, Quality lineAlignment)
	{
		Alignment = alignment;
		LineAlignment = lineAlignment;
	}

	public BorderSide Alignment { get; set; }

	public Quality LineAlignment { get; set; }

	public float CharacterSpacing { get; set; }

	public float WordSpacing { get; set; }

	/// <summary>
	/// Extra space between lines, in points.
	/// </summary>
	public float LineSpacing { get; set; }

	public float FirstLineIndent { get; set; }

	public bool NoClip { get; set; }

	public bool RightToLeft { get; set; }

	/// <summary>
	/// Whether text wraps at the width of its rectangle; true unless set off.
	/// </summary>
	internal bool WordWrap { get; set; } = true;

	/// <summary>
	/// Sets whether text wraps.
	/// </summary>
	internal void SetWordWrap(bool wrap)
	{
		WordWrap = wrap;
	}

	internal void SetAlignment(BorderSide alignment)
	{
		Alignment = alignment;
	}

	/// <summary>
	/// Sets the line alignment (High and Low are Top and Center).
	/// </summary>
	internal void SetQuality(Quality value)
	{
		LineAlignment = value;
	}

	public float OffsetY { get; set; }

	public float PageHeight { get; set; }

	internal float HorizontalScale { get; set; }

	internal Canvas Pen { get; set; }

	internal Brush2 Brush { get; set; }

	public object Clone()
	{
		return MemberwiseClone();
	}
}

/// <summary>
/// The lines of text that fit an area, what is left over, and per line its flags.
/// </summary>
internal class StringResult
{
	public List<string> Lines = new List<string>();
	public List<FontInfo> LineBreakData = new List<FontInfo>();
	public string RemainingText;
	public SizeF Size;
	public bool IsFinished;

	/// <summary>
	/// The number of lines laid out.
	/// </summary>
	public int AnchorIndex
	{
		get { return Lines.Count; }
	}
}

/// <summary>
/// Breaks text into lines that fit a width, word by word; a word longer than the width is cut.
/// </summary>
internal class TextMeasurer
{
	internal static float LineHeight(Font font, StringFormat format)
	{
		return font.Height() + (format == null ? 0f : format.LineSpacing);
	}

	internal static float Width(string line, Font font, StringFormat format)
	{
		float width = font.Width(line);
		if (format != null)
		{
			width += format.CharacterSpacing * line.Length;
			if (font.IsSingleByte())
			{
				width += format.WordSpacing * (line.Split(' ').Length - 1);
			}
			if (format.HorizontalScale > 0f)
			{
				width *= format.HorizontalScale / 100f;
			}
		}
		return width;
	}

	internal static List<string> BreakLines(string text, Font font, StringFormat format, float width)
	{
		List<string> lines = new List<string>();
		string rest;
		while (text.Length > 0 || lines.Count == 0)
		{
			lines.Add(NextLine(text, font, format, width, lines.Count == 0 && format != null ? format.FirstLineIndent : 0f, out rest));
			if (rest == null)
			{
				break;
			}
			text = rest;
		}
		return lines;
	}

	/// <summary>
	/// The next line of text; rest is what follows, or null at the end.
	/// </summary>
	private static string NextLine(string text, Font font, StringFormat format, float width, float indent, out string rest)
	{
		int newLine = text.IndexOf('\n');
		string paragraph = newLine >= 0 ? text.Substring(0, newLine).TrimEnd('\r') : text;
		string after = newLine >= 0 ? text.Substring(newLine + 1) : null;
		if (Width(paragraph, font, format) + indent <= width)
		{
			rest = after;
			return paragraph;
		}
		int end = 0;
		int lastBreak = -1;
		while (end < paragraph.Length)
		{
			if (Width(paragraph.Substring(0, end + 1), font, format) + indent > width)
			{
				break;
			}
			if (paragraph[end] == ' ')
			{
				lastBreak = end;
			}
			end++;
		}
		int cut = lastBreak > 0 ? lastBreak : Math.Max(1, end);
		string line = paragraph.Substring(0, cut).TrimEnd(' ');
		string remaining = paragraph.Substring(cut).TrimStart(' ');
		rest = remaining + (after != null ? "\n" + after : string.Empty);
		if (rest.Length == 0 && after == null)
		{
			rest = null;
		}
		return line;
	}

	/// <summary>
	/// Lays out text in an area: the lines that fit its height and the text left over.
	/// </summary>
	public StringResult GetStringFormat(string text, Font font, StringFormat format, SizeF area)
	{
		StringResult result = new StringResult();
		float lineHeight = LineHeight(font, format);
		float width = area.Width > 0f ? area.Width : float.MaxValue;
		string rest = text;
		float maxWidth = 0f;
		while (!string.IsNullOrEmpty(rest))
		{
			if (area.Height > 0f && (result.Lines.Count + 1) * lineHeight > area.Height + 0.01f)
			{
				break;
			}
			string next;
			string line = NextLine(rest, font, format, width, result.Lines.Count == 0 && format != null ? format.FirstLineIndent : 0f, out next);
			result.Lines.Add(line);
			FontInfo info = new FontInfo();
			info.Name = font.Name();
			info.Size = font.Size();
			result.LineBreakData.Add(info);
			maxWidth = Math.Max(maxWidth, Width(line, font, format));
			rest = next;
		}
		result.RemainingText = rest;
		result.IsFinished = result.Lines.Count == 0;
		result.Size = new SizeF(area.Width > 0f ? area.Width : maxWidth, result.Lines.Count * lineHeight);
		return result;
	}
}

/// <summary>
/// A text element placed on a page at a point, kept by the page's graphics.
/// </summary>
internal class TextPlacement
{
	internal TextElement Element;
	internal PointF Location;

	public TextPlacement(TextElement element, PointF location)
	{
		Element = element;
		Location = location;
	}
}

/// <summary>
/// Options of a layout: how the element is kept, where it goes on later pages, and what happens
/// with text that does not fit.
/// </summary>
internal class LayoutOptions
{
	public OpenMode Mode { get; set; }

	public LayoutRenderFlags Flags { get; set; }

	public LocateMethod PageLocateMethod { get; set; }

	public LayoutRenderFlags TextOverflowType { get; set; }

	/// <summary>
	/// The area used on every later page when IsDefault is set.
	/// </summary>
	public RectangleF RectangleLocate { get; set; }

	public bool IsDefault
	{
		get { return RectangleLocate != RectangleF.Empty; }
	}
}

/// <summary>
/// Where an element goes: anywhere its layout leads, or kept to its own page.
/// </summary>
internal enum LocateMethod
{
	Default,
	UseSpecific
}

/// <summary>
/// Height rules of a metafile layout: whether page breaks snap to the ruler and to item groups.
/// </summary>
internal class IHeightRules : LayoutOptions
{
	public bool SkipRuler { get; set; }

	public bool SkipGroup { get; set; }
}

internal class LayoutException : InvalidContentException
{
	public LayoutException() : base("Layout exception.")
	{
	}

	public LayoutException(string message) : base(message)
	{
	}
}

/// <summary>
/// Where a layout ended: the page and the area used there.
/// </summary>
internal class LayoutResult
{
	private HostContext owner;
	private RectangleF outerBounds;

	public LayoutResult(HostContext owner, RectangleF outerBounds)
	{
		this.owner = owner;
		this.outerBounds = outerBounds;
	}

	public HostContext Owner
	{
		get { return owner; }
	}

	public RectangleF OuterBounds
	{
		get { return outerBounds; }
	}
}

/// <summary>
/// Where a text layout ended: its area (OuterBounds), the bounds of its last line (Bounds) and the
/// text not laid out (Previous).
/// </summary>
internal class LayoutOutput : LayoutResult
{
	private string previous;
	private RectangleF bounds;

	public LayoutOutput(HostContext owner, RectangleF outerBounds, string previous, RectangleF bounds) : base(owner, outerBounds)
	{
		this.previous = previous;
		this.bounds = bounds;
	}

	public string Previous
	{
		get { return previous; }
	}

	public RectangleF Bounds
	{
		get { return bounds; }
	}
}

internal delegate void LineBreakHandler(object sender, LayoutRecord e);

/// <summary>
/// Base of the layouts that place an element over pages: the element (Host, Context) and the
/// step from one page to the next.
/// </summary>
internal abstract class FlowBase
{
	private object host;

	protected FlowBase(object host)
	{
		this.host = host;
	}

	public object Host
	{
		get { return host; }
	}

	public object Context
	{
		get { return host; }
	}

	internal LayoutResult Run(ElementBase element)
	{
		return Layout(element);
	}

	protected virtual LayoutResult Layout(ElementBase element)
	{
		ColumnElement columns = element as ColumnElement;
		if (columns != null && columns.Columns != null)
		{
			return ComputeColumnLayout(columns);
		}
		return ComputeLayout(element);
	}

	protected virtual LayoutResult ComputeLayout(ElementBase element)
	{
		return null;
	}

	protected virtual LayoutResult ComputeColumnLayout(ColumnElement element)
	{
		return ComputeLayout(element);
	}

	/// <summary>
	/// The page after page in its section, added when there is none.
	/// </summary>
	protected HostContext AddPage(HostContext page)
	{
		PageBox section = page.GetOwner();
		if (section == null)
		{
			throw new LayoutException("The page is in no document.");
		}
		int index = section.Pages.IndexOf(page);
		if (index >= 0 && index + 1 < section.Pages.Count)
		{
			return section.Pages[index + 1];
		}
		return section.AddNew();
	}

	/// <summary>
	/// The area on a later page: the element's own area moved to the top.
	/// </summary>
	protected RectangleF GetNextPageBounds(ElementBase element)
	{
		if (element.Style != null && element.Style.IsDefault)
		{
			return element.Style.RectangleLocate;
		}
		return new RectangleF(element.Bounds.X, 0f, element.Bounds.Width, element.Bounds.Height);
	}
}

/// <summary>
/// A text element laid out over pages by TextFlowLayout: its text, font, pen, brush and format,
/// and the events that let a caller steer the layout.
/// </summary>
internal class RenderContext
{
	private string text;
	private Font font;
	private Canvas pen;
	private Brush2 brush;
	private StringFormat format;

	public event DrawEventHandler LayoutChanged;

	public event LineBreakHandler LineBreak;

	public RenderContext()
	{
		text = string.Empty;
	}

	public RenderContext(string text, Font font) : this(text, font, null, null, null)
	{
	}

	public RenderContext(string text, Font font, Canvas pen, Brush2 brush, StringFormat format)
	{
		if (text == null)
		{
			throw new ArgumentNullException("text");
		}
		this.text = text;
		this.font = font;
		this.pen = pen;
		this.brush = brush;
		this.format = format;
	}

	public string Text
	{
		get { return text; }
		set { text = value; }
	}

	public Font Font
	{
		get { return font ?? Document.GetDefaultFont(); }
		set { font = value; }
	}

	internal string GetText()
	{
		return Text;
	}

	internal Font GetFont()
	{
		return Font;
	}

	internal void SetText(string value)
	{
		Text = value;
	}

	internal void SetFont(Font value)
	{
		font = value;
	}

	public float CharacterSpacing
	{
		get { return format == null ? 0f : format.CharacterSpacing; }
	}

	public float HorizontalScale
	{
		get { return 100f; }
	}

	/// <summary>
	/// The format with the pen and brush of the element; null when it has none of the three.
	/// </summary>
	public StringFormat GraphicsState
	{
		get
		{
			if (format == null && pen == null && brush == null)
			{
				return null;
			}
			StringFormat state = format == null ? new StringFormat() : (StringFormat)format.Clone();
			state.Pen = pen;
			state.Brush = brush;
			return state;
		}
	}

	public bool ContainsRegionFeature
	{
		get { return LayoutChanged != null; }
	}

	public bool ContainsEngineFeature
	{
		get { return false; }
	}

	public void HandleTask(RegionBase task)
	{
		if (LayoutChanged != null)
		{
			LayoutChanged(this, task);
		}
	}

	public void HandleTask(LayoutRecord task)
	{
		if (LineBreak != null)
		{
			LineBreak(this, task);
		}
	}

	public void HandleTask(ChainedLayoutStep task)
	{
	}

	/// <summary>
	/// Lays the text out from rect on page, over as many pages as it needs.
	/// </summary>
	public LayoutOutput Layout(HostContext page, RectangleF rect, LayoutOptions options)
	{
		if (page == null)
		{
			throw new ArgumentNullException("page");
		}
		ElementBase element = new ElementBase();
		element.Bounds = rect;
		element.Source = page;
		element.Style = options ?? new LayoutOptions();
		return new TextFlowLayout(this).Run(element) as LayoutOutput;
	}

	/// <summary>
	/// Draws the text at a point.
	/// </summary>
	internal void DrawText(PageContext2 context, PointF location)
	{
		context.DrawString(text, Font, pen, brush, new RectangleF(location, SizeF.Empty), format);
	}

	/// <summary>
	/// Lays the text out from a point on a page.
	/// </summary>
	internal LayoutResult LayoutText(HostContext page, PointF location)
	{
		return Layout(page, new RectangleF(location, SizeF.Empty), new LayoutOptions());
	}
}

/// <summary>
/// Base of what can be drawn on a page at a point.
/// </summary>
internal abstract class PageElement
{
	/// <summary>
	/// Draws the element with its origin at x, y.
	/// </summary>
	public virtual void DrawAt(PageContext2 context, float x, float y)
	{
		SavedGraphicsState state = context.Save();
		try
		{
			context.Write("1 0 0 1 " + PageContext2.N(x) + " " + PageContext2.N(-y) + " cm\n");
			Paint(context);
		}
		finally
		{
			context.Restore(state);
		}
	}

	protected virtual void Paint(PageContext2 context)
	{
	}
}

/// <summary>
/// A page element that draws itself at a point and can be measured for a layout.
/// </summary>
internal abstract class VisualElement : PageElement
{
	public virtual void Draw(PageContext2 g, float x, float y)
	{
		DrawAt(g, x, y);
	}

	protected virtual void DrawAtOrigin(PageContext2 g)
	{
	}

	protected override void Paint(PageContext2 context)
	{
		DrawAtOrigin(context);
	}

	protected virtual LayoutResult Measure(ElementBase element)
	{
		return null;
	}

	internal LayoutResult RunMeasure(ElementBase element)
	{
		return Measure(element);
	}
}

/// <summary>
/// A shape or image laid out on pages by LayoutBase: its bounds, how it draws, and the events
/// raised before each page and after each step.
/// </summary>
internal abstract class ComponentBase
{
	public event DrawEventHandler PageStarting;

	public event EventHandler<LayoutStep> StepCompleted;

	protected virtual RectangleF GetBounds()
	{
		return RectangleF.Empty;
	}

	protected virtual void Draw(PageContext2 graphics)
	{
	}

	/// <summary>
	/// The area of the element.
	/// </summary>
	public RectangleF GetElementBounds()
	{
		return GetBounds();
	}

	/// <summary>
	/// Draws the element with its origin at location.
	/// </summary>
	public void DrawAt(PageContext2 graphics, PointF location)
	{
		SavedGraphicsState state = graphics.Save();
		try
		{
			graphics.Write("1 0 0 1 " + PageContext2.N(location.X) + " " + PageContext2.N(-location.Y) + " cm\n");
			Draw(graphics);
		}
		finally
		{
			graphics.Restore(state);
		}
	}

	public bool HasPageStarting()
	{
		return PageStarting != null;
	}

	public bool HasStepCompleted()
	{
		return StepCompleted != null;
	}

	public void OnPageStarting(RegionBase region)
	{
		if (PageStarting != null)
		{
			PageStarting(this, region);
		}
	}

	public void OnStepCompleted(LayoutStep step)
	{
		if (StepCompleted != null)
		{
			StepCompleted(this, step);
		}
	}

	/// <summary>
	/// Lays the element out on a page, from location, over later pages as needed.
	/// </summary>
	internal LayoutResult LayoutAt(Page page, PointF location, LayoutOptions options)
	{
		HostContext host = page as HostContext;
		if (host == null)
		{
			DrawAt(page.GetGraphics(), location);
			return new LayoutResult(null, new RectangleF(location, GetBounds().Size));
		}
		ElementBase element = new ElementBase();
		element.Bounds = new RectangleF(location, SizeF.Empty);
		element.Source = host;
		element.Style = options ?? new LayoutOptions();
		return new LayoutBase(this).Run(element);
	}
}

/// <summary>
/// An image on pages: an image XObject. JPEG data passes through as DCTDecode; other images are
/// written as 8-bit RGB samples, with a soft mask when they have transparency.
/// </summary>
internal class PdfImageObject : ComponentBase, IColorSpace, IDisposable
{
	private Image image;
	private byte[] jpeg;
	private ContentStream stream;

	public PdfImageObject(Image image)
	{
		if (image == null)
		{
			throw new ArgumentNullException("image");
		}
		this.image = image;
		if (image.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Jpeg.Guid)
		{
			using (MemoryStream buffer = new MemoryStream())
			{
				image.Save(buffer, System.Drawing.Imaging.ImageFormat.Jpeg);
				jpeg = buffer.ToArray();
			}
		}
	}

	public static PdfImageObject FromImage(Image image)
	{
		return new BitmapLayout(image);
	}

	/// <summary>
	/// A seekable copy of a stream of image data.
	/// </summary>
	public static Stream CopyToMemory(Stream stream)
	{
		return new MemoryStream(ContentStream.ReadAllBytes(stream));
	}

	internal Image Source
	{
		get { return image; }
	}

	/// <summary>
	/// The resolutions; an image that has none counts as 96 dpi.
	/// </summary>
	public float GetHorizontalResolution()
	{
		return image.HorizontalResolution > 0f ? image.HorizontalResolution : 96f;
	}

	public float GetVerticalResolution()
	{
		return image.VerticalResolution > 0f ? image.VerticalResolution : 96f;
	}

	/// <summary>
	/// The size in points, from the pixels and the resolutions.
	/// </summary>
	public SizeF GetPhysicalSize()
	{
		return new SizeF(image.Width * 72f / GetHorizontalResolution(), image.Height * 72f / GetVerticalResolution());
	}

	public int GetPixelWidth()
	{
		return image.Width;
	}

	public int GetPixelHeight()
	{
		return image.Height;
	}

	protected override RectangleF GetBounds()
	{
		return new RectangleF(PointF.Empty, GetPhysicalSize());
	}

	protected override void Draw(PageContext2 graphics)
	{
		SizeF size = GetPhysicalSize();
		graphics.DrawImage(this, 0f, 0f, size.Width, size.Height);
	}

	public void Dispose()
	{
		image = null;
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		if (stream != null)
		{
			return stream;
		}
		stream = new ContentStream();
		stream.SetName("Type", "XObject");
		stream.SetName("Subtype", "Image");
		stream.Set("Width", image.Width);
		stream.Set("Height", image.Height);
		stream.Set("BitsPerComponent", 8);
		if (jpeg != null)
		{
			stream.SetData(jpeg);
			stream.SetName("ColorSpace", (image.PixelFormat & PixelFormat.Indexed) != 0 || Image.GetPixelFormatSize(image.PixelFormat) == 8 ? "DeviceGray" : "DeviceRGB");
			stream.SetName("Filter", "DCTDecode");
			return stream;
		}
		stream.SetName("ColorSpace", "DeviceRGB");
		byte[] rgb = new byte[image.Width * image.Height * 3];
		byte[] alpha = new byte[image.Width * image.Height];
		bool transparent = false;
		using (Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb))
		{
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
			}
			BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			byte[] pixels = new byte[data.Stride * data.Height];
			System.Runtime.InteropServices.Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
			bitmap.UnlockBits(data);
			for (int y = 0; y < bitmap.Height; y++)
			{
				for (int x = 0; x < bitmap.Width; x++)
				{
					int at = y * data.Stride + x * 4;
					int to = y * bitmap.Width + x;
					rgb[to * 3] = pixels[at + 2];
					rgb[to * 3 + 1] = pixels[at + 1];
					rgb[to * 3 + 2] = pixels[at];
					alpha[to] = pixels[at + 3];
					transparent |= pixels[at + 3] != 255;
				}
			}
		}
		stream.SetData(rgb);
		if (transparent)
		{
			ContentStream mask = new ContentStream();
			mask.SetName("Type", "XObject");
			mask.SetName("Subtype", "Image");
			mask.Set("Width", image.Width);
			mask.Set("Height", image.Height);
			mask.Set("BitsPerComponent", 8);
			mask.SetName("ColorSpace", "DeviceGray");
			mask.SetData(alpha);
			stream.Set("SMask", new PdfReference(mask));
		}
		return stream;
	}
}

/// <summary>
/// A bitmap image on pages.
/// </summary>
internal class BitmapLayout : PdfImageObject
{
	public BitmapLayout(Image image) : base(image)
	{
	}
}

/// <summary>
/// Unit conversion at a resolution.
/// </summary>
internal class Metrics
{
	private float resolution;

	public Metrics(float resolution)
	{
		this.resolution = resolution > 0f ? resolution : 96f;
	}

	private float PerPoint(ActionKind unit)
	{
		switch (unit)
		{
		case ActionKind.Point:
			return 1f;
		default:
			return resolution / 72f;
		}
	}

	public float ToUnits(float points, ActionKind unit)
	{
		return points * PerPoint(unit);
	}

	public float FromUnits(float value, ActionKind unit)
	{
		return value / PerPoint(unit);
	}
}

/// <summary>
/// Number text of a list or an automatic field: decimal, latin letters or roman numerals.
/// </summary>
internal static class NumberFormatter
{
	public static string Format(int number, NumberedHeadingStyle style)
	{
		switch (style)
		{
		case NumberedHeadingStyle.LatinLower:
			return Latin(number).ToLowerInvariant();
		case NumberedHeadingStyle.LatinUpper:
			return Latin(number);
		case NumberedHeadingStyle.RomanLower:
			return Roman(number).ToLowerInvariant();
		case NumberedHeadingStyle.RomanUpper:
			return Roman(number);
		case NumberedHeadingStyle.Default:
			return string.Empty;
		default:
			return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// 1 A, 26 Z, 27 AA, 28 AB.
	/// </summary>
	private static string Latin(int number)
	{
		if (number <= 0)
		{
			return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
		string text = string.Empty;
		while (number > 0)
		{
			number--;
			text = (char)('A' + number % 26) + text;
			number /= 26;
		}
		return text;
	}

	private static string Roman(int number)
	{
		if (number <= 0 || number >= 4000)
		{
			return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
		int[] values = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
		string[] numerals = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
		string text = string.Empty;
		for (int i = 0; i < values.Length; i++)
		{
			while (number >= values[i])
			{
				text += numerals[i];
				number -= values[i];
			}
		}
		return text;
	}
}

/// <summary>
/// The lines of a list.
/// </summary>
internal class ItemCollection3 : List<string>
{
	public ItemCollection3()
	{
	}

	public ItemCollection3(string[] items) : base(items)
	{
	}
}

/// <summary>
/// Base of a list marker: its font, brush and pen.
/// </summary>
internal abstract class MarkerBase
{
	private Font font;
	private Brush2 brush;
	private Canvas pen;

	public void SetFont(Font value)
	{
		font = value;
	}

	public Font GetFont()
	{
		return font;
	}

	public Brush2 GetBrush()
	{
		return brush;
	}

	public Canvas GetPen()
	{
		return pen;
	}

	public void SetBrush(Brush2 value)
	{
		brush = value;
	}

	public void SetPen(Canvas value)
	{
		pen = value;
	}

}

/// <summary>
/// A bullet list.
/// </summary>
internal class BulletListImpl : TextItemBase
{
	private Bullet bullet;

	public BulletListImpl(Font font) : base(font)
	{
	}

	public Bullet GetBullet()
	{
		return bullet;
	}

	public void SetBullet(Bullet value)
	{
		bullet = value;
	}

	/// <summary>
	/// Draws the list on a page in rect, going on over new pages as needed.
	/// </summary>
	public void Draw(HostContext page, RectangleF rect)
	{
		new ElementRenderer(this).Layout(page, rect);
	}
}

/// <summary>
/// Draws a list: each item a marker and its text, the marker Indent from the left and the text
/// TextIndent after the marker; wrapped lines keep the text's indent.
/// </summary>
internal class ElementRenderer
{
	private TextItemBase list;

	public ElementRenderer(TextItemBase list)
	{
		this.list = list;
	}

	private Font ItemFont
	{
		get { return list.Font() ?? Document.GetDefaultFont(); }
	}

	/// <summary>
	/// Draws the list with its top left at x, y.
	/// </summary>
	public void Draw(PageContext2 g, float x, float y)
	{
		DrawItems(g, x, y, float.MaxValue, 0, list.Items().Count);
	}

	public void Draw(PageContext2 g, PointF location)
	{
		Draw(g, location.X, location.Y);
	}

	/// <summary>
	/// The area the whole list takes.
	/// </summary>
	public LayoutResult Measure(ElementBase element)
	{
		float height = 0f;
		for (int i = 0; i < list.Items().Count; i++)
		{
			height += ItemHeight(i, element.Bounds.Width > 0f ? element.Bounds.Width : float.MaxValue);
		}
		return new LayoutResult(element.Source, new RectangleF(element.Bounds.Location, new SizeF(element.Bounds.Width, height)));
	}

	internal void Layout(HostContext page, RectangleF rect)
	{
		int index = 0;
		int count = list.Items().Count;
		while (index < count)
		{
			float available = rect.Height > 0f ? rect.Height : page.Size.Height - rect.Y;
			float used = 0f;
			int fits = 0;
			while (index + fits < count && used + ItemHeight(index + fits, rect.Width) <= available + 0.01f)
			{
				used += ItemHeight(index + fits, rect.Width);
				fits++;
			}
			if (fits == 0)
			{
				fits = 1;
			}
			DrawItems(page.GetGraphics(), rect.X, rect.Y, rect.Width > 0f ? rect.Width : float.MaxValue, index, fits);
			index += fits;
			if (index < count)
			{
				page = NextPage(page);
				rect = new RectangleF(rect.X, 0f, rect.Width, 0f);
			}
		}
	}

	private static HostContext NextPage(HostContext page)
	{
		PageBox section = page.GetOwner();
		int at = section.Pages.IndexOf(page);
		return at + 1 < section.Pages.Count ? section.Pages[at + 1] : section.AddNew();
	}

	private float MarkerWidth(int index)
	{
		LabelMarker numbered = list as LabelMarker;
		Font font = ItemFont;
		if (numbered != null)
		{
			NumberLabel label = numbered.Marker;
			Font labelFont = label.GetFont() ?? font;
			return labelFont.Width(NumberText(label, index));
		}
		BulletListImpl bullets = list as BulletListImpl;
		Bullet bullet = bullets == null ? null : bullets.GetBullet();
		if (bullet == null)
		{
			return 0f;
		}
		if (bullet.Kind == BulletHeadingStyle.Text)
		{
			return (bullet.GetFont() ?? font).Width(bullet.Text ?? string.Empty);
		}
		if (bullet.Kind == BulletHeadingStyle.Image && bullet.Image != null)
		{
			return bullet.Image.GetPhysicalSize().Width * MarkerScale(bullet.Image, font);
		}
		return font.Height();
	}

	private static float MarkerScale(PdfImageObject image, Font font)
	{
		SizeF size = image.GetPhysicalSize();
		return size.Height > font.Height() && size.Height > 0f ? font.Height() / size.Height : 1f;
	}

	private static string NumberText(NumberLabel label, int index)
	{
		int saved = label.Offset;
		label.Offset = index;
		string text = label.Format() + label.Suffix;
		label.Offset = saved;
		return text;
	}

	private float TextLeft(int index)
	{
		return list.Padding() + MarkerWidth(index) + list.Spacing();
	}

	private float ItemHeight(int index, float width)
	{
		Font font = ItemFont;
		float textWidth = width == float.MaxValue ? float.MaxValue : width - TextLeft(index);
		List<string> lines = TextMeasurer.BreakLines(list.Items()[index] ?? string.Empty, font, list.Alignment(), Math.Max(1f, textWidth));
		float height = lines.Count * TextMeasurer.LineHeight(font, list.Alignment());
		BulletListImpl bullets = list as BulletListImpl;
		if (bullets != null && bullets.GetBullet() != null && bullets.GetBullet().Kind == BulletHeadingStyle.Image && bullets.GetBullet().Image != null)
		{
			height = Math.Max(height, bullets.GetBullet().Image.GetPhysicalSize().Height * MarkerScale(bullets.GetBullet().Image, font));
		}
		return height;
	}

	private void DrawItems(PageContext2 g, float x, float y, float width, int first, int count)
	{
		Font font = ItemFont;
		float top = y;
		for (int i = first; i < first + count; i++)
		{
			float textLeft = TextLeft(i);
			DrawMarker(g, i, new PointF(x + list.Padding(), top));
			float textWidth = width == float.MaxValue ? 0f : width - textLeft;
			g.DrawString(list.Items()[i] ?? string.Empty, font, list.Style(), list.Scheme(), new RectangleF(x + textLeft, top, textWidth, 0f), list.Alignment());
			top += ItemHeight(i, width);
		}
	}

	private void DrawMarker(PageContext2 g, int index, PointF location)
	{
		Font font = ItemFont;
		LabelMarker numbered = list as LabelMarker;
		if (numbered != null)
		{
			NumberLabel label = numbered.Marker;
			g.DrawString(NumberText(label, index), label.GetFont() ?? font, label.GetPen() ?? list.Style(), label.GetBrush() ?? list.Scheme(), location);
			return;
		}
		BulletListImpl bullets = list as BulletListImpl;
		Bullet bullet = bullets == null ? null : bullets.GetBullet();
		if (bullet == null)
		{
			return;
		}
		switch (bullet.Kind)
		{
		case BulletHeadingStyle.Text:
			g.DrawString(bullet.Text ?? string.Empty, bullet.GetFont() ?? font, bullet.GetPen() ?? list.Style(), bullet.GetBrush() ?? list.Scheme(), location);
			break;
		case BulletHeadingStyle.Image:
			if (bullet.Image != null)
			{
				float scale = MarkerScale(bullet.Image, font);
				SizeF size = bullet.Image.GetPhysicalSize();
				g.DrawImage(bullet.Image, location.X, location.Y, size.Width * scale, size.Height * scale);
			}
			break;
		case BulletHeadingStyle.Template:
			if (bullet.Template != null)
			{
				g.DrawDrawable(bullet.Template, location, new SizeF(font.Height(), font.Height()));
			}
			break;
		default:
			float side = font.Height();
			bullet.Size = new SizeF(side, side);
			bullet.Brush = new FontStyle(BlendMode.ZapfDingbats, font.Size() * 0.6f);
			bullet.Draw(g, new PointF(location.X, location.Y + (side - bullet.Brush.Height()) / 2f), bullet.GetBrush() ?? list.Scheme(), bullet.GetPen() ?? list.Style());
			break;
		}
	}
}

/// <summary>
/// The source and page of a list item change.
/// </summary>
internal class ItemContainer
{
}

/// <summary>
/// Event data of a change to a list element.
/// </summary>
internal class ElementEventArgs : EventArgs
{
}

/// <summary>
/// The drawable an automatic field drew on a page, with the text it holds.
/// </summary>
internal class CachedEntry
{
	private Drawable drawable;
	private string text;

	public CachedEntry(Drawable drawable, string text)
	{
		this.drawable = drawable;
		this.text = text;
	}

	public Drawable GetDrawable()
	{
		return drawable;
	}

	public string GetText()
	{
		return text;
	}
}

/// <summary>
/// Base of the automatic fields that give their text through GetValue(page).
/// </summary>
internal abstract class DynamicFieldBase : PageNodeBase
{
	public DynamicFieldBase()
	{
	}

	public DynamicFieldBase(Font font) : base(font)
	{
	}

	public DynamicFieldBase(Font font, Brush2 brush) : base(font, brush)
	{
	}

	public DynamicFieldBase(Font font, RectangleF bounds) : base(font, bounds)
	{
	}

	protected internal abstract string GetValue(PageContext2 page);

	protected internal override string GetText(PageContext2 context)
	{
		return GetValue(context);
	}
}

/// <summary>
/// Base of the automatic fields that give a fixed text through GetValue(page).
/// </summary>
internal abstract class StaticFieldBase : TextElement
{
	public StaticFieldBase()
	{
	}

	public StaticFieldBase(Font font) : base(font)
	{
	}

	public StaticFieldBase(Font font, Brush2 brush) : base(font, brush)
	{
	}

	public StaticFieldBase(Font font, RectangleF bounds) : base(font, bounds)
	{
	}

	protected internal abstract string GetValue(PageContext2 page);

	protected internal override string GetText(PageContext2 context)
	{
		return GetValue(context);
	}
}

/// <summary>
/// Base of the automatic fields that give their text through ResolveLabel.
/// </summary>
internal abstract class ViewElement : PageNodeBase
{
	public ViewElement()
	{
	}

	public ViewElement(Font font) : base(font)
	{
	}

	public ViewElement(Font font, Brush2 brush) : base(font, brush)
	{
	}

	public ViewElement(Font font, RectangleF bounds) : base(font, bounds)
	{
	}

	protected internal abstract string ResolveLabel(PageContext2 context);

	protected internal override string GetText(PageContext2 context)
	{
		return ResolveLabel(context);
	}
}

/// <summary>
/// Base of the page number fields: their label in a number style.
/// </summary>
internal abstract class LabelFormatterBase : LabelCacheBase
{
	private NumberedHeadingStyle numberStyle = NumberedHeadingStyle.Decimal;

	public LabelFormatterBase()
	{
	}

	public LabelFormatterBase(Font font) : base(font)
	{
	}

	public LabelFormatterBase(Font font, Brush2 brush) : base(font, brush)
	{
	}

	public LabelFormatterBase(Font font, RectangleF bounds) : base(font, bounds)
	{
	}

	protected internal abstract string GetLabel(PageContext2 context);

	protected internal override string GetText(PageContext2 context)
	{
		return GetLabel(context);
	}

	public NumberedHeadingStyle GetNumberStyle()
	{
		return numberStyle;
	}

	public void SetNumberStyle(NumberedHeadingStyle value)
	{
		numberStyle = value;
	}
}
