using System;
using System.Drawing;

/// <summary>
/// A cell or style format of the workbook (XF): the XF record (<see cref="BoolTarget"/>) holds the font, number format,
/// protection, alignment, line styles and pattern; the colours of the borders and of the fill are kept as
/// <see cref="ColorValue"/>s, which may be more than palette indexes (Office Open XML), and go to the record's palette
/// indexes when the record is written (<see cref="GetRecord"/>). The workbook's list (<see cref="VertexList"/>) shares
/// equal formats, so two formats are equal when all their settings are.
/// </summary>
internal partial class CellFormat5 : ProxyWrapper, ISheetFormat, ICloneable
{
	/// <summary>The parent index a style format carries.</summary>
	internal const int NoParent = 0xFFF;

	private const int Left = 0;
	private const int Right = 1;
	private const int Top = 2;
	private const int Bottom = 3;
	private const int Diagonal = 4;

	private Document2 document;
	private BoolTarget record;
	private int index = -1;
	private ColorValue[] lineColors;
	private ColorValue background;
	private ColorValue pattern;
	private ColorValue gradientStart;
	private ColorValue gradientEnd;
	private IColorCollection gradient;
	private ItemNode borders;
	private CursorView view;

	public CellFormat5(VertexList list, Document2 document)
		: base(document.Owner(), list)
	{
		this.document = document;
		this.record = new BoolTarget();
		this.lineColors = new ColorValue[5];
		for (int i = 0; i < this.lineColors.Length; i++)
		{
			this.lineColors[i] = new ColorValue(Alignment2.Default);
		}
		this.background = new ColorValue(Alignment2.Auto);
		this.pattern = new ColorValue(Alignment2.Default);
		this.gradientStart = new ColorValue(Alignment2.Auto);
		this.gradientEnd = new ColorValue(Alignment2.Default);
	}

	/// <summary>A format read from an XF record: its palette indexes become the colours.</summary>
	public CellFormat5(VertexList list, Document2 document, BoolTarget record)
		: this(list, document)
	{
		this.record = record;
		for (int i = 0; i < this.lineColors.Length; i++)
		{
			this.lineColors[i].AssignIndex((Alignment2)record.GetLineColor(i));
		}
		Alignment2 fore = (Alignment2)record.GetForeColor();
		Alignment2 back = (Alignment2)record.GetBackColor();
		bool solid = record.GetPattern() == (int)CellStyleKey.Solid;
		this.background.AssignIndex(solid ? fore : back);
		this.pattern.AssignIndex(solid ? back : fore);
	}

	/// <summary>A view of another format (<see cref="CursorView"/>): it starts with no settings of its own.</summary>
	protected CellFormat5(OwnerContext owner, IContextProvider container)
		: base(owner, container)
	{
		this.document = ProxyWrapper.CastTo(container, typeof(Document2)) as Document2;
		this.record = new BoolTarget();
		this.lineColors = new ColorValue[5];
		for (int i = 0; i < this.lineColors.Length; i++)
		{
			this.lineColors[i] = new ColorValue(Alignment2.Default);
		}
		this.background = new ColorValue(Alignment2.Auto);
		this.pattern = new ColorValue(Alignment2.Default);
		this.gradientStart = new ColorValue(Alignment2.Auto);
		this.gradientEnd = new ColorValue(Alignment2.Default);
	}

	#region Place in the workbook

	public Document2 GetDocument()
	{
		return this.document;
	}

	/// <summary>The list of formats this one belongs to.</summary>
	internal VertexList GetList()
	{
		return (VertexList)this.GetTargetProxy();
	}

	/// <summary>Position in the workbook's list of formats (the XF index cells refer to).</summary>
	internal int GetIndex()
	{
		return this.index;
	}

	internal void SetIndex(int value)
	{
		this.index = value;
	}

	/// <summary>The XF record, its colours brought up to date with the palette indexes they resolve to.</summary>
	internal BoolTarget GetRecord()
	{
		for (int i = 0; i < this.lineColors.Length; i++)
		{
			this.record.SetLineColor(i, (int)this.lineColors[i].ResolveIndex(this.document));
		}
		int back = (int)this.background.ResolveIndex(this.document);
		int fore = (int)this.pattern.ResolveIndex(this.document);
		if (this.record.GetPattern() == (int)CellStyleKey.Solid)
		{
			this.record.SetFillColors(back, fore);
		}
		else
		{
			this.record.SetFillColors(fore, back);
		}
		return this.record;
	}

	/// <summary>The record as it stands, for the readers that set its fields.</summary>
	internal BoolTarget GetTarget()
	{
		return this.record;
	}

	internal BoolTarget.Kind GetKind()
	{
		return this.record.ej();
	}

	internal void SetKind(BoolTarget.Kind kind)
	{
		this.record.SetKind(kind);
	}

	/// <summary>Makes the format a style format (no parent) or a cell format.</summary>
	internal void SetStyle(bool style)
	{
		this.record.SetKind(style ? BoolTarget.Kind.Style : BoolTarget.Kind.Cell);
		if (style)
		{
			this.record.SetParentIndex((ushort)CellFormat5.NoParent);
		}
	}

	/// <summary>Whether the format is a cell format, which derives from a style format.</summary>
	internal bool IsCellFormat()
	{
		return this.record.ej() == BoolTarget.Kind.Cell;
	}

	internal int GetParentIndex()
	{
		return this.record.GetParentIndex();
	}

	internal void SetParentIndex(int value)
	{
		this.record.SetParentIndex((ushort)value);
	}

	internal void SetParent(CellFormat5 parent)
	{
		this.SetParentIndex(parent.GetIndex());
	}

	/// <summary>The style format of a cell format, or the format itself when it is a style format.</summary>
	internal CellFormat5 GetStyleReference()
	{
		if (!this.IsCellFormat())
		{
			return this;
		}
		VertexList list = this.GetList();
		int parent = this.GetParentIndex();
		return parent < list.Count ? list[parent] : this;
	}

	/// <summary>A cell format of this style format: a copy that takes this format as its parent, shared through the list.</summary>
	internal CellFormat5 Derive()
	{
		CellFormat5 copy = (CellFormat5)this.Clone();
		copy.SetStyle(false);
		copy.SetParentIndex(this.GetIndex());
		return this.GetList().Canonicalize(copy);
	}

	/// <summary>
	/// The attribute groups a cell format does not set itself follow its style format (the XF's fAtr bits
	/// [MS-XLS] 2.4.353): they are copied again from the parent.
	/// </summary>
	internal void Inherit()
	{
		if (!this.IsCellFormat())
		{
			return;
		}
		VertexList list = this.GetList();
		int parentIndex = this.GetParentIndex();
		if (parentIndex >= list.Count || list[parentIndex] == this)
		{
			return;
		}
		this.ApplyGroups(list[parentIndex], !this.record.HasNumberFormat(), !this.record.HasFont(), !this.record.HasAlignment(),
			!this.record.HasBorder(), !this.record.HasPattern(), !this.record.HasProtection());
	}

	/// <summary>A format with the groups this one sets and the other groups of <paramref name="current"/>, shared through the list.</summary>
	internal CellFormat5 Merge(CellFormat5 current)
	{
		CellFormat5 copy = (CellFormat5)current.Clone();
		copy.ApplyGroups(this, this.record.HasNumberFormat(), this.record.HasFont(), this.record.HasAlignment(),
			this.record.HasBorder(), this.record.HasPattern(), this.record.HasProtection());
		return this.GetList().Canonicalize(copy);
	}

	private void ApplyGroups(CellFormat5 source, bool number, bool font, bool alignment, bool border, bool fill, bool protection)
	{
		if (number)
		{
			this.record.SetIndex((ushort)source.Level());
		}
		if (font)
		{
			this.record.d((ushort)source.GetFontIndex());
		}
		if (alignment)
		{
			this.Dock(source.Dock());
			this.Mode(source.Mode());
			this.Hidden(source.Hidden());
			this.Resizable(source.Resizable());
			this.Order(source.Order());
			this.Priority(source.Priority());
			this.Pinned(source.Pinned());
			this.Anchor(source.Anchor());
		}
		if (border)
		{
			for (int i = 0; i < this.lineColors.Length; i++)
			{
				this.record.SetLine(i, source.record.GetLine(i));
				this.lineColors[i].CopyFrom(source.lineColors[i], false);
			}
			this.record.SetDiagonalDown(source.record.IsDiagonalDown());
			this.record.SetDiagonalUp(source.record.IsDiagonalUp());
		}
		if (fill)
		{
			this.record.a((ushort)source.record.GetPattern());
			this.background.CopyFrom(source.background, false);
			this.pattern.CopyFrom(source.pattern, false);
			this.gradient = source.gradient;
		}
		if (protection)
		{
			this.Collapsible(source.Collapsible());
			this.Visible(source.Visible());
		}
	}

	#endregion

	#region Copies and comparison

	public object Clone()
	{
		CellFormat5 copy = (CellFormat5)this.MemberwiseClone();
		copy.record = (BoolTarget)this.record.Clone();
		copy.lineColors = new ColorValue[this.lineColors.Length];
		for (int i = 0; i < this.lineColors.Length; i++)
		{
			copy.lineColors[i] = this.lineColors[i].Duplicate();
		}
		copy.background = this.background.Duplicate();
		copy.pattern = this.pattern.Duplicate();
		copy.gradientStart = this.gradientStart.Duplicate();
		copy.gradientEnd = this.gradientEnd.Duplicate();
		copy.borders = null;
		copy.view = null;
		return copy;
	}

	/// <summary>A copy that belongs to another list of formats (another workbook).</summary>
	internal CellFormat5 CopyTo(object container)
	{
		CellFormat5 copy = (CellFormat5)this.Clone();
		((ProxyWrapper)copy).SetTarget(container);
		Document2 owner = ProxyWrapper.CastTo(container, typeof(Document2)) as Document2;
		if (owner != null)
		{
			copy.document = owner;
		}
		return copy;
	}

	/// <summary>A copy; <paramref name="style"/> makes it a style format.</summary>
	internal CellFormat5 Copy(bool style)
	{
		CellFormat5 copy = (CellFormat5)this.Clone();
		copy.SetStyle(style);
		return copy;
	}

	/// <summary>Takes every setting of another format.</summary>
	internal void CopyFrom(ICellFormat template)
	{
		CellFormat5 source = template as CellFormat5;
		if (source != null)
		{
			this.record = (BoolTarget)source.record.Clone();
			for (int i = 0; i < this.lineColors.Length; i++)
			{
				this.lineColors[i].CopyFrom(source.lineColors[i], false);
			}
			this.background.CopyFrom(source.background, false);
			this.pattern.CopyFrom(source.pattern, false);
			this.gradientStart.CopyFrom(source.gradientStart, false);
			this.gradientEnd.CopyFrom(source.gradientEnd, false);
			this.gradient = source.gradient;
			return;
		}
		this.Alignment(template.Alignment());
		this.BorderColor(template.BorderColor());
		this.ShadowColor(template.ShadowColor());
		this.Label(template.Label());
		this.Visible(template.Visible());
		this.Dock(template.Dock());
		this.Mode(template.Mode());
		this.Hidden(template.Hidden());
		this.Resizable(template.Resizable());
		this.Order(template.Order());
		this.Priority(template.Priority());
		this.Pinned(template.Pinned());
		this.Anchor(template.Anchor());
		this.Collapsible(template.Collapsible());
		this.AllVisible(template.OnDisposing());
		this.Enabled(template.Enabled());
		this.Locked(template.Locked());
		this.Focused(template.Focused());
		this.Expanded(template.Expanded());
		this.Checked(template.Checked());
		this.Selectable(template.Selectable());
		BorderSetCore sides = template.Handle();
		foreach (Style side in ItemNode.Sides)
		{
			ICommentSettings from = sides.GetItem(side);
			ICommentSettings to = this.Handle().GetItem(side);
			to.GetStore().CopyFrom(from.GetStore(), false);
			to.SetOwner(from.GetOwner());
			to.SetVisible(from.GetVisible());
		}
	}

	private long[] Key()
	{
		long[] values = this.record.GetValues();
		long[] key = new long[values.Length + 2 * (this.lineColors.Length + 4)];
		values.CopyTo(key, 0);
		int n = values.Length;
		ColorValue[] colors = new ColorValue[] { this.background, this.pattern, this.gradientStart, this.gradientEnd };
		foreach (ColorValue color in this.lineColors)
		{
			key[n++] = (long)color.Kind;
			key[n++] = color.Argb;
		}
		foreach (ColorValue color in colors)
		{
			key[n++] = (long)color.Kind;
			key[n++] = color.Argb;
		}
		return key;
	}

	/// <summary>Orders formats by their settings; 0 when all settings are equal.</summary>
	internal int CompareTo(CellFormat5 other)
	{
		if (other == null)
		{
			return 1;
		}
		long[] a = this.Key();
		long[] b = other.Key();
		for (int i = 0; i < a.Length; i++)
		{
			int result = a[i].CompareTo(b[i]);
			if (result != 0)
			{
				return result;
			}
		}
		return object.Equals(this.gradient, other.gradient) ? 0 : 1;
	}

	public override bool Equals(object obj)
	{
		CellFormat5 other = obj as CellFormat5;
		return other != null && this.CompareTo(other) == 0;
	}

	public override int GetHashCode()
	{
		int hash = 17;
		foreach (long value in this.Key())
		{
			hash = hash * 31 + value.GetHashCode();
		}
		return hash;
	}

	#endregion

	#region Font and number format

	internal int GetFontIndex()
	{
		return this.record.aq();
	}

	internal void SetFontIndex(int value)
	{
		this.record.d((ushort)value);
	}

	internal FontItem GetFont()
	{
		return (FontItem)this.document.GetFonts().GetItem(this.GetFontIndex());
	}

	public IVisualElement Layout()
	{
		return this.GetFont();
	}

	/// <summary>Index of the number format (FORMAT record).</summary>
	public int Level()
	{
		return this.record.an();
	}

	public void Level(int value)
	{
		this.record.SetIndex((ushort)value);
	}

	/// <summary>The number format.</summary>
	internal SymbolEntry GetNumberFormat()
	{
		return this.document.GetNumberFormats().a(this.Level());
	}

	public IIndexed Parent()
	{
		return this.GetNumberFormat();
	}

	/// <summary>The number format's code.</summary>
	public string Label()
	{
		SymbolEntry entry = this.GetNumberFormat();
		return entry == null ? null : entry.Key();
	}

	public void Label(string value)
	{
		this.Level(this.document.GetNumberFormats().IndexOf(value));
	}

	public string Hint()
	{
		return this.Label();
	}

	public void Hint(string value)
	{
		this.Label(value);
	}

	#endregion

	#region Protection and alignment

	/// <summary>The cell is locked when the sheet is protected.</summary>
	public bool Collapsible()
	{
		return this.record.IsLocked();
	}

	public void Collapsible(bool value)
	{
		this.record.SetAlternateValue(value);
	}

	/// <summary>The formula is hidden when the sheet is protected.</summary>
	public bool Visible()
	{
		return this.record.IsFormulaHidden();
	}

	public void Visible(bool value)
	{
		this.record.SetValue(value);
	}

	/// <summary>The text starts with a quote prefix (f123Prefix).</summary>
	public new bool OnDisposing()
	{
		return this.record.HasQuotePrefix();
	}

	public void AllVisible(bool value)
	{
		this.record.SetQuotePrefix(value);
	}

	/// <summary>Horizontal alignment.</summary>
	public Stage Dock()
	{
		return this.record.GetStage();
	}

	public void Dock(Stage value)
	{
		this.record.SetStage(value);
	}

	/// <summary>Vertical alignment.</summary>
	public Step Mode()
	{
		return this.record.GetStep();
	}

	public void Mode(Step value)
	{
		this.record.SetStep(value);
	}

	/// <summary>The text wraps.</summary>
	public bool Hidden()
	{
		return this.record.IsWrapped();
	}

	public void Hidden(bool value)
	{
		this.record.SetLocked(value);
	}

	/// <summary>The last line of justified or distributed text is justified too.</summary>
	public bool Resizable()
	{
		return this.record.IsJustifyLast();
	}

	public void Resizable(bool value)
	{
		this.record.SetOption(value);
	}

	/// <summary>Text rotation: 0-90 degrees up, 91-180 down, 255 stacked.</summary>
	public int Order()
	{
		return this.record.GetRotation();
	}

	public void Order(int value)
	{
		this.record.SetOption((ushort)value);
	}

	/// <summary>Indent level.</summary>
	public int Priority()
	{
		return this.record.GetIndent();
	}

	public void Priority(int value)
	{
		this.record.SetLevel((byte)value);
	}

	/// <summary>The text shrinks to fit the cell.</summary>
	public bool Pinned()
	{
		return this.record.IsShrinkToFit();
	}

	public void Pinned(bool value)
	{
		this.record.SetHidden(value);
	}

	/// <summary>Reading order: context, left to right, right to left.</summary>
	public SaveFlags Anchor()
	{
		return (SaveFlags)this.record.GetReadingOrder();
	}

	public void Anchor(SaveFlags value)
	{
		this.record.SetCount((ushort)value);
	}

	#endregion

	#region Attribute groups the format sets

	/// <summary>The format sets its own number format.</summary>
	public bool Expanded() { return this.record.HasNumberFormat(); }
	public void Expanded(bool value) { this.record.n(value); }

	/// <summary>The format sets its own font.</summary>
	public bool Focused() { return this.record.HasFont(); }
	public void Focused(bool value) { this.record.m(value); }

	/// <summary>The format sets its own alignment.</summary>
	public bool Enabled() { return this.record.HasAlignment(); }
	public void Enabled(bool value) { this.record.d(value); }

	/// <summary>The format sets its own borders.</summary>
	public bool Locked() { return this.record.HasBorder(); }
	public void Locked(bool value) { this.record.h(value); }

	/// <summary>The format sets its own fill.</summary>
	public bool Checked() { return this.record.HasPattern(); }
	public void Checked(bool value) { this.record.f(value); }

	/// <summary>The format sets its own protection.</summary>
	public bool Selectable() { return this.record.HasProtection(); }
	public void Selectable(bool value) { this.record.k(value); }

	#endregion

	#region Fill

	/// <summary>The fill pattern.</summary>
	public CellStyleKey Alignment()
	{
		return (CellStyleKey)this.record.GetPattern();
	}

	public void Alignment(CellStyleKey value)
	{
		this.record.a((ushort)value);
	}

	/// <summary>The colour behind the pattern (all that shows of a solid fill).</summary>
	internal ColorValue GetBackground()
	{
		return this.background;
	}

	/// <summary>The colour of the pattern's lines.</summary>
	internal ColorValue GetPatternColor()
	{
		return this.pattern;
	}

	public Color BorderColor()
	{
		return this.background.ToColor(this.document);
	}

	public void BorderColor(Color value)
	{
		this.background.SetColor(value, this.document);
	}

	public Alignment2 BorderStyle()
	{
		return this.background.ResolveIndex(this.document);
	}

	public void BorderStyle(Alignment2 value)
	{
		this.background.SetIndex(value);
	}

	public Color ShadowColor()
	{
		return this.pattern.ToColor(this.document);
	}

	public void ShadowColor(Color value)
	{
		this.pattern.SetColor(value, this.document);
	}

	public Alignment2 ShadowStyle()
	{
		return this.pattern.ResolveIndex(this.document);
	}

	public void ShadowStyle(Alignment2 value)
	{
		this.pattern.SetIndex(value);
	}

	/// <summary>The first colour of a gradient fill.</summary>
	public Color FillColor()
	{
		return this.gradientStart.ToColor(this.document);
	}

	public void FillColor(Color value)
	{
		this.gradientStart.SetColor(value, this.document);
	}

	public Alignment2 FillStyle()
	{
		return this.gradientStart.ResolveIndex(this.document);
	}

	public void FillStyle(Alignment2 value)
	{
		this.gradientStart.SetIndex(value);
	}

	/// <summary>The second colour of a gradient fill.</summary>
	public Color LineColor()
	{
		return this.gradientEnd.ToColor(this.document);
	}

	public void LineColor(Color value)
	{
		this.gradientEnd.SetColor(value, this.document);
	}

	public Alignment2 LineStyle()
	{
		return this.gradientEnd.ResolveIndex(this.document);
	}

	public void LineStyle(Alignment2 value)
	{
		this.gradientEnd.SetIndex(value);
	}

	/// <summary>The background is the automatic (window background) colour.</summary>
	internal bool IsColorAutomatic()
	{
		return this.background.Kind == ColorKind.Indexed && this.background.Argb == (int)Alignment2.Auto;
	}

	/// <summary>The pattern colour is the automatic (window text) colour.</summary>
	internal bool IsPatternColorAutomatic()
	{
		return this.pattern.Kind == ColorKind.Indexed && this.pattern.Argb == (int)Alignment2.Default;
	}

	/// <summary>The gradient of an Office Open XML gradient fill, or null.</summary>
	internal IColorCollection GetGradient()
	{
		return this.gradient;
	}

	internal void SetGradient(IColorCollection value)
	{
		this.gradient = value;
	}

	#endregion

	#region Borders

	public BorderSetCore Handle()
	{
		if (this.borders == null)
		{
			this.borders = new ItemNode(this.Owner(), this, this);
		}
		return this.borders;
	}

	public ColorValue GetDetails() { return this.lineColors[Left]; }
	public ColorValue GetBounds() { return this.lineColors[Right]; }
	public ColorValue GetContent() { return this.lineColors[Top]; }
	public ColorValue GetLayoutInfo() { return this.lineColors[Bottom]; }
	public ColorValue GetFormat() { return this.lineColors[Diagonal]; }

	public BorderStyle GetActiveItem() { return this.record.GetLine(Left); }
	public void SetActiveItem(BorderStyle value) { this.record.SetLine(Left, value); }
	public BorderStyle GetCurrent() { return this.record.GetLine(Right); }
	public void SetCurrent(BorderStyle value) { this.record.SetLine(Right, value); }
	public BorderStyle GetAnchorItem() { return this.record.GetLine(Top); }
	public void SetAnchorItem(BorderStyle value) { this.record.SetLine(Top, value); }
	public BorderStyle GetSelection() { return this.record.GetLine(Bottom); }
	public void SetSelection(BorderStyle value) { this.record.SetLine(Bottom, value); }
	public void SetSelectionBorder(BorderStyle value) { this.SetSelection(value); }
	void ISheetFormat.ApplySelection(BorderStyle value) { this.SetSelection(value); }

	/// <summary>The diagonal line style; BIFF keeps one style for both diagonals.</summary>
	public BorderStyle GetFocus() { return this.record.GetLine(Diagonal); }
	public void SetFocus(BorderStyle value) { this.record.SetLine(Diagonal, value); }
	void ISheetFormat.SetSelection(BorderStyle value) { this.SetFocus(value); }
	public BorderStyle GetHover() { return this.record.GetLine(Diagonal); }
	public void SetHover(BorderStyle value) { this.record.SetLine(Diagonal, value); }
	void ISheetFormat.ApplyHover(BorderStyle value) { this.SetHover(value); }

	/// <summary>The diagonal from top left to bottom right is drawn.</summary>
	public bool IsVisible() { return this.record.IsDiagonalDown(); }
	public void SetVisible(bool value) { this.record.SetDiagonalDown(value); }

	/// <summary>The diagonal from bottom left to top right is drawn.</summary>
	public bool IsEnabled() { return this.record.IsDiagonalUp(); }
	public void SetEnabled(bool value) { this.record.SetDiagonalUp(value); }

	/// <summary>The format has no change notification of its own; its editors (<see cref="ItemEditor"/>) notify.</summary>
	public void BeginUpdate() { }
	public void EndUpdate() { }

	#endregion

	#region Views

	/// <summary>The view that shows this format (<see cref="CursorView"/>), or null.</summary>
	internal CursorView GetParent()
	{
		return this.view;
	}

	internal void AttachView(CursorView value)
	{
		this.view = value;
	}

	/// <summary>The font a view shows: this format's, unless a view gives its own.</summary>
	public virtual IVisualElement GetSource()
	{
		return this.Layout();
	}

	/// <summary>Takes the settings of the format a view shows.</summary>
	protected void Assign(CellFormat5 format)
	{
		this.document = format.document;
		this.index = format.index;
		this.CopyFrom(format);
	}

	#endregion
}
