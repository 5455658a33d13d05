using System;
using System.Collections.Generic;
using System.Drawing;

namespace Valrozo.Documents.Pdf
{
	/// <summary>
	/// The graphics of a page, a header or footer, or a tiling brush's tile. Lists draw on it.
	/// </summary>
	public class PdfGraphics
	{
		private PageContext2 impl;

		internal PdfGraphics(PageContext2 impl)
		{
			this.impl = impl;
		}

		internal PageContext2 GetContext()
		{
			return this.impl;
		}
	}

	/// <summary>
	/// An action a document runs when it opens or closes: a move to another page.
	/// </summary>
	public class PdfAction
	{
		private Action impl;

		public PdfAction(PdfNamedActionType type)
		{
			// The public names share the numbers of the navigation names.
			this.impl = new Action((PageNavigation)type);
		}

		internal Action GetImpl()
		{
			return this.impl;
		}
	}

	/// <summary>
	/// The outline (bookmarks) of a document.
	/// </summary>
	public class PdfOutline
	{
		private Document2 document;

		internal PdfOutline(Document2 document)
		{
			this.document = document;
		}
	}

	/// <summary>
	/// The catalog of a loaded document: the names of its form fields, and each field by name.
	/// </summary>
	public class PdfDocumentCatalog
	{
		private global::PdfDocument document;

		internal PdfDocumentCatalog(global::PdfDocument document)
		{
			this.document = document;
		}

		/// <summary>
		/// The full names of the form's fields.
		/// </summary>
		internal List<string> GetFieldNames()
		{
			return this.GetFields().Names();
		}

		internal LoadedFieldList GetFields()
		{
			return new LoadedFieldList(this.document);
		}
	}
}

/// <summary>
/// The fields of a loaded document's form, found by their full names.
/// </summary>
internal class LoadedFieldList
{
	private PdfDocument document;
	private Dictionary<string, PdfDictionary> fields = new Dictionary<string, PdfDictionary>();
	private List<string> names = new List<string>();

	public LoadedFieldList(PdfDocument document)
	{
		this.document = document;
		PdfDictionary form = PdfHelpers.CastAs<PdfDictionary>(document.GetCatalog().Get("AcroForm"));
		PdfArray list = form == null ? null : PdfHelpers.CastAs<PdfArray>(form.Get("Fields"));
		if (list != null)
		{
			Collect(list, null, 0);
		}
	}

	private void Collect(PdfArray list, string prefix, int depth)
	{
		foreach (ContentEntry entry in list)
		{
			PdfDictionary field = PdfHelpers.CastAs<PdfDictionary>(entry);
			if (field == null || depth > 32)
			{
				continue;
			}
			ByteEncoding title = PdfHelpers.CastAs<ByteEncoding>(field.Get("T"));
			string name = title == null ? prefix : (prefix == null ? title.Text() : prefix + "." + title.Text());
			PdfArray kids = PdfHelpers.CastAs<PdfArray>(field.Get("Kids"));
			bool hasFieldKids = false;
			if (kids != null)
			{
				foreach (ContentEntry kid in kids)
				{
					PdfDictionary kidField = PdfHelpers.CastAs<PdfDictionary>(kid);
					hasFieldKids |= kidField != null && kidField.ContainsKey("T");
				}
			}
			if (hasFieldKids)
			{
				Collect(kids, name, depth + 1);
			}
			else if (name != null && !fields.ContainsKey(name))
			{
				fields[name] = field;
				names.Add(name);
			}
		}
	}

	internal List<string> Names()
	{
		return names;
	}

	/// <summary>
	/// The field with a full name: a text field for /FT /Tx, a choice list for /Ch, otherwise
	/// the plain loaded field; null when there is none.
	/// </summary>
	public ControlBase GetField(string name)
	{
		PdfDictionary field;
		if (!fields.TryGetValue(name, out field))
		{
			return null;
		}
		PdfName type = FormWidgetBase.GetFieldEntry(field, document.Resolver(), "FT", true) as PdfName;
		FormWidgetBase control;
		if (type != null && type.Value() == "Tx")
		{
			control = new TextFieldWidget(field, document.Resolver());
		}
		else if (type != null && type.Value() == "Ch")
		{
			control = new SelectList(field, document.Resolver());
		}
		else
		{
			control = new FormWidgetBase(field, document.Resolver());
		}
		control.SetPage(document.GetPages().GetCount() > 0 ? document.GetPages().GetItem(0) : null);
		return control;
	}
}

namespace Valrozo.Documents.Pdf
{
	internal enum PdfGraphicsUnit
	{
		Centimeter = 0,
		Inch = 1,
		Millimeter = 2,
		Point = 3,
		Pixel = 4,
		Pica = 5,
		Document = 6
	}

	/// <summary>
	/// How the viewer shows the pages of a document: the transition from one page to the next.
	/// </summary>
	public class PdfTransition
	{
		private PageTransitionDictionary impl;

		internal PdfTransition(PageTransitionDictionary impl)
		{
			this.impl = impl;
		}

		public PdfTransitionEffect Effect
		{
			get { return (PdfTransitionEffect)this.impl.Style; }
			set { this.impl.Style = (int)value; this.impl.IsSet = true; }
		}

		public PdfTransitionDimension Dimension
		{
			get { return (PdfTransitionDimension)this.impl.Dimension; }
			set { this.impl.Dimension = (int)value; this.impl.IsSet = true; }
		}

		public PdfTransitionMotionDirection MotionDirection
		{
			get { return (PdfTransitionMotionDirection)this.impl.Motion; }
			set { this.impl.Motion = (int)value; this.impl.IsSet = true; }
		}

		public PdfTransitionAngleDirection AngleDirection
		{
			get { return (PdfTransitionAngleDirection)this.impl.Direction; }
			set { this.impl.Direction = (int)value; this.impl.IsSet = true; }
		}

		/// <summary>
		/// The duration of the transition, in seconds.
		/// </summary>
		public float Duration
		{
			get { return this.impl.Duration; }
			set { this.impl.Duration = value; this.impl.IsSet = true; }
		}
	}

	/// <summary>
	/// How the viewer opens the document.
	/// </summary>
	public class PdfViewerPreferences
	{
		private ViewerPreferencesImpl impl;

		internal PdfViewerPreferences(ViewerPreferencesImpl impl)
		{
			this.impl = impl;
		}

		/// <summary>
		/// What the viewer shows beside the pages: nothing, the outline, thumbnails, attachments,
		/// or the pages in full screen.
		/// </summary>
		public PdfPageMode PageMode
		{
			get { return (PdfPageMode)this.impl.PageMode; }
			set { this.impl.PageMode = (InputKind)value; }
		}
	}

	/// <summary>
	/// The annotations of a page.
	/// </summary>
	public class PdfAnnotationCollection
	{
		private PageAnnotationCollection impl;

		internal PdfAnnotationCollection(PageAnnotationCollection impl)
		{
			this.impl = impl;
		}
	}

	/// <summary>
	/// The layers (content streams) of a page.
	/// </summary>
	public class PdfLayerCollection
	{
		private LayerCollection impl;

		internal PdfLayerCollection(LayerCollection impl)
		{
			this.impl = impl;
		}
	}

	/// <summary>
	/// The fields of a document's form.
	/// </summary>
	public class PdfAcroFormFieldCollection
	{
		private FormFieldList impl;

		internal PdfAcroFormFieldCollection(FormFieldList impl)
		{
			this.impl = impl;
		}
	}

	/// <summary>
	/// A header or footer: an area drawn on every page, docked to the top or bottom margin. Draw
	/// on it through Graphics, then set it as a header or footer of the document.
	/// </summary>
	public class PdfPageHeaderFooter
	{
		private Placement impl;

		internal PdfPageHeaderFooter(Placement impl)
		{
			this.impl = impl;
		}

		public PdfPageHeaderFooter(RectangleF bounds)
		{
			this.impl = new Placement(bounds);
		}

		internal Placement GetPlacement()
		{
			return this.impl;
		}

		internal void SetBounds(float x, float y, float width, float height)
		{
			this.impl.Bounds = new RectangleF(x, y, width, height);
		}

		public float Height
		{
			get { return this.impl.Height; }
		}

		public PdfGraphics Graphics
		{
			get { return new PdfGraphics(this.impl.Dimensions.GetGraphics()); }
		}
	}

	/// <summary>
	/// Something laid out on pages one after another: a text fragment.
	/// </summary>
	public abstract class PdfFragment
	{
		public abstract void Draw(PdfPage page);

		internal abstract LayoutResult Layout(HostContext page, LayoutResult previousLayout);

		internal abstract RectangleF CalculateCurrentPosition(HostContext page, LayoutResult previousLayout);
	}

	/// <summary>
	/// A block laid out on pages: a text paragraph.
	/// </summary>
	public abstract class PdfParagraph
	{
		public abstract void Draw(PdfPage page);

		internal abstract LayoutResult Layout(HostContext page, LayoutResult previousLayout);
	}

	/// <summary>
	/// Paragraphs drawn one below the other on the first page, and over later pages, when the
	/// document is saved. A later save draws only the paragraphs added since, below the others.
	/// </summary>
	public class PdfSectionCollection : PdfParagraphCollection
	{
		private int drawn;
		private LayoutResult previous;

		public void Draw(PdfPage page)
		{
			if (page == null)
			{
				throw new ArgumentNullException("page");
			}
			for (; drawn < Count; drawn++)
			{
				previous = this[drawn].Layout(page.GetImpl(), previous);
			}
		}
	}

	/// <summary>
	/// Base of the bullet and numbered lists.
	/// </summary>
	public abstract class PdfList
	{
		internal abstract TextItemBase GetImpl();

		public abstract void Draw(PdfGraphics graphics, float x, float y);

		public abstract PdfBrush Brush { get; set; }

		public abstract PdfFont Font { get; set; }

		public abstract PdfPen Pen { get; set; }

		public abstract float Indent { get; set; }

		public abstract float TextIndent { get; set; }

		public abstract PdfListItemCollection Items { get; }
	}

	/// <summary>
	/// The items of a list; changes go straight to the list.
	/// </summary>
	public class PdfListItemCollection
	{
		private TextItemBase impl;

		internal PdfListItemCollection(TextItemBase impl)
		{
			this.impl = impl;
		}

		public void Add(string item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}
			this.impl.Items().Add(item);
		}

		public int Count
		{
			get { return this.impl.Items().Count; }
		}

		public string this[int index]
		{
			get { return this.impl.Items()[index]; }
			set { this.impl.Items()[index] = value; }
		}
	}
}
