using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// Base of a form field: its field dictionary and the page it sits on. A field flagged for
/// flattening (a9) is drawn onto its page and dropped from the form when the form is written.
/// </summary>
internal abstract class ControlBase : IColorSpace
{
	private PdfDictionary dictionary = new PdfDictionary();
	private Page page;
	private bool flatten;

	/// <summary>
	/// A new field: its kids (the widget) are built, then the field's own entries.
	/// </summary>
	internal ControlBase()
	{
		BuildKids();
		Initialize();
	}

	public ControlBase(Page page, string name) : this()
	{
		if (page == null)
		{
			throw new ArgumentNullException("page");
		}
		this.page = page;
		dictionary.Set("T", new ByteEncoding(name ?? string.Empty));
	}

	internal ControlBase(PdfDictionary dictionary)
	{
		this.dictionary = dictionary;
	}

	public PdfDictionary Dictionary
	{
		get { return dictionary; }
	}

	public Page Page
	{
		get { return page; }
	}

	public PdfDictionary GetFieldDictionary()
	{
		return dictionary;
	}

	public Page GetPage()
	{
		return page;
	}

	internal void SetPage(Page value)
	{
		page = value;
	}

	/// <summary>
	/// Whether the field is flattened when the form is written.
	/// </summary>
	public bool GetFlatten()
	{
		return flatten;
	}

	internal void SetFlatten(bool value)
	{
		flatten = value;
	}

	/// <summary>
	/// Flattens the field: its normal appearances are drawn onto the pages of its widgets.
	/// </summary>
	public virtual void Flatten()
	{
		foreach (PdfDictionary widget in Widgets())
		{
			PdfDictionary appearance = PdfHelpers.CastAs<PdfDictionary>(widget.Get("AP"));
			ContentStream normal = appearance == null ? null : PdfHelpers.CastAs<ContentStream>(appearance.Get("N"));
			PdfArray rect = PdfHelpers.CastAs<PdfArray>(widget.Get("Rect"));
			PdfDictionary pageDictionary = PdfHelpers.CastAs<PdfDictionary>(widget.Get("P"));
			if (normal == null || rect == null || page == null)
			{
				continue;
			}
			float[] r = new float[4];
			for (int k = 0; k < 4 && k < rect.Count(); k++)
			{
				PdfInteger value = PdfHelpers.CastAs<PdfInteger>(rect.Get(k));
				r[k] = value == null ? 0f : value.FloatValue();
			}
			PageContext2 g = page.GetGraphics();
			string name = g.AddResource("XObject", "Fm", normal);
			g.Write("q 1 0 0 1 " + PageContext2.N(Math.Min(r[0], r[2])) + " " + PageContext2.N(Math.Min(r[1], r[3])) + " cm /" + name + " Do Q\n");
		}
	}

	/// <summary>
	/// The widget dictionaries of the field: its kids, or the field itself.
	/// </summary>
	internal List<PdfDictionary> Widgets()
	{
		List<PdfDictionary> widgets = new List<PdfDictionary>();
		PdfArray kids = PdfHelpers.CastAs<PdfArray>(dictionary.Get("Kids"));
		if (kids == null)
		{
			widgets.Add(dictionary);
			return widgets;
		}
		foreach (ContentEntry kid in kids)
		{
			PdfDictionary widget = PdfHelpers.CastAs<PdfDictionary>(kid);
			if (widget != null)
			{
				widgets.Add(widget);
			}
		}
		return widgets;
	}

	/// <summary>
	/// Brings the field's appearance up to date before the form is written.
	/// </summary>
	public virtual void PrepareToWrite()
	{
		EnsureAppearance();
		Refresh();
		RefreshItems();
	}

	/// <summary>
	/// Writes the field's own entries (its type and flags); runs once, when the field is made.
	/// </summary>
	protected virtual void Initialize()
	{
	}

	/// <summary>
	/// Brings the field's entries and state appearances up to date with its value.
	/// </summary>
	internal virtual void Refresh()
	{
	}

	internal void Invalidate()
	{
		Refresh();
	}

	public DocumentFlags GetFieldFlags()
	{
		PdfInteger flags = PdfHelpers.CastAs<PdfInteger>(dictionary.Get("Ff"));
		return flags == null ? DocumentFlags.None : (DocumentFlags)flags.IntValue();
	}

	public void SetFieldFlags(DocumentFlags value)
	{
		dictionary.Set("Ff", (int)value);
	}

	internal virtual void AttachWidget()
	{
	}

	/// <summary>
	/// Makes the appearance of the field when the form does not ask viewers to make it.
	/// </summary>
	internal virtual void EnsureAppearance()
	{
	}

	/// <summary>
	/// The form of the document the field's page belongs to.
	/// </summary>
	internal AcroForm GetForm()
	{
		HostContext host = page as HostContext;
		return host == null || host.GetOwnerDocument() == null ? null : host.GetOwnerDocument().GetForm();
	}

	public virtual AcroForm GetCharacteristics()
	{
		return GetForm();
	}

	protected virtual void BuildKids()
	{
	}

	internal virtual void RefreshItems()
	{
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		return dictionary;
	}
}

/// <summary>
/// A field of a loaded form: read through its dictionary, with inherited entries looked up on
/// its parents, and written back in place.
/// </summary>
internal class FormWidgetBase : ControlBase
{
	private ObjectResolver resolver;
	private bool changed;

	internal struct FieldDrawInfo
	{
		public RectangleF Bounds;
		public Canvas BorderPen;
		public ButtonKind BorderKind;
		public int BorderWidth;
		public Brush2 BackBrush;
		public Brush2 ForeBrush;
		public Brush2 ShadowBrush;
		public Font Font;
		public StringFormat Format;
		public int Rotation;
	}

	internal FormWidgetBase(PdfDictionary dictionary, ObjectResolver resolver) : base(dictionary)
	{
		this.resolver = resolver ?? new ObjectResolver();
	}

	public ObjectResolver Resolver()
	{
		return resolver;
	}

	/// <summary>
	/// An entry of a field dictionary, looked up on its parents too when inherited is set.
	/// </summary>
	public static ContentEntry GetFieldEntry(PdfDictionary dictionary, ObjectResolver resolver, string key, bool inherited)
	{
		for (int depth = 0; dictionary != null && depth < 32; depth++)
		{
			if (dictionary.ContainsKey(key))
			{
				return resolver.Resolve(dictionary.Get(key));
			}
			if (!inherited)
			{
				break;
			}
			dictionary = resolver.Resolve(dictionary.Get("Parent")) as PdfDictionary;
		}
		return null;
	}

	public DocumentFlags GetInheritedFieldFlags()
	{
		PdfInteger flags = GetFieldEntry(Dictionary, resolver, "Ff", true) as PdfInteger;
		return flags == null ? DocumentFlags.None : (DocumentFlags)flags.IntValue();
	}

	public void ChangeFieldFlags(DocumentFlags value)
	{
		Dictionary.Set("Ff", (int)value);
		SetChanged(true);
	}

	/// <summary>
	/// The kids array, or null for a field that is its own widget.
	/// </summary>
	public PdfArray GetKids()
	{
		return resolver.Resolve(Dictionary.Get("Kids")) as PdfArray;
	}

	/// <summary>
	/// The widget dictionary of a field: its first kid, or the field itself.
	/// </summary>
	public PdfDictionary GetWidget(PdfDictionary field, ObjectResolver reader)
	{
		PdfArray kids = reader.Resolve(field.Get("Kids")) as PdfArray;
		if (kids != null && kids.Count() > 0)
		{
			return reader.Resolve(kids.Get(0)) as PdfDictionary;
		}
		return field;
	}

	/// <summary>
	/// The rectangle of the widget, top-down from the top left of its page.
	/// </summary>
	public RectangleF GetWidgetBounds()
	{
		PdfDictionary widget = GetWidget(Dictionary, resolver);
		PdfArray rect = resolver.Resolve(widget.Get("Rect")) as PdfArray;
		if (rect == null || rect.Count() < 4)
		{
			return RectangleF.Empty;
		}
		float[] v = new float[4];
		for (int k = 0; k < 4; k++)
		{
			PdfInteger number = resolver.Resolve(rect.Get(k)) as PdfInteger;
			v[k] = number == null ? 0f : number.FloatValue();
		}
		float height = Page == null ? 0f : Page.GetSize().Height;
		return new RectangleF(Math.Min(v[0], v[2]), height - Math.Max(v[1], v[3]), Math.Abs(v[2] - v[0]), Math.Abs(v[3] - v[1]));
	}

	/// <summary>
	/// The border width of the widget.
	/// </summary>
	public float GetBorderWidth()
	{
		PdfDictionary widget = GetWidget(Dictionary, resolver);
		PdfDictionary border = resolver.Resolve(widget.Get("BS")) as PdfDictionary;
		PdfInteger width = border == null ? null : resolver.Resolve(border.Get("W")) as PdfInteger;
		return width == null ? 1f : width.FloatValue();
	}

	/// <summary>
	/// The background colour of the widget.
	/// </summary>
	public RgbColor GetBackgroundColor()
	{
		PdfDictionary widget = GetWidget(Dictionary, resolver);
		PdfDictionary characteristics = resolver.Resolve(widget.Get("MK")) as PdfDictionary;
		PdfArray background = characteristics == null ? null : resolver.Resolve(characteristics.Get("BG")) as PdfArray;
		return ColorOf(background, new RgbColor(255, 255, 255));
	}

	private RgbColor ColorOf(PdfArray array, RgbColor fallback)
	{
		if (array == null || array.Count() == 0)
		{
			return fallback;
		}
		float[] v = new float[array.Count()];
		for (int k = 0; k < v.Length; k++)
		{
			PdfInteger number = resolver.Resolve(array.Get(k)) as PdfInteger;
			v[k] = number == null ? 0f : number.FloatValue();
		}
		if (v.Length == 1)
		{
			return new RgbColor(v[0], v[0], v[0]);
		}
		if (v.Length == 4)
		{
			return new RgbColor((1f - v[0]) * (1f - v[3]), (1f - v[1]) * (1f - v[3]), (1f - v[2]) * (1f - v[3]));
		}
		return new RgbColor(v[0], v[1], v[2]);
	}

	/// <summary>
	/// The text colour of a default appearance string such as "/Helv 12 Tf 1 0 0 rg".
	/// </summary>
	public RgbColor GetTextColor(string appearance)
	{
		string[] parts = (appearance ?? string.Empty).Split(new char[] { ' ', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
		for (int k = 0; k < parts.Length; k++)
		{
			float v;
			if (parts[k] == "rg" && k >= 3)
			{
				return new RgbColor(Parse(parts[k - 3]), Parse(parts[k - 2]), Parse(parts[k - 1]));
			}
			if (parts[k] == "g" && k >= 1 && float.TryParse(parts[k - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out v))
			{
				return new RgbColor(v, v, v);
			}
		}
		return new RgbColor(0, 0, 0);
	}

	private static float Parse(string text)
	{
		float value;
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0f;
	}

	/// <summary>
	/// The font name and size of a default appearance string.
	/// </summary>
	public string ParseFont(string appearance, out float size)
	{
		size = 0f;
		string[] parts = (appearance ?? string.Empty).Split(new char[] { ' ', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
		for (int k = 0; k < parts.Length; k++)
		{
			if (parts[k] == "Tf" && k >= 2)
			{
				size = Parse(parts[k - 1]);
				return parts[k - 2].TrimStart('/');
			}
		}
		return null;
	}

	/// <summary>
	/// The font of the field's default appearance; Helvetica of its size when it names another.
	/// </summary>
	public Font GetFont()
	{
		float size;
		ByteEncoding appearance = GetFieldEntry(Dictionary, resolver, "DA", true) as ByteEncoding;
		ParseFont(appearance == null ? null : appearance.Text(), out size);
		if (size <= 0f)
		{
			size = GetAutoFontSize(BlendMode.Helvetica);
		}
		return new FontStyle(BlendMode.Helvetica, size);
	}

	/// <summary>
	/// Marks the field changed, so its appearance is made again when the form is written.
	/// </summary>
	public void SetChanged(bool value)
	{
		changed = value;
	}

	public bool IsReadOnly()
	{
		return (GetInheritedFieldFlags() & DocumentFlags.ReadOnly) != 0;
	}

	/// <summary>
	/// The form the field belongs to.
	/// </summary>
	public LoadedForm GetLoadedForm()
	{
		PdfDocument document = Page is LoadedPage ? ((LoadedPage)Page).GetDocument() : null;
		return document == null ? null : new LoadedForm(document);
	}

	/// <summary>
	/// What drawing the field's text needs: its rectangle, pen, border, colours, font and format.
	/// </summary>
	public void GetDrawInfo(out FieldDrawInfo info, PageContext context)
	{
		info = new FieldDrawInfo();
		info.Bounds = context == null ? GetWidgetBounds() : context.GetBounds();
		info.BorderWidth = 1;
		info.BorderKind = ButtonKind.Solid;
		info.BorderPen = new Canvas(new RgbColor(0, 0, 0), GetBorderWidth());
		info.BackBrush = new ImmutableColorBrush(GetBackgroundColor());
		ByteEncoding appearance = GetFieldEntry(Dictionary, resolver, "DA", true) as ByteEncoding;
		info.ForeBrush = new ImmutableColorBrush(GetTextColor(appearance == null ? null : appearance.Text()));
		info.ShadowBrush = new ImmutableColorBrush(new RgbColor(192, 192, 192));
		info.Font = GetFont();
		info.Format = new StringFormat(BorderSide.Left, Quality.Center);
		info.Rotation = 0;
	}

	public override void PrepareToWrite()
	{
		if (changed)
		{
			UpdateAppearances();
		}
	}

	internal virtual void UpdateAppearances()
	{
	}

	internal virtual void PositionWidgets()
	{
	}

	internal virtual float GetAutoFontSize(BlendMode family)
	{
		return 12f;
	}
}

/// <summary>
/// The AcroForm of a loaded document.
/// </summary>
internal class LoadedForm
{
	private PdfDocument document;

	public LoadedForm(PdfDocument document)
	{
		this.document = document;
	}

	private PdfDictionary Form()
	{
		PdfDictionary form = PdfHelpers.CastAs<PdfDictionary>(document.GetCatalog().Get("AcroForm"));
		if (form == null)
		{
			form = new PdfDictionary();
			document.GetCatalog().Set("AcroForm", new PdfReference(form));
		}
		return form;
	}

	/// <summary>
	/// Sets NeedAppearances, so viewers make the appearances again.
	/// </summary>
	public void SetNeedAppearances(bool value)
	{
		Form().Set("NeedAppearances", value);
	}

	public bool GetNeedAppearances()
	{
		PdfBoolean value = PdfHelpers.CastAs<PdfBoolean>(Form().Get("NeedAppearances"));
		return value != null && value.Value();
	}

	/// <summary>
	/// The default resources of the form.
	/// </summary>
	public PdfDictionary GetResources()
	{
		PdfDictionary resources = PdfHelpers.CastAs<PdfDictionary>(Form().Get("DR"));
		if (resources == null)
		{
			resources = new PdfDictionary();
			Form().Set("DR", resources);
		}
		return resources;
	}

	public bool b()
	{
		return GetNeedAppearances();
	}
}

/// <summary>
/// The kid widgets of a loaded field.
/// </summary>
internal class WidgetCollection : CollectionBase
{
	public void Add(ChildWidgetRef child)
	{
		ItemList().Add(child);
	}

	public ChildWidgetRef GetItem(int index)
	{
		return (ChildWidgetRef)ItemList()[index];
	}
}

/// <summary>
/// A widget of a field: its bounds and page.
/// </summary>
internal class PageContext
{
	protected PdfDictionary widget;
	protected FormWidgetBase field;

	public PageContext(FormWidgetBase field, PdfDictionary widget)
	{
		this.field = field;
		this.widget = widget;
	}

	/// <summary>
	/// The rectangle of the widget, top-down on its page.
	/// </summary>
	public RectangleF GetBounds()
	{
		PdfArray rect = field.Resolver().Resolve(widget == null ? null : widget.Get("Rect")) as PdfArray;
		if (rect == null || rect.Count() < 4)
		{
			return field.GetWidgetBounds();
		}
		float[] v = new float[4];
		for (int k = 0; k < 4; k++)
		{
			PdfInteger number = field.Resolver().Resolve(rect.Get(k)) as PdfInteger;
			v[k] = number == null ? 0f : number.FloatValue();
		}
		Page page = GetPage();
		float height = page == null ? 0f : page.GetSize().Height;
		return new RectangleF(Math.Min(v[0], v[2]), height - Math.Max(v[1], v[3]), Math.Abs(v[2] - v[0]), Math.Abs(v[3] - v[1]));
	}

	/// <summary>
	/// The page of the widget: the one its P entry names, or the field's.
	/// </summary>
	public Page GetPage()
	{
		PdfDictionary pageDictionary = widget == null ? null : field.Resolver().Resolve(widget.Get("P")) as PdfDictionary;
		LoadedPage fieldPage = field.Page as LoadedPage;
		if (pageDictionary != null && fieldPage != null)
		{
			LoadedPageList pages = fieldPage.GetDocument().GetPages();
			for (int k = 0; k < pages.GetCount(); k++)
			{
				if (ReferenceEquals(pages.GetItem(k).Dictionary, pageDictionary))
				{
					return pages.GetItem(k);
				}
			}
		}
		return field.Page;
	}
}

/// <summary>
/// A kid widget of a loaded field, at its index in the kids array.
/// </summary>
internal class ChildWidgetRef : PageContext
{
	private int index;

	public ChildWidgetRef(FormWidgetBase field, int index, PdfDictionary widget) : base(field, widget)
	{
		this.index = index;
	}

	internal int Index
	{
		get { return index; }
	}
}

/// <summary>
/// The options of a choice field, written as its /Opt array.
/// </summary>
internal class OptionList : CollectionBase, IColorSpace
{
	public OptionItem GetItem(int index)
	{
		return (OptionItem)ItemList()[index];
	}

	public void Add(OptionItem item)
	{
		ItemList().Add(item);
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		PdfArray array = new PdfArray();
		foreach (OptionItem item in ItemList())
		{
			if (item.GetValue() != null && item.GetValue() != item.GetText())
			{
				array.Add(new PdfArray(new ContentEntry[] { new ByteEncoding(item.GetValue()), new ByteEncoding(item.GetText()) }));
			}
			else
			{
				array.Add(new ByteEncoding(item.GetText()));
			}
		}
		return array;
	}
}

/// <summary>
/// An option of a choice field: the text shown and the value exported.
/// </summary>
internal class OptionItem
{
	private string text;
	private string value;

	public OptionItem(string text, string value)
	{
		this.text = text;
		this.value = value;
	}

	public string GetText()
	{
		return text;
	}

	public string GetValue()
	{
		return value ?? text;
	}

	public void SetValue(string newValue)
	{
		value = newValue;
	}
}

/// <summary>
/// The items of a loaded choice field.
/// </summary>
internal class ItemCollection : CollectionBase, IEnumerable
{
	private SelectList owner;

	public ItemCollection(SelectList owner)
	{
		this.owner = owner;
	}

	public void Add(ListItem item)
	{
		ItemList().Add(item);
	}

	public ListItem GetItem(int index)
	{
		return (ListItem)ItemList()[index];
	}

	public IEnumerator GetEnumerator()
	{
		return ItemList().GetEnumerator();
	}
}

/// <summary>
/// An item of a loaded choice field: its text (GetText) and export value (GetValue, the text when it has
/// none).
/// </summary>
internal class ListItem
{
	private string text;
	private string value;
	private SelectList owner;
	private ObjectResolver resolver;

	public ListItem(string text, string value, SelectList owner, ObjectResolver resolver)
	{
		this.text = text;
		this.value = value;
		this.owner = owner;
		this.resolver = resolver;
	}

	public string GetText()
	{
		return text;
	}

	public string GetValue()
	{
		return value ?? text;
	}
}

/// <summary>
/// The fields of a new form, written as its /Fields array.
/// </summary>
internal class FormFieldList : CollectionBase, IColorSpace
{
	private AcroForm form;

	/// <summary>
	/// Ties the list to its form.
	/// </summary>
	public void SetForm(AcroForm value)
	{
		form = value;
	}

	public ControlBase GetItem(int index)
	{
		return (ControlBase)ItemList()[index];
	}

	public void Add(ControlBase control)
	{
		ItemList().Add(control);
		control.AttachWidget();
	}

	public void Remove(ControlBase control)
	{
		ItemList().Remove(control);
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		PdfArray fields = new PdfArray();
		foreach (ControlBase control in ItemList())
		{
			fields.Add(new PdfReference(control));
		}
		return fields;
	}
}

/// <summary>
/// The default resources of a new form (/DR): the fonts its fields' default appearances name.
/// </summary>
internal class FormResources : IColorSpace
{
	private PdfDictionary dictionary = new PdfDictionary();

	public FormResources()
	{
		PdfDictionary fonts = new PdfDictionary();
		fonts.Set("Helv", new PdfReference(new FontStyle(BlendMode.Helvetica, 12f).GetFontObject()));
		fonts.Set("TiRo", new PdfReference(new FontStyle(BlendMode.TimesRoman, 12f).GetFontObject()));
		fonts.Set("ZaDb", new PdfReference(new FontStyle(BlendMode.ZapfDingbats, 12f).GetFontObject()));
		dictionary.Set("Font", fonts);
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		return dictionary;
	}
}

/// <summary>
/// Signature flags of a form (/SigFlags).
/// </summary>
[Flags]
internal enum SignatureFlags
{
	None = 0,
	SignaturesExist = 1,
	AppendOnly = 2
}

/// <summary>
/// What a signature field signs with: whether its mark is drawn (ShowsMark) and the certificate (GetCertificate).
/// </summary>
internal interface ISignal
{
	bool ShowsMark();

	X509Certificate2 GetCertificate();
}

/// <summary>
/// The signature dictionary of a signature field (/V): the handler, the signer's certificate and
/// name and the signing time; the document's form is flagged as holding signatures.
/// </summary>
internal class Sampler : IColorSpace
{
	private PdfDictionary dictionary = new PdfDictionary();

	public Sampler(Document2 document, ISignal signal, X509Certificate2 certificate)
	{
		dictionary.SetName("Type", "Sig");
		dictionary.SetName("Filter", "Adobe.PPKLite");
		dictionary.SetName("SubFilter", "adbe.x509.rsa_sha1");
		if (certificate != null)
		{
			dictionary.Set("Cert", new ByteEncoding(certificate.RawData, true));
			dictionary.SetString("Name", certificate.GetNameInfo(X509NameType.SimpleName, false));
		}
		dictionary.SetValue("M", DateTime.Now);
		Document created = document as Document;
		if (created != null && created.GetForm() != null)
		{
			created.GetForm().SetSigFlags(SignatureFlags.SignaturesExist | SignatureFlags.AppendOnly);
		}
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		return dictionary;
	}
}
