using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Base of the new and the loaded document: compression, document information, and writing. A
/// document is written by numbering every object reachable from its catalog and information
/// dictionary, then writing the objects, the cross-reference table and the trailer.
/// </summary>
internal abstract class Document2 : IDisposable
{
	private Corner compression = Corner.Center;
	private StreamFilter filter;
	private ObjectResolver resolver = new ObjectResolver();
	private DocumentInfo info;
	private Dictionary<object, ObjectEntry2> table;
	private List<ObjectEntry2> order;
	private bool closed;

	protected Document2()
	{
		filter = new StreamFilter(compression);
	}

	public StreamFilter GetFilter()
	{
		return filter;
	}

	public Corner GetCompression()
	{
		return compression;
	}

	/// <summary>
	/// Sets the compression level; None writes streams as they are.
	/// </summary>
	public void SetCompression(Corner level)
	{
		compression = level;
		filter.SetLevel(level);
	}

	public ObjectResolver Resolver()
	{
		return resolver;
	}

	public DocumentInfo Info()
	{
		if (info == null)
		{
			info = CreateInfo();
		}
		return info;
	}

	protected virtual DocumentInfo CreateInfo()
	{
		return new DocumentInfo();
	}

	/// <summary>
	/// The catalog dictionary written as /Root.
	/// </summary>
	protected abstract PdfDictionary BuildCatalog();

	/// <summary>
	/// Runs before the objects are numbered, for work that adds content.
	/// </summary>
	protected virtual void BeforeSave()
	{
	}

	protected virtual void AfterSave()
	{
	}

	/// <summary>
	/// Writes the document to a stream; the stream is left open.
	/// </summary>
	public virtual void Save(Stream stream)
	{
		if (stream == null)
		{
			throw new ArgumentNullException("stream");
		}
		BeforeSave();
		try
		{
			byte[] bytes = WriteDocument();
			stream.Write(bytes, 0, bytes.Length);
			stream.Flush();
		}
		finally
		{
			AfterSave();
		}
	}

	private byte[] WriteDocument()
	{
		MemoryStream output = new MemoryStream();
		Serializer writer = new Serializer(output);
		writer.Settings = this;
		table = new Dictionary<object, ObjectEntry2>(new IdentityComparer());
		order = new List<ObjectEntry2>();
		PdfDictionary catalog = BuildCatalog();
		DocumentInfo documentInfo = Info();
		documentInfo.SetModDate(DateTime.Now);
		writer.Write("%PDF-1.5\r\n");
		writer.Write(new byte[] { (byte)'%', 0xe2, 0xe3, 0xcf, 0xd3, 13, 10 });
		int root = RegisterObject(catalog);
		int infoNumber = RegisterObject(((IColorSpace)documentInfo).GetContentEntry());
		for (int i = 0; i < order.Count; i++)
		{
			ObjectEntry2 entry = order[i];
			entry.Offset = writer.Position;
			writer.Write(entry.Number);
			writer.Write(" 0 obj\r\n");
			writer.Write(entry.GetEntry());
			writer.Write("\r\nendobj\r\n");
		}
		long xref = writer.Position;
		writer.Write("xref\r\n0 ");
		writer.Write(order.Count + 1);
		writer.Write("\r\n0000000000 65535 f\r\n");
		foreach (ObjectEntry2 entry in order)
		{
			writer.Write(entry.Offset.ToString("0000000000") + " 00000 n\r\n");
		}
		string id = FileId();
		writer.Write("trailer\r\n<</Size " + (order.Count + 1) + " /Root " + root + " 0 R /Info " + infoNumber + " 0 R /ID [<" + id + "><" + id + ">]>>\r\nstartxref\r\n");
		writer.Write(xref);
		writer.Write("\r\n%%EOF\r\n");
		table = null;
		order = null;
		return output.ToArray();
	}

	private string FileId()
	{
		using (MD5 md5 = MD5.Create())
		{
			byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(DateTime.Now.Ticks + "/" + order.Count + "/" + GetHashCode()));
			return BitConverter.ToString(hash).Replace("-", "");
		}
	}

	/// <summary>
	/// The number of an object in the document being written; an object seen for the first time
	/// gets the next number and is written after those before it.
	/// </summary>
	internal int RegisterObject(object key)
	{
		IColorSpace wrapper = key as IColorSpace;
		ContentEntry entry = wrapper != null ? wrapper.GetContentEntry() : key as ContentEntry;
		if (entry == null)
		{
			throw new InvalidOperationException("The document is not being written.");
		}
		ObjectEntry2 found;
		if (!table.TryGetValue(entry, out found))
		{
			found = new ObjectEntry2(order.Count + 1, entry);
			table.Add(entry, found);
			order.Add(found);
		}
		return found.Number;
	}

	/// <summary>
	/// Closes the document; a loaded document lets go of its source.
	/// </summary>
	public virtual void Dispose(bool disposing)
	{
		closed = true;
	}

	internal bool IsClosed
	{
		get { return closed; }
	}

	public void Dispose()
	{
		Dispose(true);
	}

	/// <summary>
	/// Appends every page of source to destination.
	/// </summary>
	public static void AppendAllPages(PdfDocument destination, PdfDocument source)
	{
		int count = source.GetPages().GetCount();
		if (count > 0)
		{
			destination.AppendPages(source, 0, count - 1);
		}
	}

	/// <summary>
	/// A copy of a page dictionary for another page tree: no Parent, and the inheritable entries
	/// resolved from the source tree. Direct arrays and dictionaries (Contents, Resources) are
	/// copied, so drawing on the copy leaves the source page as it was.
	/// </summary>
	internal static PdfDictionary CopyPageDictionary(PdfDictionary page)
	{
		PdfDictionary copy = (PdfDictionary)page.Copy();
		copy.Remove("Parent");
		foreach (string key in new string[] { "Resources", "MediaBox", "CropBox", "Rotate" })
		{
			if (!copy.ContainsKey(key))
			{
				ContentEntry inherited = Inherited(page, key);
				if (inherited != null)
				{
					copy.Set(key, inherited.Copy());
				}
			}
		}
		return copy;
	}

	internal static ContentEntry Inherited(PdfDictionary page, string key)
	{
		PdfDictionary node = page;
		for (int depth = 0; node != null && depth < 64; depth++)
		{
			ContentEntry value = node.Get(key);
			if (value != null)
			{
				return value;
			}
			node = PdfHelpers.CastAs<PdfDictionary>(node.Get("Parent"));
		}
		return null;
	}

	private class IdentityComparer : IEqualityComparer<object>
	{
		bool IEqualityComparer<object>.Equals(object x, object y)
		{
			return ReferenceEquals(x, y);
		}

		int IEqualityComparer<object>.GetHashCode(object obj)
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
		}
	}
}

/// <summary>
/// A new document: pages in sections, each section with its page setup, plus headers and
/// footers, attachments, a form and viewer preferences.
/// </summary>
internal partial class Document : Document2
{
	private static Font defaultFont;
	internal static ConformanceLevel Conformance = ConformanceLevel.None;
	private PageBoxCollection sections;
	private DocumentPageList pages;
	private PageNeighborMap templates = new PageNeighborMap();
	private PageSetup pageSetup = new PageSetup();
	private AttachmentListImpl attachments = new AttachmentListImpl();
	private ViewerPreferencesImpl viewerPreferences = new ViewerPreferencesImpl();
	private List<Layer> templateLayers = new List<Layer>();
	private PdfDictionary outlines;

	public Document()
	{
		sections = new PageBoxCollection(this);
		pages = new DocumentPageList(this);
	}

	/// <summary>
	/// The font text is drawn with when none is given: Helvetica 8.
	/// </summary>
	public static Font GetDefaultFont()
	{
		if (defaultFont == null)
		{
			defaultFont = new FontStyle(BlendMode.Helvetica, 8f);
		}
		return defaultFont;
	}

	public DocumentPageList PageList()
	{
		return pages;
	}

	public PageBoxCollection Sections()
	{
		return sections;
	}

	/// <summary>
	/// The colour space the document draws in.
	/// </summary>
	public DeviceKind GetColorSpace()
	{
		return DeviceKind.DeviceRGB;
	}

	public PageNeighborMap Templates()
	{
		return templates;
	}

	public PageSetup GetPageSetup()
	{
		return pageSetup;
	}

	public AttachmentListImpl GetAttachments()
	{
		return attachments;
	}

	public ViewerPreferencesImpl GetViewerPreferences()
	{
		return viewerPreferences;
	}

	internal PdfDictionary Outlines()
	{
		if (outlines == null)
		{
			outlines = new PdfDictionary();
			outlines.SetName("Type", "Outlines");
		}
		return outlines;
	}

	/// <summary>
	/// The pages of all sections, in order.
	/// </summary>
	internal List<HostContext> Pages
	{
		get
		{
			List<HostContext> list = new List<HostContext>();
			foreach (PageBox section in sections)
			{
				list.AddRange(section.Pages);
			}
			return list;
		}
	}

	/// <summary>
	/// Saves to a file, replacing it.
	/// </summary>
	public void Save(string fileName)
	{
		using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
		{
			Save(stream);
		}
	}

	/// <summary>
	/// Adds a copy of page index of a loaded document as a new page.
	/// </summary>
	public void ImportPage(PdfDocument source, int index)
	{
		Page page = source.GetPages().GetItem(index);
		HostContext host = new HostContext(CopyPageDictionary(page.Dictionary));
		pages.Add(host);
	}

	public void Close()
	{
		Dispose(true);
	}

	/// <summary>
	/// A copy of the document, written and read back as a new document.
	/// </summary>
	public object Clone()
	{
		Document copy = new Document();
		copy.pageSetup = (PageSetup)pageSetup.Clone();
		copy.SetCompression(GetCompression());
		using (MemoryStream stream = new MemoryStream())
		{
			Save(stream);
			stream.Position = 0;
			using (PdfDocument loaded = new PdfDocument(stream))
			{
				for (int i = 0; i < loaded.GetPages().GetCount(); i++)
				{
					copy.ImportPage(loaded, i);
				}
			}
		}
		foreach (string key in new string[] { "Title", "Author", "Subject", "Keywords", "Creator", "Producer" })
		{
			ContentEntry value = ((IColorSpace)Info()).GetContentEntry() is PdfDictionary ? ((PdfDictionary)((IColorSpace)Info()).GetContentEntry()).Get(key) : null;
			if (value != null)
			{
				((PdfDictionary)((IColorSpace)copy.Info()).GetContentEntry()).Set(key, value);
			}
		}
		copy.Info().SetCreationDate(Info().GetCreationDate());
		return copy;
	}

	/// <summary>
	/// Draws the headers and footers on every page, each on a layer of its own that is taken off
	/// again once the document is written.
	/// </summary>
	protected override void BeforeSave()
	{
		foreach (HostContext page in Pages)
		{
			Placement[] placements = new Placement[] { templates.ResolveNorth(page), templates.ResolveSouth(page), templates.ResolveEast(page), templates.ResolveWest(page) };
			foreach (Placement placement in placements)
			{
				if (placement != null && placement.Visible)
				{
					Layer layer = page.GetLayers().AddNewLayer();
					templateLayers.Add(layer);
					placement.Arrange(layer, this);
				}
			}
		}
	}

	protected override void AfterSave()
	{
		foreach (Layer layer in templateLayers)
		{
			((Page)layer.GetPage()).GetLayers().RemoveLayer(layer);
		}
		templateLayers.Clear();
	}

	partial void WriteForm(PdfDictionary catalog);

	protected override PdfDictionary BuildCatalog()
	{
		PdfDictionary catalog = new PdfDictionary();
		catalog.SetName("Type", "Catalog");
		PdfDictionary tree = new PdfDictionary();
		tree.SetName("Type", "Pages");
		PdfArray kids = new PdfArray();
		List<HostContext> list = Pages;
		foreach (HostContext page in list)
		{
			page.Prepare(tree);
			kids.Add(new PdfReference(page));
		}
		tree.Set("Kids", kids);
		tree.Set("Count", list.Count);
		catalog.Set("Pages", new PdfReference(tree));
		if (attachments.Count > 0)
		{
			PdfDictionary names = new PdfDictionary();
			names.Set("EmbeddedFiles", new PdfReference(attachments));
			catalog.Set("Names", names);
		}
		WriteForm(catalog);
		viewerPreferences.WriteTo(catalog);
		if (outlines != null && outlines.ContainsKey("First"))
		{
			catalog.Set("Outlines", new PdfReference(outlines));
		}
		return catalog;
	}
}

/// <summary>
/// The sections of a new document, in order.
/// </summary>
internal class PageBoxCollection : IEnumerable<PageBox>
{
	private Document document;
	private List<PageBox> sections = new List<PageBox>();

	public PageBoxCollection(Document document)
	{
		this.document = document;
	}

	/// <summary>
	/// Adds a section with a copy of the document's page setup.
	/// </summary>
	public PageBox AddSection()
	{
		PageBox section = new PageBox(document, (PageSetup)document.GetPageSetup().Clone());
		sections.Add(section);
		return section;
	}

	/// <summary>
	/// The document the sections belong to.
	/// </summary>
	public Document GetDocument()
	{
		return document;
	}

	internal int Count
	{
		get { return sections.Count; }
	}

	internal PageBox this[int index]
	{
		get { return sections[index]; }
	}

	public IEnumerator<PageBox> GetEnumerator()
	{
		return sections.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return sections.GetEnumerator();
	}
}

/// <summary>
/// The pages of a new document across its sections. New and added pages go to the last section,
/// which is made when there is none.
/// </summary>
internal class DocumentPageList
{
	private Document document;

	public DocumentPageList(Document document)
	{
		this.document = document;
	}

	private PageBox LastSection()
	{
		PageBoxCollection sections = document.Sections();
		return sections.Count == 0 ? sections.AddSection() : sections[sections.Count - 1];
	}

	/// <summary>
	/// Adds a new page.
	/// </summary>
	public HostContext AddNew()
	{
		return LastSection().AddNew();
	}

	public void Add(Page page)
	{
		HostContext host = page as HostContext;
		if (host == null)
		{
			throw new ArgumentException("Only a new page can be added.", "page");
		}
		LastSection().Add(host);
	}

	public void Insert(int index, Page page)
	{
		HostContext host = page as HostContext;
		if (host == null)
		{
			throw new ArgumentException("Only a new page can be inserted.", "page");
		}
		List<HostContext> list = document.Pages;
		if (index < 0 || index > list.Count)
		{
			throw new ArgumentOutOfRangeException("index");
		}
		if (index == list.Count)
		{
			LastSection().Add(host);
			return;
		}
		HostContext before = list[index];
		before.GetOwner().Insert(before.GetOwner().Pages.IndexOf(before), host);
	}

	public void Remove(Page page)
	{
		HostContext host = page as HostContext;
		if (host != null && host.GetOwner() != null)
		{
			host.GetOwner().Remove(host);
		}
	}

	public void RemoveAt(int index)
	{
		Remove(document.Pages[index]);
	}

	public void Clear()
	{
		foreach (PageBox section in document.Sections())
		{
			section.Clear();
		}
	}

	public int GetCount()
	{
		return document.Pages.Count;
	}
}

/// <summary>
/// A section of a new document: pages that share a page setup.
/// </summary>
internal class PageBox
{
	internal Document2 ownerDocument;
	private PageSetup settings;
	private List<HostContext> pages = new List<HostContext>();

	public PageBox(Document2 document, PageSetup settings)
	{
		ownerDocument = document;
		this.settings = settings ?? new PageSetup();
	}

	internal List<HostContext> Pages
	{
		get { return pages; }
	}

	/// <summary>
	/// The document the section belongs to.
	/// </summary>
	public Document2 Document
	{
		get { return ownerDocument; }
	}

	internal PageSetup Settings
	{
		get { return settings; }
	}

	public void SetSettings(PageSetup value)
	{
		settings = value;
	}

	/// <summary>
	/// Removes every page.
	/// </summary>
	public void Clear()
	{
		foreach (HostContext page in pages)
		{
			page.Attach(null);
		}
		pages.Clear();
	}

	/// <summary>
	/// Adds an existing page at the end.
	/// </summary>
	public void Add(HostContext page)
	{
		Insert(pages.Count, page);
	}

	internal void Insert(int index, HostContext page)
	{
		if (page.GetOwner() != null)
		{
			page.GetOwner().Remove(page);
		}
		page.Attach(this);
		pages.Insert(index, page);
	}

	internal void Remove(HostContext page)
	{
		pages.Remove(page);
		page.Attach(null);
	}

	/// <summary>
	/// Adds a new page.
	/// </summary>
	public HostContext AddNew()
	{
		HostContext page = new HostContext();
		Add(page);
		return page;
	}

	/// <summary>
	/// The sections of the document this section belongs to.
	/// </summary>
	public PageBoxCollection GetSections()
	{
		Document document = ownerDocument as Document;
		return document == null ? null : document.Sections();
	}

	/// <summary>
	/// The page setup of the section, which gives the page size.
	/// </summary>
	public PageSetup GetSettings()
	{
		return settings;
	}

	/// <summary>
	/// The whole page at the origin when full is true; otherwise the area inside the margins, at
	/// its place on the page.
	/// </summary>
	public RectangleF GetContentBounds(HostContext host, bool full)
	{
		SizeF size = host.PageSizeOnPaper();
		if (full)
		{
			return new RectangleF(PointF.Empty, size);
		}
		MarginSet margins = settings.Margins;
		return new RectangleF(margins.Left(), margins.Top, size.Width - margins.Left() - margins.Right(), size.Height - margins.Top - margins.Bottom());
	}

	public RectangleF GetBounds(Document2 document, HostContext host, bool full)
	{
		return GetContentBounds(host, full);
	}

	/// <summary>
	/// The room right of the area inside the margins.
	/// </summary>
	public float GetRightSpace(Document2 document, HostContext host, bool full)
	{
		return full ? 0f : settings.Margins.Right();
	}

	/// <summary>
	/// The room below the area inside the margins.
	/// </summary>
	public float GetBottomSpace(Document2 document, HostContext host, bool full)
	{
		return full ? 0f : settings.Margins.Bottom();
	}
}

/// <summary>
/// Page margins in points, 40 on each side unless set.
/// </summary>
internal class MarginSet : ICloneable
{
	private float left = 40f;
	private float top = 40f;
	private float right = 40f;
	private float bottom = 40f;

	public void Set(float left, float top, float right, float bottom)
	{
		this.left = left;
		this.top = top;
		this.right = right;
		this.bottom = bottom;
	}

	public void Set(float horizontal, float vertical)
	{
		left = right = horizontal;
		top = bottom = vertical;
	}

	public void SetAll(float all)
	{
		left = top = right = bottom = all;
	}

	public float Bottom()
	{
		return bottom;
	}

	public float Left()
	{
		return left;
	}

	public void SetLeft(float value)
	{
		left = value;
	}

	public float Right()
	{
		return right;
	}

	public float Top
	{
		get { return top; }
	}

	public object Clone()
	{
		return MemberwiseClone();
	}
}

/// <summary>
/// Base of a page: its dictionary, its layers of content, its annotations and its graphics.
/// </summary>
internal abstract partial class Page : IColorSpace
{
	protected PdfDictionary dictionary;
	private LayerCollection layers;
	private PageContext2 graphics;

	public PdfDictionary Dictionary
	{
		get { return dictionary; }
	}

	public PdfDictionary GetDictionary()
	{
		return dictionary;
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		return dictionary;
	}

	/// <summary>
	/// The page size: the MediaBox, turned by the page's rotation.
	/// </summary>
	public virtual SizeF GetSize()
	{
		RectangleF box = MediaBox();
		int rotate = Rotation();
		return rotate % 180 == 0 ? box.Size : new SizeF(box.Height, box.Width);
	}

	public SizeF Size
	{
		get { return GetSize(); }
	}

	internal RectangleF MediaBox()
	{
		PdfArray box = PdfHelpers.CastAs<PdfArray>(Document2.Inherited(dictionary, "MediaBox"));
		if (box == null || box.Count() < 4)
		{
			return new RectangleF(PointF.Empty, PaperSizes.A4);
		}
		float[] v = new float[4];
		for (int i = 0; i < 4; i++)
		{
			PdfInteger number = PdfHelpers.CastAs<PdfInteger>(box.Get(i));
			v[i] = number == null ? 0f : number.FloatValue();
		}
		return new RectangleF(Math.Min(v[0], v[2]), Math.Min(v[1], v[3]), Math.Abs(v[2] - v[0]), Math.Abs(v[3] - v[1]));
	}

	internal int Rotation()
	{
		PdfInteger rotate = PdfHelpers.CastAs<PdfInteger>(Document2.Inherited(dictionary, "Rotate"));
		return rotate == null ? 0 : ((rotate.IntValue() % 360) + 360) % 360;
	}

	/// <summary>
	/// Portrait (a) or landscape (b), from the page size.
	/// </summary>
	public ToggleMode GetOrientation()
	{
		SizeF size = GetSize();
		return size.Width > size.Height ? ToggleMode.b : ToggleMode.a;
	}

	/// <summary>
	/// The Contents of the page as an array held in the page dictionary.
	/// </summary>
	public PdfArray GetContentsArray()
	{
		ContentEntry contents = dictionary.Get("Contents");
		PdfArray array = contents as PdfArray;
		if (array == null)
		{
			ContentEntry resolved = new ObjectResolver().Resolve(contents);
			array = resolved as PdfArray != null ? new PdfArray((PdfArray)resolved) : new PdfArray();
			if (contents != null && !(resolved is PdfArray))
			{
				array.Add(contents);
			}
			dictionary.Set("Contents", array);
		}
		return array;
	}

	public LayerCollection GetLayers()
	{
		if (layers == null)
		{
			layers = new LayerCollection(this);
		}
		return layers;
	}

	/// <summary>
	/// The graphics of the page, drawing on a new layer over what the page holds.
	/// </summary>
	public virtual PageContext2 GetGraphics()
	{
		if (graphics == null)
		{
			graphics = GetLayers().AddNewLayer().GetGraphics();
		}
		return graphics;
	}

	/// <summary>
	/// The document the page belongs to.
	/// </summary>
	public Document2 GetOwnerDocument()
	{
		LoadedPage loaded = this as LoadedPage;
		return loaded != null ? loaded.GetDocument() : (Document2)((HostContext)this).GetOwnerDocument();
	}

	/// <summary>
	/// The graphics a layer of this page draws with.
	/// </summary>
	internal virtual PageContext2 CreateGraphics(ContentStream stream)
	{
		SizeF size = GetSize();
		return new PageContext2(this, stream, PointF.Empty, size, size);
	}

	/// <summary>
	/// The resources dictionary of the page, made a direct entry of the page so it can be added to.
	/// </summary>
	internal PdfDictionary Resources()
	{
		ContentEntry value = dictionary.Get("Resources");
		PdfDictionary resources = value as PdfDictionary;
		if (resources == null)
		{
			PdfDictionary found = PdfHelpers.CastAs<PdfDictionary>(value ?? Document2.Inherited(dictionary, "Resources"));
			resources = found == null ? new PdfDictionary() : (PdfDictionary)found.Copy();
			dictionary.Set("Resources", resources);
		}
		return resources;
	}

	/// <summary>
	/// The decoded content of the page: every content stream, in order, with a line break after
	/// each.
	/// </summary>
	public void CopyContentTo(MemoryStream output)
	{
		foreach (ContentEntry entry in ContentStreams())
		{
			ContentStream stream = new ObjectResolver().Resolve(entry) as ContentStream;
			if (stream != null)
			{
				stream.Decode();
				byte[] data = stream.GetData();
				output.Write(data, 0, data.Length);
				output.WriteByte(10);
			}
		}
	}

	private IEnumerable<ContentEntry> ContentStreams()
	{
		ContentEntry contents = new ObjectResolver().Resolve(dictionary.Get("Contents"));
		PdfArray array = contents as PdfArray;
		if (array != null)
		{
			return array;
		}
		return contents == null ? new ContentEntry[0] : new ContentEntry[] { contents };
	}

	/// <summary>
	/// The page as a form XObject of its size: its content, resources and the offset of its
	/// MediaBox.
	/// </summary>
	public Drawable ToTemplate()
	{
		RectangleF box = MediaBox();
		Drawable form = new Drawable(box.Size);
		using (MemoryStream content = new MemoryStream())
		{
			CopyContentTo(content);
			form.SetContent(content.ToArray(), PdfHelpers.CastAs<PdfDictionary>(dictionary.Get("Resources") ?? Document2.Inherited(dictionary, "Resources")), box);
		}
		return form;
	}
}

/// <summary>
/// A page of a new document, in a section whose page setup gives its size and margins. A page made
/// from an existing page dictionary keeps that page's content and size.
/// </summary>
internal partial class HostContext : Page
{
	private PageBox section;
	private bool copied;

	public HostContext()
	{
		dictionary = new PdfDictionary();
		dictionary.SetName("Type", "Page");
	}

	public HostContext(PdfDictionary page)
	{
		dictionary = page;
		copied = true;
	}

	internal void Attach(PageBox owner)
	{
		section = owner;
	}

	public PageBox GetOwner()
	{
		return section;
	}

	public PageBox PageInfo
	{
		get { return section; }
	}

	public new Document GetOwnerDocument()
	{
		return section == null ? null : section.ownerDocument as Document;
	}

	public Document Document
	{
		get { return GetOwnerDocument(); }
	}

	/// <summary>
	/// The size of the paper: that of the page copied, or of the section's page setup.
	/// </summary>
	internal SizeF PageSizeOnPaper()
	{
		if (copied || section == null)
		{
			return base.GetSize();
		}
		return section.Settings.Size;
	}

	public override SizeF GetSize()
	{
		return PageSizeOnPaper();
	}

	/// <summary>
	/// The area inside the margins, where the graphics draw.
	/// </summary>
	private RectangleF Client()
	{
		if (section == null || copied)
		{
			return new RectangleF(PointF.Empty, PageSizeOnPaper());
		}
		return section.GetContentBounds(this, false);
	}

	public new SizeF Size
	{
		get { return Client().Size; }
	}

	public SizeF PageSize
	{
		get { return Client().Size; }
	}

	public SizeF UnitSize
	{
		get { return Client().Size; }
	}

	public PageContext2 PageLocateInfo
	{
		get { return GetGraphics(); }
	}

	public PageContext2 Root
	{
		get { return GetGraphics(); }
	}

	public PageContext2 GetPage()
	{
		return GetGraphics();
	}

	internal override PageContext2 CreateGraphics(ContentStream stream)
	{
		RectangleF client = Client();
		return new PageContext2(this, stream, client.Location, client.Size, PageSizeOnPaper());
	}

	/// <summary>
	/// Fills in the entries the page tree needs before the page is written.
	/// </summary>
	internal void Prepare(PdfDictionary parent)
	{
		dictionary.Set("Parent", new PdfReference(parent));
		if (!copied && section != null)
		{
			SizeF size = section.Settings.Size;
			dictionary.Set("MediaBox", new PdfArray(new float[] { 0f, 0f, size.Width, size.Height }));
			int rotate = (int)section.Settings.Background * 90;
			if (rotate != 0)
			{
				dictionary.Set("Rotate", rotate);
			}
			else
			{
				dictionary.Remove("Rotate");
			}
			PageTransitionDictionary transition = section.Settings.GetTransition();
			if (transition.IsSet)
			{
				dictionary.Set("Trans", (IColorSpace)transition);
			}
		}
		Resources();
		if (!dictionary.ContainsKey("Contents"))
		{
			GetContentsArray();
		}
	}
}

/// <summary>
/// A page of a loaded document.
/// </summary>
internal class LoadedPage : Page
{
	private PdfDocument document;

	public LoadedPage(PdfDocument document, PdfDictionary dictionary)
	{
		this.document = document;
		this.dictionary = dictionary;
	}

	public ObjectResolver Resolver()
	{
		return document.Resolver();
	}

	public PdfDocument GetDocument()
	{
		return document;
	}

	public ObjectResolver Reader
	{
		get { return document.Resolver(); }
	}

	/// <summary>
	/// Graphics on a loaded page draw in the page's own space, with the origin at the top left of
	/// its MediaBox; the content so far is wrapped in q/Q so its state does not leak.
	/// </summary>
	internal override PageContext2 CreateGraphics(ContentStream stream)
	{
		RectangleF box = MediaBox();
		return new PageContext2(this, stream, PointF.Empty, box.Size, box.Size, box.Location);
	}
}

/// <summary>
/// One content stream of a page.
/// </summary>
internal class Layer : IColorSpace
{
	private Page page;
	private ContentStream stream;
	private PageContext2 graphics;

	public Layer(Page page) : this(page, new ContentStream())
	{
	}

	public Layer(Page page, ContentStream stream)
	{
		if (page == null)
		{
			throw new ArgumentNullException("page");
		}
		this.page = page;
		this.stream = stream;
	}

	public Page GetPage()
	{
		return page;
	}

	public PageContext2 GetGraphics()
	{
		if (graphics == null)
		{
			graphics = page.CreateGraphics(stream);
		}
		return graphics;
	}

	ContentEntry IColorSpace.GetContentEntry()
	{
		return stream;
	}
}

/// <summary>
/// Base of the engine's lists: an ArrayList with its count.
/// </summary>
internal abstract class CollectionBase
{
	private ArrayList list = new ArrayList();

	public ArrayList ItemList()
	{
		return list;
	}

	public int Count
	{
		get { return list.Count; }
	}
}
