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
	public void a(Page value)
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
		float height = page == null ? 0f : page.d().Height;
		if (page == null)
		{
			return new PdfArray(new float[] { rectangle.X, rectangle.Y, rectangle.Right, rectangle.Bottom });
		}
		return new PdfArray(new float[] { rectangle.X, height - rectangle.Bottom, rectangle.Right, height - rectangle.Y });
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		dictionary.a("Rect", PdfRectangle());
		if (flags != AnnotationFlags.None)
		{
			dictionary.a("F", (int)flags);
		}
		if (content != null)
		{
			dictionary.a("Contents", new ByteEncoding(content));
		}
		if (text != null)
		{
			dictionary.a("T", new ByteEncoding(text));
		}
		dictionary.a("Border", new PdfArray(new float[] { 0f, 0f, border.Width }));
		if (!color.IsEmpty)
		{
			dictionary.a("C", color.d());
		}
		if (page != null)
		{
			dictionary.a("P", new PdfReference(page));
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

	public Drawable c()
	{
		return normal;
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

	ContentEntry IColorSpace.GetContentEntry()
	{
		PdfDictionary appearance = new PdfDictionary();
		if (normal != null)
		{
			appearance.a("N", new PdfReference(normal));
		}
		if (down != null)
		{
			appearance.a("D", new PdfReference(down));
		}
		return appearance;
	}
}
