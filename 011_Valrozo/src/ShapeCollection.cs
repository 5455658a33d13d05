/*
 * Builds and manages the shapes on a document: charts, check boxes, drop-downs, canvases, buttons,
 * pictures and text boxes. Each factory method creates a node, adds it to this collection and, for
 * most kinds, also registers it in the document's list for that kind. CreateNode rebuilds nodes by
 * item type, and Initialize must run before comment nodes can be created, since it sets up the
 * tile adapter for worksheet documents. The remaining methods walk every item to hit-test, move,
 * paste, rescale or paint it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;

internal class ShapeCollection : ContainerNode, IDocumentCollection2
{
	private const string ChartPrefix = "Chart ";

	private const string CheckBoxPrefix = "CheckBox ";

	private const string DropDownPrefix = "Drop Down ";

	private const string TextBoxPrefix = "TextBox ";

	/// <summary>
	/// Created in Initialize only when the document is a Worksheet, so it stays null for other
	/// documents; CreateNode's comment case depends on it.
	/// </summary>
	private TileCollection adapter;

	public ShapeCollection(OwnerContext owner, object parent)
		: base(owner, parent)
	{
	}

	public ShapeCollection(OwnerContext owner, object parent, RenderContext context, ControlSite site)
		: base(owner, parent, context, site)
	{
	}

	public TextBoxBase GetItems()
	{
		ChartCore chart = new ChartCore(GetOwner(), this);
		// Unlike the check box, drop-down and text box factories, the chart gets its unique name
		// before it is added to the collection.
		chart.SetName(ObservableList.NextUniqueName((ICollection)this, Module.Decode("Chart ", 19)));
		AddChild((ChartLayoutCore)chart);
		return chart;
	}

	public CheckBoxItem GetNames()
	{
		CheckBoxItem checkBox = GetOwnerBase().CreateCheckBox(this);
		AddChild((ChartLayoutCore)checkBox);
		// Besides being a child here, the check box is tracked in the document's own check box
		// list; removing it from only one place would leave the two lists out of step.
		document.GetCheckBoxes().Add(checkBox);
		checkBox.SetName(ObservableList.NextUniqueName((ICollection)this, Module.Decode("CheckBox ", 9)));
		return checkBox;
	}

	public ChartItem GetRanges()
	{
		ChartItem dropDown = GetOwnerBase().CreateDropDown(this);
		AddChild((ChartLayoutCore)dropDown);
		document.GetDropDowns().Add(dropDown);
		dropDown.SetName(ObservableList.NextUniqueName((ICollection)this, Module.Decode("Drop Down ", 17)));
		return dropDown;
	}

	public CommentCore GetSheets()
	{
		// An empty name gives a visible canvas with an empty header.
		return AddNamed(string.Empty);
	}

	public CommentCore AddNamed(string name)
	{
		return GetSheet(name, true);
	}

	CommentCore IDocumentCollection2.GetSheet(string name)
	{
		return AddNamed(name);
	}

	public CommentCore GetSheet(string name, bool visible)
	{
		CanvasPanel canvas = GetOwnerBase().CreateCanvas(this, visible);
		canvas.GetHeader().SetText(name);
		// The `as` cast returns null if AddChild hands back something other than a CommentCore.
		return AddChild((ChartLayoutCore)canvas) as CommentCore;
	}

	public ExtendedRequest AddButton()
	{
		ExtendedRequest request = new ExtendedRequest(GetOwner(), this);
		AddChild((ChartLayoutCore)request);
		return request;
	}

	public void AddShape(CaptureBuffer shape)
	{
		if (shape == null)
		{
			throw new ArgumentNullException(Module.Decode("Õ(@@577K\u001f3BQH6]P5BV<VV{VACD?S\u00024W)z\u0010_\u0001V\u0002F", 2));
		}
		// Goes straight into List rather than through AddChild, then is also recorded in the
		// document's picture list.
		List.Add(shape);
		document.GetPictures().Add(shape);
	}

	public CaptureBuffer Find(string path)
	{
		Image image = Image.FromFile(path);
		// The picture's name is the file name without its extension, so "C:\img\logo.png" gives
		// "logo".
		return Insert(image, Path.GetFileNameWithoutExtension(path), Flavor.Auto);
	}

	public CaptureBuffer AddLabel(int imageIndex, string name)
	{
		CaptureBuffer picture = new CaptureBuffer(GetOwner(), this);
		picture.SetFileName(name);
		((ChartLayoutCore)picture).SetCommand(CommandId2.Picture);
		// The encoder's index is cast to uint, so a negative index would wrap to a large value.
		picture.SetImageIndex((uint)imageIndex);
		List.Add(picture);
		picture.SetLocked(false);
		picture.SetVisible(true);
		document.GetPictures().Add(picture);
		return picture;
	}

	public CaptureBuffer Insert(Image image, string name, Flavor flavor)
	{
		// The image is stored in the document's image encoder first, because the index it returns
		// is what the picture node refers to.
		int imageIndex = CreateFooter().AddImage(image, flavor, name);
		CaptureBuffer picture = AddLabel(imageIndex, name);
		// Size comes from the image's pixel dimensions and overrides whatever AddLabel left.
		picture.SetHeight(image.Height);
		picture.SetWidth(image.Width);
		picture.SetName(name);
		return picture;
	}

	public IControlContainer GetEnumerator2()
	{
		TextBoxControl textBox = GetOwnerBase().CreateTextBox(this);
		AddChild((ChartLayoutCore)textBox);
		document.GetTextBoxes().Add((IStyledNode)textBox);
		textBox.SetName(ObservableList.NextUniqueName((ICollection)this, Module.Decode("TextBox ", 19)));
		return textBox;
	}

	public bool HitTest(int x, int y, bool exact, int tolerance)
	{
		// Returns false as soon as any item, checked from last to first, fails its own HitTest,
		// and true only when all pass; an empty collection returns true.
		int num = Count - 1;
		while (num >= 0)
		{
			if (!((ChartLayoutCore)InnerList[num]).HitTest(x, y, exact, tolerance))
			{
				return false;
			}
			num--;
		}
		return true;
	}

	public override object Convert(object source)
	{
		if (source == null)
		{
			throw new ArgumentNullException(Module.Decode("@oj>W\u0001Z\u00039wn&h,e+o-\u0006\u0002\u0019\f@LNV]Jn$l2`*w-\u0006\u0002\u0019\u0004\u0003\u0010Z\u00179wn&h1`+i-\u0006\u0002\u0019\u0006O\nW\u001b\u00145k:w.e6s*l$w0b=w:\u0006\u0002\u0019\b\\\u00138`j-`9w-g-w3f3 h3m6w;`?b=b3w-\u0006\u0002\u0019\t", 7));
		}
		ShapeCollection copy = (ShapeCollection)base.Convert(source);
		if (adapter != null)
		{
			copy.adapter = new TileCollection(GetOwner(), this);
		}
		// The loop walks the copy's items but takes its bound from this collection's Count, so
		// RefreshOwner points each copied node at its new owner.
		ArrayList innerList = copy.InnerList;
		int count = Count;
		for (int i = 0; i < count; i++)
		{
			((ChartLayoutCore)innerList[i]).RefreshOwner();
		}
		return copy;
	}

	public void LayoutItems(Worksheet sheet, Rectangle source, Rectangle target, bool flag)
	{
		if (sheet == null)
		{
			throw new ArgumentNullException(Module.Decode("\u0005¶¯¼\u009dÅÉ©·¸°©µÅ¢ÏÇÊÉ¤¯©±©§¨·¦´Å°Í«ÎÑÌ«ÎÀ«\u0018BLN@_ES\u0005\u001cY@VBQJ]\u0006L]\n\u0002*B\u0003I\u0003\u0014N\u000bG\u000f\u001fZ\u001cY@VBQJ]\u0003O]T\u001a\u0015\u0019W\u0005I\u001c\t\tF\u0012C\nN]\u0010M]K\u0019R\u001eSBEZ\u0019\t\u0005\u009f¡´¨§Ð×ÓÏ\u001a4]G¸\u009d¨±¼ÆÀÐÎÆ\u001a,]G¸¡´¶¯º¶ÀÄÙË\u001e5]A»\u009a½Å\u009c¨¶ª¶¯¶.", 12));
		}
		IList list = List;
		// Each item whose bounds can be translated from the source rectangle into the target is
		// pasted onto the sheet at the translated bounds; items that cannot be translated are
		// skipped.
		int num = list.Count - 1;
		while (num >= 0)
		{
			ChartLayoutCore item = (ChartLayoutCore)list[num];
			Rectangle bounds;
			if (item.TryTranslateBounds(source, target, out bounds))
			{
				item.PasteAt(sheet, bounds, flag);
			}
			num--;
		}
	}

	internal override ChartLayoutCore CreateNode(ItemType type, FrameElement frame, ControlSite site, ArrayList items, int index)
	{
		ChartLayoutCore node = null;
		switch (type)
		{
		case ItemType.Chart:
		{
			node = new ChartCore(GetOwner(), this, frame, site);
			string name = node.GetName();
			if (name == null || name.Length == 0)
			{
				// A chart read back with a null or empty name gets a generated unique name.
				node.SetName(ObservableList.NextUniqueName((ICollection)this, Module.Decode("", 13)));
			}
			return node;
		}
		case ItemType.TextBox:
		{
			TextBoxControl textBox = new TextBoxControl(GetOwner(), this, frame, site);
			document.GetTextBoxes().Add((IStyledNode)textBox);
			return textBox;
		}
		case ItemType.Picture:
			node = new CaptureBuffer(GetOwner(), this, frame);
			document.GetPictures().Add(node as CaptureBuffer);
			return node;
		case ItemType.CheckBox:
		{
			CheckBoxItem checkBox = new CheckBoxItem(GetOwner(), this, frame, site);
			document.GetCheckBoxes().Add(checkBox);
			return checkBox;
		}
		case ItemType.Comment:
			node = GetOwnerBase().CreateComment(this, frame, site);
			adapter.AppendTile((CommentCore)(object)node);
			return node;
		// Any item type not listed yields null.
		default:
			return node;
		}
	}

	internal override void Initialize()
	{
		base.Initialize();
		if (document is Worksheet)
		{
			adapter = new TileCollection(GetOwner(), this);
		}
	}

	public void Remove(CommentCore comment)
	{
		if (comment == null)
		{
			throw new ArgumentNullException(Module.Decode("hjf!ltb:KX@_ES\u0005\u001cY@VBQJ]\u0006L]\"M]K\u0001k&o$`?w.g=}2m-k-b=t*K|$O/v", 8));
		}
		InnerList.Remove(comment);
	}

	public void UpdateItems(int row, int column, bool flag, bool insert)
	{
		int count = Count - 1;
		while (count >= 0)
		{
			ChartLayoutCore item = (ChartLayoutCore)InnerList[count];
			// The same row and column change is passed to every item as either an insertion or a
			// removal; afterwards the sheet's data binding, if present, is refreshed.
			if (insert)
			{
				item.OnInserted(row, column, flag);
			}
			else
			{
				item.OnRemoved(row, column, flag);
			}
			count--;
		}
		Worksheet sheet = AsTextDocument();
		if (sheet != null)
		{
			DataBinding binding = sheet.DataBinding();
			if (binding != null)
			{
				binding.Refresh();
			}
		}
	}

	public void ScaleItems(SerializationContext context)
	{
		int maxColumn;
		int maxRow;
		InteropHelpers.GetDictionarySizes(out maxColumn, out maxRow, context);
		int count = Count - 1;
		while (count >= 0)
		{
			ChartLayoutCore item = (ChartLayoutCore)(object)this[count];
			// Rows limit Top and Bottom and columns limit Left and Right; for example, with maxRow
			// 65535 an item whose Bottom is 70000 is reset.
			if (item.Top > maxRow || item.Bottom > maxRow || item.Right > maxColumn || item.Left > maxColumn)
			{
				item.ResetPosition();
			}
			count--;
		}
	}

	public void PaintItems(int x, int y, Rectangle clip, int flags, Rectangle bounds)
	{
		ArrayList innerList = InnerList;
		int i = 0;
		// Items paint in list order, so later items are drawn over earlier ones.
		for (int count = innerList.Count; i < count; i++)
		{
			ChartLayoutCore item = (ChartLayoutCore)innerList[i];
			item.Paint(x, y, clip, flags, bounds);
		}
	}

	[SpecialName]
	public TileCollection Adapter()
	{
		return adapter;
	}

	[SpecialName]
	public TileCollection CurrentAdapter()
	{
		return adapter;
	}

	[SpecialName]
	public override RecordKind2 CreateHeader()
	{
		return RecordKind2.Code236;
	}

	[SpecialName]
	public override ImageEncoder CreateFooter()
	{
		// Pictures inserted through Insert store their images in this encoder from the document
		// settings.
		return GetDocumentSettings().GetImageEncoder();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
