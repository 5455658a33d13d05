using System;

/// <summary>
/// Specifies the bullet marker.
/// </summary>
internal class Bullet : MarkerBase {
	private PdfImageObject image;

	private System.Drawing.SizeF size;

	/// <summary>
	/// Setting Image, Template or Text switches this. Setting Kind directly leaves the stored
	/// image, template and text as they are.
	/// </summary>
	private BulletHeadingStyle kind;

	private Drawable template;

	private string text;

	/// <summary>
	/// Despite its name, this holds the Font passed to DrawString for the symbol kinds. It is set
	/// only through Brush.
	/// </summary>
	private Font brush;

	/// <summary>
	/// Initializes a new instance of Bullet class.
	/// </summary>
	/// <param name="image">
	/// The image of marker.
	/// </param>
	public Bullet(PdfImageObject image) {
		this.Image = image;
		kind = BulletHeadingStyle.Image;
	}

	/// <summary>
	/// Initializes a new instance of Bullet class.
	/// </summary>
	/// <param name="template">
	/// The vector marker.
	/// </param>
	public Bullet(Drawable template) {
		this.Template = template;
		kind = BulletHeadingStyle.Template;
	}

	/// <summary>
	/// Initializes a new instance of Bullet class.
	/// </summary>
	/// <param name="kind">
	/// The kind of marker.
	/// </param>
	public Bullet(BulletHeadingStyle kind) {
		// Stores only the kind. This suits the symbol kinds, which need no image, template or
		// text.
		this.kind = kind;
	}

	/// <summary>
	/// Initializes a new instance of Bullet class.
	/// </summary>
	/// <param name="text">
	/// The text(word) to represent as marker.
	/// </param>
	/// <param name="font">
	/// The font of this marker.
	/// </param>
	public Bullet(string text, Font font) {
		this.SetFont(font);
		this.Text = text;
		kind = BulletHeadingStyle.Text;
	}

	/// <summary>
	/// Writes the marker at the specified position in the specified instance of PageContext2 class.
	/// </summary>
	/// <param name="page">
	/// The instance of PageContext2 class in which writes the marker.
	/// </param>
	/// <param name="location">
	/// The initial point of marker.
	/// </param>
	/// <param name="textBrush">
	/// The brush used for symbol markers.
	/// </param>
	/// <param name="canvas">
	/// The canvas settings used for symbol markers.
	/// </param>
	internal void Draw(PageContext2 page, System.Drawing.PointF location, Brush2 textBrush, Canvas canvas) {
		// Every kind is drawn into a drawable of Size, which is then placed at location as a
		// whole. Size is 0 by 0 until set.
		Drawable drawable = new Drawable(size);
		BulletHeadingStyle currentKind = kind;
		switch (currentKind) {
		case BulletHeadingStyle.Image:
			// Insets the image by one unit on each side: a 12 by 12 marker draws it at (1,1),
			// sized 10 by 10.
			drawable.GetGraphics().DrawImage(image, 1f, 1f, size.Width - 2f, size.Height - 2f);
			break;
		case BulletHeadingStyle.Template:
			drawable = new Drawable(size);
			drawable.GetGraphics().DrawDrawable(template, System.Drawing.PointF.Empty, size);
			break;
		default:
			{
				// Canvas padding shifts the symbol equally in X and Y, so padding 2 starts it at
				// (2,2). With no canvas it starts at the origin.
				System.Drawing.PointF offset = System.Drawing.PointF.Empty;
				if (canvas != null) {
					offset.X += canvas.GetPadding();
					offset.Y += canvas.GetPadding();
				}
				// A text marker is drawn in the font it was made with, a symbol in Brush.
				bool isText = currentKind == BulletHeadingStyle.Text;
				drawable.GetGraphics().DrawString(isText ? text : this.Symbol(), isText ? this.GetFont() : brush, canvas, textBrush, offset);
				break;
			}
		}
		page.DrawDrawable(drawable, location);
	}

	/// <summary>
	/// Writes the marker at the specified position in the page of the specified instance of HostContext class.
	/// </summary>
	/// <param name="host">
	/// The instance of HostContext class in which writes the marker.
	/// </param>
	/// <param name="location">
	/// The initial point of marker.
	/// </param>
	/// <param name="textBrush">
	/// The brush used for symbol markers.
	/// </param>
	/// <param name="canvas">
	/// The canvas settings used for symbol markers.
	/// </param>
	internal void Draw(HostContext host, System.Drawing.PointF location, Brush2 textBrush, Canvas canvas) {
		this.Draw(host.GetPage(), location, textBrush, canvas);
	}

	/// <summary>
	/// Gets the symbol character for marker.
	/// </summary>
	internal string Symbol() {
		string symbol = string.Empty;
		// Only the four symbol kinds yield a character. Any other kind, including Text, yields an
		// empty string.
		switch (kind) {
		case BulletHeadingStyle.Disc:
			return "l";
		case BulletHeadingStyle.Square:
			return "n";
		case BulletHeadingStyle.Check:
			return "]";
		case BulletHeadingStyle.Circle:
			return "m";
		default:
			return symbol;
		}
	}

	/// <summary>
	/// Gets or sets the image.
	/// The Kind property is set to the Image value.
	/// </summary>
	public PdfImageObject Image {
		get {
			return image;
		}
		set {
			if (value == null) {
				throw new ArgumentNullException("image");
			}
			image = value;
			// Assigning an image also makes Image the kind that Draw uses.
			kind = BulletHeadingStyle.Image;
		}
	}

	/// <summary>
	/// Gets or sets the size of marker.
	/// </summary>
	internal System.Drawing.SizeF Size {
		get {
			return size;
		}
		set {
			size = value;
		}
	}

	/// <summary>
	/// Gets or sets the kind of marker.
	/// </summary>
	public BulletHeadingStyle Kind {
		get {
			return kind;
		}
		set {
			kind = value;
		}
	}

	/// <summary>
	/// Gets or sets a vector image.
	/// The Kind property is set to the Template value.
	/// </summary>
	public Drawable Template {
		get {
			return template;
		}
		set {
			if (value == null) {
				throw new ArgumentNullException("template");
			}
			template = value;
			kind = BulletHeadingStyle.Template;
		}
	}

	/// <summary>
	/// Gets or sets the text to represent as marker.
	/// The Kind property is set to the Text value.
	/// </summary>
	public string Text {
		get {
			return text;
		}
		set {
			if (value == null) {
				throw new ArgumentNullException("text");
			}
			text = value;
			kind = BulletHeadingStyle.Text;
		}
	}

	/// <summary>
	/// Gets or sets the font in which the symbol of marker is drawn on the page.
	/// </summary>
	internal Font Brush {
		get {
			return brush;
		}
		set {
			brush = value;
		}
	}
}
