using System;
using System.Collections;
using System.Drawing;

/// <summary>
/// Represents a panel that displays text on a worksheet.
/// </summary>
internal class CanvasPanel : PropertyStore, CommentCore
{
	internal const int DefaultHeight = 202;

	private bool isSelected;
	private int left;
	private int top;
	private string caption;

	/// <summary>
	/// Initializes a new instance of the <see cref="CanvasPanel"/> class.
	/// </summary>
	/// <param name="owner">The owner.</param>
	/// <param name="parent">The parent.</param>
	public CanvasPanel(OwnerContext owner, object parent) : this(owner, parent, true)
	{
		InitializeStore();
		((ChartLayoutCore)this).a(CommandId2.e);
		propertiesChanged = true;
		this.d1().b(PatternFill.PaperColor);
		ek().b(Color.Black);
		caption = containingDrawing.u().GetWorkbook().du();
		this.r(false);
		((ChartLayoutCore)this).l(false);
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="CanvasPanel"/> class.
	/// </summary>
	/// <param name="owner">The owner.</param>
	/// <param name="parent">The parent.</param>
	/// <param name="frame">The frame.</param>
	public CanvasPanel(OwnerContext owner, object parent, FrameElement frame)
		: this(owner, parent, frame, ControlSite.a)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="CanvasPanel"/> class.
	/// </summary>
	/// <param name="owner">The owner.</param>
	/// <param name="parent">The parent.</param>
	/// <param name="initDefaults">If set to <c>true</c> use default values.</param>
	public CanvasPanel(OwnerContext owner, object parent, bool initDefaults)
		: base(owner, parent)
	{
		InitializeStore();
		((ChartLayoutCore)this).a(CommandId2.e);

		if (initDefaults)
		{
			propertiesChanged = true;
			this.d1().b(PatternFill.PaperColor);
			ek().b(Color.Black);
		}

		caption = containingDrawing.u().GetWorkbook().du();
		this.r(false);
		((ChartLayoutCore)this).l(false);

		base.SetTint(Color.FromArgb(255, 255, 255, 225));
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="CanvasPanel"/> class.
	/// </summary>
	/// <param name="owner">The owner.</param>
	/// <param name="parent">The parent.</param>
	/// <param name="text">The text.</param>
	public CanvasPanel(OwnerContext owner, object parent, string text) : this(owner, parent)
	{
		Storage().Caption = text;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="CanvasPanel"/> class.
	/// </summary>
	/// <param name="owner">The owner.</param>
	/// <param name="parent">The parent.</param>
	/// <param name="frame">The frame.</param>
	/// <param name="site">The site.</param>
	public CanvasPanel(OwnerContext owner, object parent, FrameElement frame, ControlSite site)
		: base(owner, parent, frame, site)
	{
		((ChartLayoutCore)this).a(CommandId2.e);
		keepsText = true;

		ArrayList items = frame.a();

		for (int i = 0; i < items.Count; i++)
		{
			if (items[i] is ObjectBuilder)
			{
				LineFormat line = (items[i] as ObjectBuilder).a().Items()[0] as LineFormat;
				LoadLayout(line.i());
				return;
			}
		}
	}

	/// <summary>
	/// Determines whether the specified src rect can move.
	/// </summary>
	/// <param name="srcRect">The src rect.</param>
	/// <param name="destRect">The dest rect.</param>
	/// <param name="dest">The dest.</param>
	/// <returns>
	/// 	<c>true</c> if the specified src rect can move; otherwise, <c>false</c>.
	/// </returns>
	public override bool TryTranslateBounds(Rectangle srcRect, Rectangle destRect, out Rectangle dest)
	{
		dest = new Rectangle(0, 0, 0, 0);

		int top = Top, left = Left;

		if ((top >= srcRect.Top) && (left <= srcRect.Right) && (left >= srcRect.Left) && (top <= srcRect.Bottom))
		{
			dest.Y = top - srcRect.Top + destRect.Top;
			dest.X = left - srcRect.Left + destRect.Left;
			dest.Width = this.d8();
			dest.Height = this.es();
			return true;
		}

		return false;
	}

	public override IDeepCopyable Copy(object parent, Hashtable arrayList, IDictionary documentMap, bool isCut)
	{
		CanvasPanel cp = (CanvasPanel)base.Copy(parent, arrayList, documentMap, isCut);
		cp.IsSelected = IsSelected;
		cp.a((ChartLayoutCore)this, arrayList, documentMap);
		cp.CopyFrom(this, documentMap);

		if (isCut)
			cp.e9().GetTiles().c((CommentCore)cp);

		return cp;
	}

	/// <summary>
	/// Copies from style.
	/// </summary>
	/// <param name="toCopy">To copy.</param>
	/// <param name="documentMap">The document map.</param>
	public void CopyFrom(CanvasPanel toCopy, IDictionary documentMap)
	{
		if (toCopy == null)
			throw new ArgumentNullException("toCopy");

		RichTextDocument text = (RichTextDocument)Storage();
		RichTextDocument toCopyText = (RichTextDocument)toCopy.Storage();
		text.LoadState(toCopyText, documentMap);
		e(toCopy.d());

		if (propertiesChanged)
			((ChartLayoutCore)this).a((ChartLayoutCore)toCopy, documentMap);
	}

	/// <summary>
	/// Places a copy of the panel at the specified area of the worksheet.
	/// </summary>
	/// <param name="worksheet">The worksheet.</param>
	/// <param name="area">The area.</param>
	/// <param name="isCut">If set to <c>true</c> the panel is moved.</param>
	/// <returns>Panel copy.</returns>
	public override ChartLayoutCore PasteAt(Worksheet worksheet, Rectangle area, bool isCut)
	{
		if (worksheet == null)
			throw new ArgumentNullException("worksheet");

		if (worksheet.GetTiles().a(area.Y, area.X) != null)
			return null;

		Worksheet source = this.e4().u();
		CellRange range = worksheet.GetRangeByPoint(area.Y, area.X);
		CanvasPanel panel = (CanvasPanel)range.AddComment();
		panel.CopyFrom(this, null);
		panel.IsSelected = IsSelected;

		if (!isCut)
			source.GetTiles().a((CommentCore)this);

		panel.ApplyDefaultAnchor();
		panel.g(this.es());
		panel.t(this.d8());
		panel.eh();
		panel.ez();

		return panel;
	}

	internal override AttributeList BuildPropertyBag()
	{
		AttributeList bag = base.BuildPropertyBag();
		bag.i(3);
		bag.j(2);
		return bag;
	}

	/// <summary>
	/// Sets the default anchor of the panel.
	/// </summary>
	private void ApplyDefaultAnchor()
	{
		this.ei().Flags((ushort)3);
		this.ei().FirstIndex(Left - 1);
		this.ei().RangeStart(Left + 1);
		this.ei().OffsetX(Top - 1);
		this.ei().SizeX(Top + 3);
		this.ei().SecondIndex(240);
		this.ei().RangeEnd(240);
		this.ei().OffsetY(240);
		this.ei().SizeY(240);
		this.e8();
		this.fh();
		this.eg();
	}

	internal override void InitializeStore()
	{
		base.InitializeStore();
		this.p(true);

		if (this.e9().AreViewsReady())
			ApplyDefaultAnchor();
	}

	internal override void RegisterAsListener()
	{
		base.RegisterAsListener();
		containingDrawing.r().GetTiles().d((CommentCore)this);
	}

	/// <summary>
	/// Inits the object record.
	/// </summary>
	internal override void InitializeAppearance()
	{
		shapeRecord = (BitFlagRecord)ElementFactory.a(CommandId.z);
		((Record)shapeRecord).i(2);
		((Record)shapeRecord).j(DefaultHeight);
		shapeRecord.SetPersistent(true);
		shapeRecord.SetDefault(true);
	}

	/// <summary>
	/// Loads caption, position and state from the frame with the specified index.
	/// </summary>
	/// <param name="index">The frame index.</param>
	private void LoadLayout(int index)
	{
		TextRecord record = (this.e9() as Worksheet).GetFrame(index);

		if (record != null)
		{
			Caption = record.Text;
			top = record.Id;
			left = record.Sequence;
			IsSelected = record.IsEnabled;
		}
	}

	public override void UnregisterAsListener()
	{
		containingDrawing.r().GetTiles().c((CommentCore)this);
	}

	internal override void WriteProperties(AttributeList properties)
	{
		if (properties == null)
			throw new ArgumentNullException("properties");

		ChartLayoutCore.a((IBinaryWriter)properties, AttributeKeys.ai, 196611);
		ChartLayoutCore.a((IBinaryWriter)properties, AttributeKeys.l, 0);

		int flags = IsSelected ? 131072 : 131074;
		ChartLayoutCore.a((IBinaryWriter)properties, AttributeKeys.e, flags);
	}

	/// <summary>
	/// Writes the text record of the panel.
	/// </summary>
	/// <param name="checksum">The checksum.</param>
	private void WriteTextRecord(ushort checksum)
	{
		TextRecord record = (TextRecord)RecordFactory2.Create(RecordKind2.dq);
		record.Id = (ushort)top;
		record.Sequence = (ushort)left;
		record.Text = Caption;
		record.IsEnabled = IsSelected;
		record.Checksum = checksum;
		containingDrawing.u().RegisterSpan(record);
	}

	internal void AddHeaderSection(AttributeList properties)
	{
		if (properties == null)
			throw new ArgumentNullException("properties");

		AttributeList.RecordReader entry = new AttributeList.RecordReader();
		entry.a((AttributeKeys)344);
		entry.a(0u);
		entry.a(false);
		entry.b(false);
		properties.d(entry);
	}

	/// <summary>
	/// Fills the context with the panel data.
	/// </summary>
	/// <param name="context">The context.</param>
	internal override void BuildContent(RenderContext context)
	{
		if (context == null)
			throw new ArgumentNullException("context");

		FrameElement frame = (FrameElement)ElementFactory.a(CommandId.aa);
		ObjectBuilder builder = (ObjectBuilder)ElementFactory.a(CommandId.i);
		LineFormat line = null;

		if (fk() != null)
		{
			line = fk().Items()[0] as LineFormat;
			builder.b((RecordBase2)fk());
		}
		else
		{
			ElementList2 list = (ElementList2)RecordFactory2.Create(RecordKind2.ds);
			line = new LineFormat();
			line.a(ItemType.z);
			line.c(true);
			line.e(true);
			line.b(true);
			StatusBlock status = new StatusBlock();
			list.Add(line);
			list.Add(status);
			builder.b((RecordBase2)list);
		}

		line.a(fm() > 0u ? (ushort)fm() : (ushort)this.fj().dn());
		frame.a((Record)shapeRecord);

		AttributeList properties = ((ChartLayoutCore)this).a((Record)frame);

		if (properties.b().Length > 0)
			frame.a((Record)properties);

		frame.a((Record)this.ei());
		frame.a((Record)builder);
		frame.a((Record)BuildRecord(frame));
		context.a((Record)frame);

		WriteTextRecord(line.i());
	}

	internal void AddFooterSection(AttributeList properties)
	{
		if (properties == null)
			throw new ArgumentNullException("properties");

		AttributeList.RecordReader entry = new AttributeList.RecordReader();
		entry.a(AttributeKeys.aq);
		entry.a(19990000u);
		entry.a(false);
		entry.b(false);
		properties.d(entry);
	}

	/// <summary>
	/// Moves or removes the panel when rows or columns are inserted or deleted.
	/// </summary>
	/// <param name="isRow">If set to <c>true</c> rows are changed; otherwise columns.</param>
	/// <param name="index">The one-based index of the change.</param>
	/// <param name="count">The number of inserted (positive) or deleted (negative) items.</param>
	internal override void UpdateBounds(bool isRow, int index, int count)
	{
		if (index == 0)
			return;

		index--;

		if (count < 0)
		{
			if (isRow)
			{
				if (index <= top && index - count > top)
				{
					this.fe();
					return;
				}
			}
			else if (index <= left && index - count > left)
			{
				this.fe();
				return;
			}
		}

		if (isRow ? index > top : index > left)
			return;

		int newTop = isRow ? top + count : top;
		int newLeft = isRow ? left : left + count;
		top = newTop;
		left = newLeft;

		ShapeCollection shapes = (ShapeCollection)containingDrawing;
		shapes.CurrentAdapter().a(true);

		if (isRow)
		{
			LayoutRecord layout = this.ei();
			layout.OffsetX(layout.OffsetX() + count);
			ez();
			return;
		}

		LayoutRecord anchor = this.ei();
		anchor.FirstIndex(anchor.FirstIndex() + count);
		eh();
	}

	/// <summary>
	/// Gets or sets the caption.
	/// </summary>
	public string Caption
	{
		get
		{
			return caption;
		}
		set
		{
			caption = value;
		}
	}

	/// <summary>
	/// Gets or sets the left column.
	/// </summary>
	public int Left
	{
		get
		{
			return left + 1;
		}
		set
		{
			left = value - 1;
		}
	}

	public override int Height
	{
		get
		{
			if (shapeRecord == null)
				return DefaultHeight;

			return shapeRecord.y();
		}
	}

	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="CanvasPanel"/> is selected.
	/// </summary>
	/// <value><c>true</c> if selected; otherwise, <c>false</c>.</value>
	public bool IsSelected
	{
		get
		{
			return isSelected;
		}
		set
		{
			isSelected = value;
		}
	}

	/// <summary>
	/// Gets or sets the top row.
	/// </summary>
	public int Top
	{
		get
		{
			return top + 1;
		}
		set
		{
			top = value - 1;
		}
	}

	#region The comment (CommentCore)

	/// <summary>The author.</summary>
	string ISheetItem.Label()
	{
		return Caption;
	}

	void ISheetItem.Label(string value)
	{
		Caption = value;
	}

	void ISheetItem.IsEnabled(bool value)
	{
		SetIsEnabled(value);
	}

	public int Sequence()
	{
		return Left;
	}

	public void Sequence(int value)
	{
		Left = value;
	}

	public int Weight()
	{
		return Top;
	}

	public void Weight(int value)
	{
		Top = value;
	}

	bool ISheetItem.IsVisible()
	{
		return IsSelected;
	}

	void ISheetItem.IsVisible(bool value)
	{
		IsSelected = value;
	}

	ColumnKind2 IStyledNode.GetColumnKind()
	{
		return Mode();
	}

	void IStyledNode.SetColumnKind(ColumnKind2 value)
	{
		SetMode(value);
	}

	bool IStyledNode.GetLinked()
	{
		return IsEnabled();
	}

	void IStyledNode.SetLinked(bool value)
	{
		SetIsEnabled(value);
	}

	IWorksheetPart IStyledNode.GetPart()
	{
		return Storage();
	}

	string IStyledNode.GetFormatCode()
	{
		return Label();
	}

	void IStyledNode.SetFormatCode(string value)
	{
		SetLabel(value);
	}

	Pattern IStyledNode.GetPattern()
	{
		return Source();
	}

	void IStyledNode.SetPattern(Pattern value)
	{
		SetSource(value);
	}

	Precision IStyledNode.GetPrecision()
	{
		return Format();
	}

	void IStyledNode.SetPrecision(Precision value)
	{
		SetFormat(value);
	}

	int CommentCore.ec()
	{
		return Left;
	}

	int CommentCore.ee()
	{
		return Top;
	}

	/// <summary>The text.</summary>
	string CommentCore.p()
	{
		return Label();
	}

	IWorksheetPart CommentCore.o()
	{
		return Storage();
	}

	/// <summary>The comment, whose text <see cref="SetText"/> sets.</summary>
	internal CanvasPanel GetHeader()
	{
		return this;
	}

	internal new void SetText(string value)
	{
		SetLabel(value);
	}

	internal IWorksheetPart GetTextBody()
	{
		return Storage();
	}

	#endregion
}
