/*
 * Keeps a page's content streams as an ordered list of layers, names page layouts and modes, and
 * holds page and placement geometry. LayerCollection mirrors each list change into the page's
 * contents array as a reference. For a loaded page, it builds its list at construction by
 * resolving and decoding that array's streams. PageSetup keeps size, margins and orientation
 * together and normalizes size to the current orientation. Placement works out where a template
 * lands on a layer's page from its anchor, dock and side, then draws it through the layer's
 * graphics in Arrange.
 */
using System;
using System.Drawing;
using System.IO;

internal class LayerCollection : CollectionBase
{
	/// <summary>
	/// The page every layer must belong to; add, insert and the indexer setter reject a layer whose
	/// page is a different object.
	/// </summary>
	private Page page;
	public LayerCollection(Page page)
	{
		if (page == null) {
			throw new ArgumentNullException("page");
		}
		this.page = page;
		// Only a loaded page has an existing contents array to read; any other page starts with no
		// layers.
		LoadedPage loadedPage = page as LoadedPage;
		if (loadedPage != null) {
			LoadLayers(loadedPage);
		}
	}
	public Layer AddNewLayer()
	{
		Layer layer = new Layer(page);
		AddLayer(layer);
		return layer;
	}
	/// <summary>
	/// Appends to the list and inserts a reference at the same index in the contents array. This
	/// relies on both keeping the same order. Returns the new list index.
	/// </summary>
	public int AddLayer(Layer layer)
	{
		if (layer == null) {
			throw new ArgumentNullException("layer");
		}
		if (!ReferenceEquals(layer.GetPage(), page)) {
			throw new ArgumentException();
		}
		int index = ItemList().Add(layer);
		InsertReference(index, layer);
		return index;
	}
	/// <summary>
	/// Inserts at the list index rather than appending, so the contents array follows the layer
	/// order; used by add, insert and the indexer setter.
	/// </summary>
	private void InsertReference(int index, Layer layer)
	{
		if (layer == null) {
			throw new ArgumentNullException("layer");
		}
		PdfReference item = new PdfReference(layer);
		page.GetContentsArray().Insert(index, item);
	}
	public void ClearLayers()
	{
		// Each layer's contents reference is removed before the list is emptied, so the page's
		// contents array drops the same entries.
		for (int i = 0; i < ItemList().Count; i++) {
			Layer layer = this[i];
			RemoveReference(layer);
		}
		ItemList().Clear();
	}
	/// <summary>
	/// Writes every layer's stored stream to output in list order, each followed by CRLF, so the
	/// page content is the layers joined together. For a loaded page, Decode is called on each
	/// stream first.
	/// </summary>
	internal void WriteContents(Stream output)
	{
		bool loaded = page is LoadedPage;
		byte[] newLine = ByteEncoding.ToBytes("\r\n");
		for (int i = 0; i < Count; i++) {
			Layer layer = this[i];
			ContentStream stream = ((IColorSpace)layer).GetContentEntry() as ContentStream;
			if (loaded) {
				stream.Decode();
			}
			stream.GetStoredDataStream().WriteTo(output);
			output.Write(newLine, 0, newLine.Length);
		}
	}
	public bool ContainsLayer(Layer layer)
	{
		if (layer == null) {
			throw new ArgumentNullException("layer");
		}
		return ItemList().Contains(layer);
	}
	public int IndexOfLayer(Layer layer)
	{
		if (layer == null) {
			throw new ArgumentNullException("layer");
		}
		return ItemList().IndexOf(layer);
	}
	public void InsertLayer(int index, Layer layer)
	{
		if (index < 0) {
			throw new ArgumentOutOfRangeException("index");
		}
		if (layer == null) {
			throw new ArgumentNullException("layer");
		}
		if (!ReferenceEquals(layer.GetPage(), page)) {
			throw new ArgumentException();
		}
		ItemList().Insert(index, layer);
		InsertReference(index, layer);
	}
	/// <summary>
	/// Resolves each contents entry to a content stream, decodes it, wraps it in a Layer and
	/// appends it.
	/// </summary>
	private void LoadLayers(LoadedPage loadedPage)
	{
		if (loadedPage == null) {
			throw new ArgumentNullException("loadedPage");
		}
		PdfArray contents = page.GetContentsArray();
		ObjectResolver resolver = loadedPage.Resolver();
		foreach (ContentEntry entry in contents)
		{
			try
			{
				ContentStream stream = resolver.Resolve(entry) as ContentStream;
				// A non-stream entry raises InvalidContentException, which the catch below
				// rethrows with a message; any other exception only skips that entry.
				if (stream == null) {
					throw new InvalidContentException();
				}
				stream.Decode();
				byte b = 113;
				byte b2 = 10;
				byte b3 = 81;
				// By operator precedence the test is (single entry and second-to-last byte is b3)
				// or (last byte is b3). When it holds, the data grows by four bytes: b and b2
				// before it, b2 and b3 after it. For example, 10 bytes become 14, with the old
				// data at offsets 2 to 11. Empty data, or one-byte data in a single-entry array,
				// indexes out of range; that exception is caught and the entry is skipped.
				if ((contents.Count() == 1 && stream.GetData()[stream.GetData().Length - 2] == b3) || stream.GetData()[stream.GetData().Length - 1] == b3) {
					byte[] array = stream.GetData();
					byte[] array2 = new byte[array.Length + 4];
					array2[0] = b;
					array2[1] = b2;
					array.CopyTo(array2, 2);
					array2[array2.Length - 2] = b2;
					array2[array2.Length - 1] = b3;
					stream.SetData(array2);
				}
				// The layer goes into the list only, since its reference already sits in the
				// contents array.
				Layer layer = new Layer(loadedPage, stream);
				ItemList().Add(layer);
			}
			catch (Exception ex)
			{
				if (ex is InvalidContentException) {
					throw new InvalidContentException("Invalid contents array.");
				}
			}
		}
	}
	public void RemoveLayer(Layer layer)
	{
		if (layer == null) {
			throw new ArgumentNullException("layer");
		}
		ItemList().Remove(layer);
		RemoveReference(layer);
	}
	public void RemoveLayerAt(int index)
	{
		// Valid indices run from 0 to Count - 1, so on an empty list every index fails.
		if (index < 0 || index > ItemList().Count - 1) {
			throw new ArgumentOutOfRangeException("index");
		}
		// The layer is read before removal so its contents reference can still be removed
		// afterwards.
		Layer layer = this[index];
		ItemList().RemoveAt(index);
		if (layer != null) {
			RemoveReference(layer);
		}
	}
	/// <summary>
	/// Builds a fresh reference to the layer and removes it from the contents array, so removal
	/// depends on how the array matches that new reference against the stored one.
	/// </summary>
	private void RemoveReference(Layer layer)
	{
		if (layer == null) {
			throw new ArgumentNullException("layer");
		}
		PdfReference item = new PdfReference(layer);
		page.GetContentsArray().Remove(item);
	}
	public Layer this[int index]
	{
		get
		{
			// An item that is not a Layer reads as null through the as cast.
			object obj = ItemList()[index];
			return obj as Layer;
		}
		set
		{
			if (value == null) {
				throw new ArgumentNullException("layer");
			}
			if (!ReferenceEquals(value.GetPage(), page)) {
				throw new ArgumentException();
			}
			// Replacing a slot removes the old layer's reference and inserts the new one at the
			// same index, keeping the contents array in step with the list.
			Layer previous = this[index];
			if (previous != null) {
				RemoveReference(previous);
			}
			ItemList()[index] = value;
			InsertReference(index, value);
		}
	}
}
internal static class PageLayoutNames
{
	/// <summary>
	/// Returns the mixed-case name for each layout value; any other value throws ArgumentException.
	/// </summary>
	public static string ToName(PageLayout level)
	{
		switch (level)
		{
		case PageLayout.SinglePage:
			return "SinglePage";
		case PageLayout.OneColumn:
			return "OneColumn";
		case PageLayout.TwoColumnLeft:
			return "TwoColumnLeft";
		case PageLayout.TwoColumnRight:
			return "TwoColumnRight";
		case PageLayout.TwoPageLeft:
			return "TwoPageLeft";
		case PageLayout.TwoPageRight:
			return "TwoPageRight";
		default:
			throw new ArgumentException();
		}
	}
	public static PageLayout FromName(string name)
	{
		// Matching is case-insensitive through ToLower, so "SINGLEPAGE" and "singlePage" both give
		// SinglePage, and ToName output round-trips. A null name throws on ToLower; an unknown
		// name throws ArgumentException.
		string text = name.ToLower();
		switch (text)
		{
		case "singlepage":
			return PageLayout.SinglePage;
		case "onecolumn":
			return PageLayout.OneColumn;
		case "twocolumnleft":
			return PageLayout.TwoColumnLeft;
		case "twocolumnright":
			return PageLayout.TwoColumnRight;
		case "twopageleft":
			return PageLayout.TwoPageLeft;
		case "twopageright":
			return PageLayout.TwoPageRight;
		default:
			throw new ArgumentException();
		}
	}
}
internal static class PageModeNames
{
	/// <summary>
	/// Maps each of the six InputKind values to a mode name; FromName below is the inverse.
	/// </summary>
	public static string ToName(InputKind mode)
	{
		switch (mode) {
		case InputKind.a:
			return "UseNone";
		case InputKind.b:
			return "UseOutlines";
		case InputKind.c:
			return "UseThumbs";
		case InputKind.d:
			return "FullScreen";
		case InputKind.e:
			return "UseOC";
		case InputKind.f:
			return "UseAttachments";
		default:
			throw new ArgumentException();
		}
	}
	public static InputKind FromName(string name)
	{
		// Lower-cases the name before matching, so any casing of the six names is accepted;
		// anything else throws ArgumentException.
		switch (name.ToLower())
		{
		case "usenone":
			return InputKind.a;
		case "useoutlines":
			return InputKind.b;
		case "usethumbs":
			return InputKind.c;
		case "fullscreen":
			return InputKind.d;
		case "useoc":
			return InputKind.e;
		case "useattachments":
			return InputKind.f;
		default:
			throw new ArgumentException();
		}
	}
}
internal partial class PageSetup : ICloneable
{
	private ActionKind rotation;
	private MarginSet margins;
	private ToggleMode orientation;
	private BackgroundStyle background;
	private SizeF size;
	private AnnotationList annotations;
	/// <summary>
	/// Every constructor starts from A4, fresh margins and rotation Point, then overrides size,
	/// margins or orientation as given.
	/// </summary>
	public PageSetup()
	{
		size = PaperSizes.A4;
		margins = new MarginSet();
		rotation = ActionKind.Point;
	}
	public PageSetup(ToggleMode pageOrientation)
	{
		size = PaperSizes.A4;
		margins = new MarginSet();
		rotation = ActionKind.Point;
		// Orientation is stored before ApplyOrientation runs because ApplySize reads Orientation
		// when the swapped size is assigned. With the default A4 and ToggleMode.b, the size
		// becomes 842 by 595.
		orientation = pageOrientation;
		ApplyOrientation(pageOrientation);
	}
	/// <summary>
	/// A size given without an orientation is stored as is, with no normalization.
	/// </summary>
	public PageSetup(SizeF pageSize)
	{
		margins = new MarginSet();
		rotation = ActionKind.Point;
		size = pageSize;
	}
	public PageSetup(float margin)
	{
		size = PaperSizes.A4;
		margins = new MarginSet();
		rotation = ActionKind.Point;
		margins.SetAll(margin);
	}
	public PageSetup(SizeF pageSize, ToggleMode pageOrientation)
	{
		size = PaperSizes.A4;
		margins = new MarginSet();
		rotation = ActionKind.Point;
		size = pageSize;
		orientation = pageOrientation;
		ApplyOrientation(pageOrientation);
	}
	public PageSetup(SizeF pageSize, float margin)
	{
		size = PaperSizes.A4;
		margins = new MarginSet();
		rotation = ActionKind.Point;
		size = pageSize;
		margins.SetAll(margin);
	}
	public PageSetup(SizeF pageSize, ToggleMode pageOrientation, float margin)
	{
		size = PaperSizes.A4;
		margins = new MarginSet();
		rotation = ActionKind.Point;
		size = pageSize;
		orientation = pageOrientation;
		margins.SetAll(margin);
		ApplyOrientation(pageOrientation);
	}
	public PageSetup(float left, float top, float right, float bottom)
	{
		size = PaperSizes.A4;
		margins = new MarginSet();
		rotation = ActionKind.Point;
		margins.Set(left, top, right, bottom);
	}
	public PageSetup(SizeF pageSize, float left, float top, float right, float bottom)
	{
		size = PaperSizes.A4;
		margins = new MarginSet();
		rotation = ActionKind.Point;
		size = pageSize;
		margins.Set(left, top, right, bottom);
	}
	public PageSetup(SizeF pageSize, ToggleMode pageOrientation, float left, float top, float right, float bottom)
	{
		size = PaperSizes.A4;
		margins = new MarginSet();
		rotation = ActionKind.Point;
		size = pageSize;
		orientation = pageOrientation;
		margins.Set(left, top, right, bottom);
		ApplyOrientation(pageOrientation);
	}
	public object Clone()
	{
		// MemberwiseClone copies fields shallowly, so margins get their own Clone call.
		// Annotations are checked through PeekAnnotations, so cloning a setup that never created a
		// list does not create one.
		PageSetup clone = (PageSetup)MemberwiseClone();
		clone.margins = (MarginSet)Margins.Clone();
		if (PeekAnnotations() != null) {
			clone.Annotations = (AnnotationList)Annotations.Clone();
		}
		return clone;
	}
	internal SizeF ContentArea()
	{
		// Page size minus the margins on each axis. For example, A4 (595 by 842) with every margin
		// 40 gives 515 by 762. Margins larger than the page give negative values.
		float width = Width - (Margins.Left() + Margins.Right());
		return new SizeF(width, Height - (Margins.Top + Margins.Bottom()));
	}
	internal AnnotationList PeekAnnotations()
	{
		// Returns the field without the lazy creation done by Annotations, so the result can be
		// null.
		return annotations;
	}
	public void SetUniformMargin(float margin)
	{
		margins.SetAll(margin);
	}
	public void SetMarginPair(float horizontal, float vertical)
	{
		margins.Set(horizontal, vertical);
	}
	public void SetMargins(float left, float top, float right, float bottom)
	{
		margins.Set(left, top, right, bottom);
	}
	private void ApplySize(SizeF value)
	{
		// Sorts the two dimensions and assigns them by orientation: ToggleMode.a gets the smaller
		// value as width, any other value the larger. For example, setting Size to 842 by 595
		// while Orientation is a stores 595 by 842.
		float val = Math.Min(value.Width, value.Height);
		float val2 = Math.Max(value.Width, value.Height);
		if (Orientation == ToggleMode.a) {
			size = new SizeF(val, val2);
		} else {
			size = new SizeF(val2, val);
		}
	}
	private void ApplyOrientation(ToggleMode value)
	{
		// Re-sorts the current size for the new orientation through the Size setter; values other
		// than a and b leave the size unchanged.
		float val = Math.Min(Width, Height);
		float val2 = Math.Max(Width, Height);
		switch (value) {
		case ToggleMode.a:
			Size = new SizeF(val, val2);
			break;
		case ToggleMode.b:
			Size = new SizeF(val2, val);
			break;
		}
	}
	public float Height
	{
		get
		{
			return size.Height;
		}
		set
		{
			// The Height and Width setters write the size directly and skip orientation
			// normalization.
			size.Height = value;
		}
	}
	public MarginSet Margins
	{
		get
		{
			return margins;
		}
		set
		{
			margins = value;
		}
	}
	public ToggleMode Orientation
	{
		get
		{
			return orientation;
		}
		set
		{
			// Only an actual change reorders the size, so assigning the current value keeps any
			// width and height that were set directly.
			if (orientation != value) {
				orientation = value;
				ApplyOrientation(value);
			}
		}
	}
	public BackgroundStyle Background
	{
		get
		{
			return background;
		}
		set
		{
			background = value;
		}
	}
	public SizeF Size
	{
		get
		{
			return size;
		}
		set
		{
			ApplySize(value);
		}
	}
	public AnnotationList Annotations
	{
		get
		{
			// The getter never returns null; assigning null makes the next read create a new empty
			// list.
			if (annotations == null) {
				annotations = new AnnotationList();
			}
			return annotations;
		}
		set
		{
			annotations = value;
		}
	}
	internal ActionKind Rotation
	{
		get
		{
			return rotation;
		}
		set
		{
			rotation = value;
		}
	}
	public float Width
	{
		get
		{
			return size.Width;
		}
		set
		{
			size.Width = value;
		}
	}
}
/// <summary>
/// Static width-by-height pairs; the private constructor throws so the class cannot be
/// instantiated. Most entries are taller than wide; Ledger is Tabloid with the sides swapped.
/// </summary>
internal sealed class PaperSizes
{
	private PaperSizes() {
		throw new NotSupportedException();
	}
	public static readonly SizeF A0 = new SizeF(2380f, 3368f);
	public static readonly SizeF A1 = new SizeF(1684f, 2380f);
	public static readonly SizeF A10 = new SizeF(74f, 105f);
	public static readonly SizeF A2 = new SizeF(1190f, 1684f);
	public static readonly SizeF A3 = new SizeF(842f, 1190f);
	public static readonly SizeF A4 = new SizeF(595f, 842f);
	public static readonly SizeF A5 = new SizeF(421f, 595f);
	public static readonly SizeF A6 = new SizeF(297f, 421f);
	public static readonly SizeF A7 = new SizeF(210f, 297f);
	public static readonly SizeF A8 = new SizeF(148f, 210f);
	public static readonly SizeF A9 = new SizeF(105f, 148f);
	public static readonly SizeF Size648x864 = new SizeF(648f, 864f);
	public static readonly SizeF Size864x1296 = new SizeF(864f, 1296f);
	public static readonly SizeF Size1296x1728 = new SizeF(1296f, 1728f);
	public static readonly SizeF Size1728x2592 = new SizeF(1728f, 2592f);
	public static readonly SizeF Size2592x3456 = new SizeF(2592f, 3456f);
	public static readonly SizeF B0 = new SizeF(2836f, 4008f);
	public static readonly SizeF B1 = new SizeF(2004f, 2836f);
	public static readonly SizeF B2 = new SizeF(1418f, 2004f);
	public static readonly SizeF B3 = new SizeF(1002f, 1418f);
	public static readonly SizeF B4 = new SizeF(709f, 1002f);
	public static readonly SizeF B5 = new SizeF(501f, 709f);
	public static readonly SizeF Size612x936 = new SizeF(612f, 936f);
	public static readonly SizeF Size396x612 = new SizeF(396f, 612f);
	public static readonly SizeF Ledger = new SizeF(1224f, 792f);
	public static readonly SizeF Size612x1008 = new SizeF(612f, 1008f);
	public static readonly SizeF Letter = new SizeF(612f, 792f);
	public static readonly SizeF Tabloid = new SizeF(792f, 1224f);
	public static readonly SizeF Monarch = new SizeF(540f, 720f);
}
/// <summary>
/// Holds a template's location and drawable dimensions, plus anchor, dock and side settings that
/// can replace the location when the template is arranged. While Side is anything but
/// ImageFormat.a, the location and size setters are ignored.
/// </summary>
internal class Placement
{
	private AnchorPosition anchor;
	private Stage dock;
	private bool hidden;
	private PointF location;
	private Drawable dimensions;
	private ImageFormat side;
	/// <summary>
	/// Every constructor forwards to one of the two full forms below; forms without a location
	/// start at 0, 0.
	/// </summary>
	public Placement(RectangleF bounds): this(bounds.X, bounds.Y, bounds.Width, bounds.Height)
	{
	}
	public Placement(SizeF size): this(size.Width, size.Height)
	{
	}
	public Placement(PointF location, SizeF size): this(location.X, location.Y, size.Width, size.Height)
	{
	}
	public Placement(RectangleF bounds, HostContext host): this(bounds.X, bounds.Y, bounds.Width, bounds.Height, host)
	{
	}
	public Placement(float width, float height): this(0f, 0f, width, height)
	{
	}
	public Placement(PointF location, SizeF size, HostContext host): this(location.X, location.Y, size.Width, size.Height, host)
	{
	}
	public Placement(float width, float height, HostContext host): this(0f, 0f, width, height, host)
	{
	}
	public Placement(float x, float y, float width, float height)
	{
		X = x;
		Y = y;
		dimensions = new Drawable(width, height);
	}
	public Placement(float x, float y, float width, float height, HostContext host)
	{
		X = x;
		Y = y;
		dimensions = new Drawable(width, height);
		// The host form also gives the template's graphics the owner document's color space.
		Viewport.SetColorSpace(host.GetOwnerDocument().GetColorSpace());
	}
	private RectangleF ComputeBounds(HostContext host, Document document)
	{
		if (host == null) {
			throw new ArgumentNullException("page");
		}
		if (document == null) {
			throw new ArgumentNullException("document");
		}
		// An anchor other than a takes priority over docking. Otherwise a dock other than a
		// replaces the bounds; with neither set, the stored Bounds are returned.
		RectangleF result = Bounds;
		if (anchor != AnchorPosition.a) {
			return ComputeAnchored(host, document);
		}
		if (dock != Stage.a) {
			result = ComputeDocked(host, document);
		}
		return result;
	}
	internal void Arrange(Layer layer, Document document)
	{
		if (layer == null) {
			throw new ArgumentNullException("layer");
		}
		if (document == null) {
			throw new ArgumentNullException("document");
		}
		// A page that is not a HostContext gives null here, and ComputeBounds then throws
		// ArgumentNullException.
		HostContext host = layer.GetPage() as HostContext;
		RectangleF rectangleF = ComputeBounds(host, document);
		// Draws the template into the computed rectangle, so docking can stretch it to the box
		// size.
		layer.GetGraphics().DrawTemplate(Dimensions, rectangleF.Location, rectangleF.Size);
	}
	private RectangleF ComputeAnchored(HostContext host, Document document)
	{
		if (host == null) {
			throw new ArgumentNullException("page");
		}
		if (document == null) {
			throw new ArgumentNullException("document");
		}
		// ImageFormat.a places the template relative to the page box; other sides also allow
		// positions in the margins.
		if (Side == ImageFormat.a) {
			return AnchorOnPage(host, document);
		}
		return AnchorOnSide(host, document);
	}
	private RectangleF ComputeDocked(HostContext host, Document document)
	{
		if (host == null) {
			throw new ArgumentNullException("page");
		}
		if (document == null) {
			throw new ArgumentNullException("document");
		}
		if (Side == ImageFormat.a) {
			return DockOnPage(host, document);
		}
		return DockOnSide(host, document);
	}
	private RectangleF AnchorOnPage(HostContext host, Document document)
	{
		if (host == null) {
			throw new ArgumentNullException("page");
		}
		if (document == null) {
			throw new ArgumentNullException("document");
		}
		RectangleF result = Bounds;
		RectangleF box = host.GetOwner().GetBounds(document, host, false);
		float x = X;
		float y = Y;
		// Each anchor sets x to 0, the centre or the far edge of the box, and sets y the same way,
		// while the size comes from Bounds. For example, a 515 by 762 box with a 100 by 50
		// template under f gives x = 207.5 and y = 356. Anchor a keeps the stored X and Y.
		switch (anchor)
		{
		case AnchorPosition.b:
			x = 0f;
			y = 0f;
			break;
		case AnchorPosition.c:
			x = (box.Width - Width) / 2f;
			y = 0f;
			break;
		case AnchorPosition.d:
			x = box.Width - Width;
			y = 0f;
			break;
		case AnchorPosition.e:
			x = 0f;
			y = (box.Height - Height) / 2f;
			break;
		case AnchorPosition.f:
			x = (box.Width - Width) / 2f;
			y = (box.Height - Height) / 2f;
			break;
		case AnchorPosition.g:
			x = box.Width - Width;
			y = (box.Height - Height) / 2f;
			break;
		case AnchorPosition.h:
			x = 0f;
			y = box.Height - Height;
			break;
		case AnchorPosition.i:
			x = (box.Width - Width) / 2f;
			y = box.Height - Height;
			break;
		case AnchorPosition.j:
			x = box.Width - Width;
			y = box.Height - Height;
			break;
		}
		result.X = x;
		result.Y = y;
		return result;
	}
	private RectangleF DockOnPage(HostContext host, Document document)
	{
		if (host == null) {
			throw new ArgumentNullException("page");
		}
		if (document == null) {
			throw new ArgumentNullException("document");
		}
		RectangleF box = host.GetOwner().GetBounds(document, host, false);
		float x = X;
		float y = Y;
		float width = Width;
		float height = Height;
		// Docks b and c span the box width at the far and zero y edges and keep the template
		// height. Docks d and e span the box height at the zero and far x edges. Dock f fills the
		// box. For example, dock e in a 515-wide box with a 100-wide template gives x = 415.
		switch (dock)
		{
		case Stage.b:
			x = 0f;
			y = box.Height - Height;
			width = box.Width;
			height = Height;
			break;
		case Stage.c:
			x = 0f;
			y = 0f;
			width = box.Width;
			height = Height;
			break;
		case Stage.d:
			x = 0f;
			y = 0f;
			width = Width;
			height = box.Height;
			break;
		case Stage.e:
			x = box.Width - Width;
			y = 0f;
			width = Width;
			height = box.Height;
			break;
		case Stage.f:
			x = 0f;
			y = 0f;
			width = box.Width;
			height = box.Height;
			break;
		}
		return new RectangleF(x, y, width, height);
	}
	private RectangleF AnchorOnSide(HostContext host, Document document)
	{
		if (host == null) {
			throw new ArgumentNullException("page");
		}
		if (document == null) {
			throw new ArgumentNullException("document");
		}
		RectangleF result = Bounds;
		PageBox pageBox = host.GetOwner();
		RectangleF box = pageBox.GetBounds(document, host, false);
		float x = X;
		float y = Y;
		// Negative box.X and box.Y move the template into the margin before the box origin, and
		// the right and bottom space reach past the box's far edge. Corner anchors b, d, h and j
		// move only when Side is one of the two sides meeting at that corner; with any other side
		// they keep the stored X and Y.
		switch (anchor)
		{
		case AnchorPosition.b:
			if (Side != ImageFormat.West) {
				if (Side == ImageFormat.North) {
					x = 0f - box.X;
					y = 0f - box.Y;
				}
			} else {
				x = 0f - box.X;
				y = 0f;
			}
			break;
		case AnchorPosition.c:
			x = (box.Width - Width) / 2f;
			y = 0f - box.Y;
			break;
		case AnchorPosition.d:
			if (Side != ImageFormat.East) {
				if (Side == ImageFormat.North) {
					// For example, box width 515, right space 40 and template width 100 give x =
					// 455.
					x = box.Width + pageBox.GetRightSpace(document, host, false) - Width;
					y = 0f - box.Y;
				}
			} else {
				x = box.Width + pageBox.GetRightSpace(document, host, false) - Width;
				y = 0f;
			}
			break;
		case AnchorPosition.e:
			x = 0f - box.X;
			y = (box.Height - Height) / 2f;
			break;
		case AnchorPosition.f:
			x = (box.Width - Width) / 2f;
			y = (box.Height - Height) / 2f;
			break;
		case AnchorPosition.g:
			x = box.Width + pageBox.GetRightSpace(document, host, false) - Width;
			y = (box.Height - Height) / 2f;
			break;
		case AnchorPosition.h:
			if (Side != ImageFormat.West) {
				if (Side == ImageFormat.South) {
					x = 0f - box.X;
					y = box.Height + pageBox.GetBottomSpace(document, host, false) - Height;
				}
			} else {
				x = 0f - box.X;
				y = box.Height - Height;
			}
			break;
		case AnchorPosition.i:
			x = (box.Width - Width) / 2f;
			y = box.Height + pageBox.GetBottomSpace(document, host, false) - Height;
			break;
		case AnchorPosition.j:
			if (Side != ImageFormat.East) {
				if (Side == ImageFormat.South) {
					x = box.Width + pageBox.GetRightSpace(document, host, false) - Width;
					y = box.Height + pageBox.GetBottomSpace(document, host, false) - Height;
				}
			} else {
				x = box.Width + pageBox.GetRightSpace(document, host, false) - Width;
				y = box.Height - Height;
			}
			break;
		}
		result.X = x;
		result.Y = y;
		return result;
	}
	private RectangleF DockOnSide(HostContext host, Document document)
	{
		if (host == null) {
			throw new ArgumentNullException("page");
		}
		if (document == null) {
			throw new ArgumentNullException("document");
		}
		PageBox pageBox = host.GetOwner();
		RectangleF box = pageBox.GetBounds(document, host, false);
		// Horizontal docks take their width from the owning page setup's content area rather than
		// from the box.
		SizeF pageSize = pageBox.GetSettings().ContentArea();
		float x = X;
		float y = Y;
		float width = Width;
		float height = Height;
		switch (dock)
		{
		case Stage.b:
			x = 0f - box.X;
			y = box.Height + pageBox.GetBottomSpace(document, host, false) - Height;
			width = pageSize.Width;
			height = Height;
			break;
		case Stage.c:
			x = 0f - box.X;
			y = 0f - box.Y;
			width = pageSize.Width;
			height = Height;
			break;
		case Stage.d:
			x = 0f - box.X;
			y = 0f;
			width = Width;
			height = box.Height;
			break;
		case Stage.e:
			x = box.Width + pageBox.GetRightSpace(document, host, false) - Width;
			y = 0f;
			width = Width;
			height = box.Height;
			break;
		case Stage.f:
			// Dock f ignores the side offsets and fills the box from its origin.
			x = 0f;
			y = 0f;
			width = box.Width;
			height = box.Height;
			break;
		}
		return new RectangleF(x, y, width, height);
	}
	private void ResetAnchor()
	{
		Anchor = AnchorPosition.a;
	}
	private void ApplyAnchor(AnchorPosition value)
	{
		// With no dock, any anchor is accepted. While docked, an anchor is kept only if it lies
		// along the docked edge or is a; any other value is ignored without an error. For example,
		// with dock b only h, i, j and a are kept, and with f only f and a.
		if (Dock == Stage.a) {
			anchor = value;
			return;
		}
		bool flag = false;
		switch (Dock)
		{
		case Stage.b:
			flag = (value == AnchorPosition.h || value == AnchorPosition.i || value == AnchorPosition.j || value == AnchorPosition.a);
			break;
		case Stage.c:
			flag = (value == AnchorPosition.b || value == AnchorPosition.c || value == AnchorPosition.d || value == AnchorPosition.a);
			break;
		case Stage.d:
			switch (value)
			{
			case AnchorPosition.b:
			case AnchorPosition.e:
			case AnchorPosition.h:
				flag = true;
				break;
			default:
				flag = (value == AnchorPosition.a);
				break;
			}
			break;
		case Stage.e:
			switch (value)
			{
			case AnchorPosition.d:
			case AnchorPosition.g:
			case AnchorPosition.j:
				flag = true;
				break;
			default:
				flag = (value == AnchorPosition.a);
				break;
			}
			break;
		case Stage.f:
			flag = (value == AnchorPosition.f || value == AnchorPosition.a);
			break;
		}
		if (flag) {
			anchor = value;
		}
	}
	private void ApplySide(ImageFormat value)
	{
		// Each side other than a forces the matching dock and clears the anchor; a leaves dock and
		// anchor as they are.
		switch (value) {
		case ImageFormat.North:
			Dock = Stage.c;
			break;
		case ImageFormat.South:
			Dock = Stage.b;
			break;
		case ImageFormat.West:
			Dock = Stage.d;
			break;
		case ImageFormat.East:
			Dock = Stage.e;
			break;
		case ImageFormat.a:
			return;
		}
		ResetAnchor();
	}
	public AnchorPosition Anchor
	{
		get
		{
			return anchor;
		}
		set
		{
			if (anchor != value) {
				ApplyAnchor(value);
			}
		}
	}
	public bool Visible
	{
		get
		{
			// Visible and Hidden read and write the same field as opposites.
			return !hidden;
		}
		set
		{
			hidden = !value;
		}
	}
	public RectangleF Bounds
	{
		get
		{
			return new RectangleF(Location, Size);
		}
		set
		{
			if (Side == ImageFormat.a) {
				Location = value.Location;
				Size = value.Size;
			}
		}
	}
	public Stage Dock
	{
		get
		{
			return dock;
		}
		set
		{
			if (dock != value && Side == ImageFormat.a) {
				dock = value;
				ResetAnchor();
			}
		}
	}
	public bool Hidden
	{
		get
		{
			return hidden;
		}
		set
		{
			if (hidden != value) {
				hidden = value;
			}
		}
	}
	public PageContext2 Viewport
	{
		get
		{
			return Dimensions.GetGraphics();
		}
	}
	public float Height
	{
		get
		{
			return dimensions.GetHeight();
		}
		set
		{
			// A change is ignored while a side is set, and an unchanged value skips SetSize.
			if (dimensions.GetHeight() != value && Side == ImageFormat.a) {
				SizeF size = dimensions.GetSize();
				size.Height = value;
				dimensions.SetSize(size);
			}
		}
	}
	public PointF Location
	{
		get
		{
			return location;
		}
		set
		{
			if (Side == ImageFormat.a) {
				location = value;
			}
		}
	}
	public SizeF Size
	{
		get
		{
			return dimensions.GetSize();
		}
		set
		{
			if (dimensions.GetSize() != value && Side == ImageFormat.a) {
				dimensions.SetSize(value);
			}
		}
	}
	internal Drawable Dimensions
	{
		get
		{
			// Constructors always create dimensions, so this usually returns the existing object.
			if (dimensions == null) {
				dimensions = new Drawable(Size);
			}
			return dimensions;
		}
	}
	internal ImageFormat Side
	{
		get
		{
			return side;
		}
		set
		{
			// ApplySide runs before side is stored because the Dock setter only changes dock while
			// Side is still a.
			if (side != value) {
				ApplySide(value);
				side = value;
			}
		}
	}
	public float Width
	{
		get
		{
			return dimensions.GetWidth();
		}
		set
		{
			if (dimensions.GetWidth() != value && Side == ImageFormat.a) {
				SizeF size = dimensions.GetSize();
				size.Width = value;
				dimensions.SetSize(size);
			}
		}
	}
	public float X
	{
		get
		{
			return location.X;
		}
		set
		{
			if (Side == ImageFormat.a) {
				location.X = value;
			}
		}
	}
	public float Y
	{
		get
		{
			return location.Y;
		}
		set
		{
			if (Side == ImageFormat.a) {
				location.Y = value;
			}
		}
	}
}
