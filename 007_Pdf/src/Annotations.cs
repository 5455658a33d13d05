using System;
using System.Drawing;

/// <summary>
/// Annotation flags (/F).
/// </summary>
[Flags]
internal enum AnnotationFlags
{
	None = 0,
	Invisible = 1,
	Hidden = 2,
	Print = 4,
	NoZoom = 8,
	NoRotate = 16,
	NoView = 32,
	ReadOnly = 64,
	Locked = 128,
	ToggleNoView = 256
}

/// <summary>
/// The border of an annotation: its width, written as /Border [0 0 width].
/// </summary>
internal class AnnotationBorder
{
	public AnnotationBorder()
	{
		Width = 1f;
	}

	public float Width { get; set; }
}

/// <summary>
/// Base of the annotations: the annotation dictionary, its rectangle on its page, flags, contents,
/// title and colour. Subclasses write their subtype and appearance when the annotation is written.
/// </summary>
internal abstract class Annotation : IColorSpace
{
	private PdfDictionary dictionary = new PdfDictionary();
	private RectangleF rectangle;
	private Page page;
	private AnnotationFlags flags;
	private string content;
	private string text;
	private AnnotationBorder border = new AnnotationBorder();
	private RgbColor color;

	protected Annotation()
	{
		dictionary.SetName("Type", "Annot");
	}

	protected Annotation(RectangleF rectangle) : this()
	{
		this.rectangle = rectangle;
	}

	public PdfDictionary Dictionary
	{
		get { return dictionary; }
	}

	/// <summary>
	/// Puts the annotation on a page.
	/// </summary>
	public void SetPage(Page value)
	{
		page = value;
	}

	internal Page GetPage()
	{
		return page;
	}

	public AnnotationFlags Flags
	{
		get { return flags; }
		set { flags = value; }
	}

	public string Content
	{
		get { return content; }
		set { content = value; }
	}

	public string Text
	{
		get { return text; }
		set { text = value; }
	}

	public AnnotationBorder Border
	{
		get { return border; }
	}

	public RectangleF Rectangle
	{
		get { return rectangle; }
		set { rectangle = value; }
	}

	public RectangleF GetRectangle()
	{
		return rectangle;
	}

	public PointF Location
	{
		get { return rectangle.Location; }
		set { rectangle.Location = value; }
	}

	public SizeF Size
	{
		get { return rectangle.Size; }
		set { rectangle.Size = value; }
	}

	public void SetColor(RgbColor value)
	{
		color = value;
	}

	protected virtual void WriteSubtype()
	{
	}

	protected virtual void WriteAppearance()
	{
	}

	/// <summary>
	/// The rectangle in the page's space: the top-down rectangle turned by the page height when
	/// the annotation is on a page.
	/// </summary>
	private PdfArray PdfRectangle()
	{
		float height = page == null ? 0f : page.GetSize().Height;
		if (page == null)
		{
			return new PdfArray(new float[] { rectangle.X, rectangle.Y, rectangle.Right, rectangle.Bottom });
		}
		return new PdfArray(new float[] { rectangle.X, height - rectangle.Bottom, rectangle.Right, height - rectangle.Y });
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		dictionary.Set("Rect", PdfRectangle());
		if (flags != AnnotationFlags.None)
		{
			dictionary.Set("F", (int)flags);
		}
		if (content != null)
		{
			dictionary.Set("Contents", new ByteEncoding(content));
		}
		if (text != null)
		{
			dictionary.Set("T", new ByteEncoding(text));
		}
		dictionary.Set("Border", new PdfArray(new float[] { 0f, 0f, border.Width }));
		if (!color.IsEmpty)
		{
			dictionary.Set("C", color.ToPdfArray());
		}
		if (page != null)
		{
			dictionary.Set("P", new PdfReference(page));
		}
		WriteSubtype();
		WriteAppearance();
		return dictionary;
	}
}

/// <summary>
/// The appearance of an annotation: a normal appearance form (N), with an optional down form (D).
/// </summary>
internal class AnnotationAppearance : IColorSpace
{
	private Annotation annotation;
	private Drawable normal;
	private Drawable down;

	public AnnotationAppearance(Annotation annotation)
	{
		this.annotation = annotation;
	}

	/// <summary>
	/// The normal appearance, made at the annotation's size on first use.
	/// </summary>
	public Drawable Normal
	{
		get
		{
			if (normal == null)
			{
				normal = new Drawable(annotation.Size);
			}
			return normal;
		}
		set { normal = value; }
	}

	public Drawable GetTemplate()
	{
		return Normal;
	}

	public Drawable Stream
	{
		get { return Normal; }
	}

	public Drawable GetNormalAppearance()
	{
		return normal;
	}

	public Drawable GetNormalAppearanceStream()
	{
		return Normal;
	}

	/// <summary>
	/// The down appearance, made at the annotation's size on first use.
	/// </summary>
	public Drawable Down
	{
		get
		{
			if (down == null)
			{
				down = new Drawable(annotation.Size);
			}
			return down;
		}
	}

	/// <summary>
	/// The down appearance, or null when it has not been made.
	/// </summary>
	public Drawable GetExistingDown()
	{
		return down;
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		PdfDictionary appearance = new PdfDictionary();
		if (normal != null)
		{
			appearance.Set("N", new PdfReference(normal));
		}
		if (down != null)
		{
			appearance.Set("D", new PdfReference(down));
		}
		return appearance;
	}
}

/// <summary>
/// A JavaScript action: runs a script (/S /JavaScript /JS).
/// </summary>
internal class JavaScriptAction : Action
{
	public JavaScriptAction(string script)
	{
		GetDictionary().SetName("S", "JavaScript");
		GetDictionary().Set("JS", new ByteEncoding(script ?? string.Empty));
	}
}

/// <summary>
/// The additional actions of a widget (/AA): six slots, each set by one letter and read by the
/// next (a/b, b/c, ... f/g), for the entry, exit, down, up, focus and blur events.
/// </summary>
internal class WidgetActions : IColorSpace
{
	private static readonly string[] Keys = { "E", "X", "D", "U", "Fo", "Bl" };
	private Action[] actions = new Action[6];

	private void Set(int slot, Action value)
	{
		actions[slot] = value;
	}

	public void SetMouseEnter(Action value) { Set(0, value); }
	public Action GetMouseEnter() { return actions[0]; }
	public void SetMouseExit(Action value) { Set(1, value); }
	public Action GetMouseExit() { return actions[1]; }
	public void SetMouseDown(Action value) { Set(2, value); }
	public Action GetMouseDown() { return actions[2]; }
	public void SetMouseUp(Action value) { Set(3, value); }
	public Action GetMouseUp() { return actions[3]; }
	public void SetGotFocus(Action value) { Set(4, value); }
	public Action GetGotFocus() { return actions[4]; }
	public void SetLostFocus(Action value) { Set(5, value); }
	public Action GetLostFocus() { return actions[5]; }

	ContentEntry IColorSpace.GetContentEntry()
	{
		PdfDictionary dictionary = new PdfDictionary();
		for (int slot = 0; slot < Keys.Length; slot++)
		{
			if (actions[slot] != null)
			{
				dictionary.Set(Keys[slot], (IColorSpace)actions[slot]);
			}
		}
		return dictionary;
	}
}

/// <summary>
/// A destination: a page, the point at its top left and the zoom (/Dest [page /XYZ x y zoom]).
/// </summary>
internal class Destination : IColorSpace
{
	private Page page;
	private System.Drawing.PointF location;
	private float zoom;

	public Destination(Page page, System.Drawing.PointF location)
	{
		this.page = page;
		this.location = location;
	}

	public float Zoom
	{
		get { return zoom; }
		set { zoom = value; }
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		PdfArray destination = new PdfArray();
		destination.Add(new PdfReference(page));
		destination.Add(new PdfName("XYZ"));
		destination.Add(new PdfInteger(location.X));
		destination.Add(new PdfInteger(page.GetSize().Height - location.Y));
		destination.Add(new PdfInteger(zoom));
		return destination;
	}
}

/// <summary>
/// The appearance characteristics of a widget (/MK): background and border colours and the
/// caption.
/// </summary>
internal class AppearanceCharacteristics : IColorSpace
{
	private RgbColor background = new RgbColor(255, 255, 255);
	private RgbColor border = new RgbColor(0, 0, 0);
	private string caption;

	public RgbColor GetBackgroundColor() { return background; }
	public void SetBackgroundColor(RgbColor value) { background = value; }
	public RgbColor GetBorderColor() { return border; }
	public void SetBorderColor(RgbColor value) { border = value; }

	/// <summary>
	/// Sets the caption (/CA).
	/// </summary>
	public void SetCaption(string value) { caption = value; }

	ContentEntry IColorSpace.GetContentEntry()
	{
		PdfDictionary dictionary = new PdfDictionary();
		dictionary.Set("BG", background.ToPdfArray());
		dictionary.Set("BC", border.ToPdfArray());
		if (caption != null)
		{
			dictionary.Set("CA", new ByteEncoding(caption));
		}
		return dictionary;
	}
}

/// <summary>
/// The border style of a widget (/BS): its width and style.
/// </summary>
internal class BorderStyle : IColorSpace
{
	private int width = 1;
	private ButtonKind style;

	public int GetWidth() { return width; }
	public void SetWidth(int value) { width = value; }
	public ButtonKind GetStyle() { return style; }
	public void SetStyle(ButtonKind value) { style = value; }

	ContentEntry IColorSpace.GetContentEntry()
	{
		PdfDictionary dictionary = new PdfDictionary();
		dictionary.SetName("Type", "Border");
		dictionary.Set("W", width);
		dictionary.SetName("S", "SDBIU".Substring((int)style, 1));
		return dictionary;
	}
}

/// <summary>
/// Two appearance streams of a check box or radio button state, on (a) and off (c); the on state
/// is named Yes unless it is given another name.
/// </summary>
internal class AppearanceStates
{
	private Drawable on;
	private Drawable off;
	private string onName = "Yes";

	public void SetOn(Drawable value) { on = value; }
	public void SetOff(Drawable value) { off = value; }
	public Drawable GetOn() { return on; }
	public Drawable GetOff() { return off; }
	public void SetOnName(string value) { onName = value; }

	internal PdfDictionary ToDictionary()
	{
		PdfDictionary states = new PdfDictionary();
		if (on != null)
		{
			states.Set(onName, new PdfReference(on));
		}
		if (off != null)
		{
			states.Set("Off", new PdfReference(off));
		}
		return states;
	}
}

/// <summary>
/// The appearance of a check box or radio button: the normal states (GetNormal) and the down states (GetDown).
/// </summary>
internal class LayoutInfo : IColorSpace
{
	private AppearanceStates normal = new AppearanceStates();
	private AppearanceStates down = new AppearanceStates();

	public AppearanceStates GetNormal() { return normal; }
	public AppearanceStates GetDown() { return down; }

	ContentEntry IColorSpace.GetContentEntry()
	{
		PdfDictionary dictionary = new PdfDictionary();
		dictionary.Set("N", normal.ToDictionary());
		dictionary.Set("D", down.ToDictionary());
		return dictionary;
	}
}
