/*
 * Wraps one CellRecord together with seven ColorValue objects and exposes the record's formatting
 * and content as paired getter and setter methods. Every constructor first resolves the owning
 * Document2, then InitColors creates the color objects and registers handlers that write each
 * color's resolved index back into the record; ReadColors goes the other way after a record is
 * loaded or cloned. Most setters store a value in the record and pass true to one or more boolean
 * record setters, and several also call another boolean setter of this class. Content is held as
 * two token arrays that are parsed and formatted through the document's parser. WriteTo pushes
 * color indices into the record before adding it to an output collection.
 */
using System;
using System.Drawing;

internal partial class CellFormat2 : ProxyWrapper, ISheetRange, IValueConverter
{
	/// <summary>
	/// Matches the literal that Merged and Merged(bool) use: a record value of uint.MaxValue reads
	/// as not merged.
	/// </summary>
	private const uint NotMerged = uint.MaxValue;
	private ColorValue fillColor;
	/// <summary>
	/// Set by ResolveDocument; every color resolution and every parser lookup goes through it, so
	/// it must be set before any color handler or text member runs.
	/// </summary>
	private Document2 document;
	private ColorValue fontColor;
	private ColorValue borderColor;
	/// <summary>
	/// Mode(LineStyle2) clears legend, linkStyle and percentLabels together and then creates at
	/// most one of them, so after a mode change no more than one is non-null.
	/// </summary>
	private ColorScaleLegend legend;
	private SeriesStyle linkStyle;
	private ColorValue textColor;
	/// <summary>
	/// Backing record for nearly every getter and setter; replaced on load, cloned in DeepCopy, and
	/// returned as the same object by CellData.
	/// </summary>
	private CellRecord record;
	private PercentLabels percentLabels;
	private ColorValue alignColor;
	private ColorValue patternColor;
	private ColorValue indentColor;

	public CellFormat2(OwnerContext owner, object target) : base(owner, target)
	{
		// Runs before InitColors so the handlers registered there can resolve indices against
		// document; throws if no Document2 is available.
		ResolveDocument();
		record = (CellRecord)RecordFactory2.Create(RecordKind2.s);
		InitColors();
	}

	public CellFormat2(OwnerContext owner, object target, CellRecord source) : this(owner, target)
	{
		// Replaces the factory record made by the chained constructor with a clone, so later edits
		// never reach source; the colors already exist, so OnRecordLoaded can assign indices into
		// them.
		record = (CellRecord)source.Clone();
		OnRecordLoaded();
	}

	public CellFormat2(OwnerContext owner, object target, RecordBase2[] records, ref int index) : this(owner, target)
	{
		// The chained constructor has already built the color objects, which LoadFrom needs for
		// ReadColors.
		LoadFrom(records, ref index);
	}

	void IDisposableResource.AddRef()
	{
		// Forwards to Suspend; the matching Resume below forwards to Validate.
		this.Suspend();
	}

	public object DeepCopy(object target)
	{
		// MemberwiseClone copies field references, so each following step swaps a shared reference
		// for one owned by the copy.
		CellFormat2 copy = (CellFormat2)MemberwiseClone();
		copy.SetTarget(target);
		// The target just changed, so the document is looked up again for the new target.
		copy.ResolveDocument();
		copy.record = (CellRecord)DeepCopyHelper.CloneOrNull((ICloneable)record);
		// Fresh ColorValue objects are required: the cloned fields still point at this instance's
		// colors, whose callbacks write into this instance's record.
		copy.InitColors();
		// Copies each color's state onto the copy's fresh objects, which already carry the copy's
		// own callbacks.
		copy.borderColor.CopyFrom(borderColor, false);
		copy.fillColor.CopyFrom(fillColor, false);
		copy.textColor.CopyFrom(textColor, false);
		copy.alignColor.CopyFrom(alignColor, false);
		copy.patternColor.CopyFrom(patternColor, false);
		copy.indentColor.CopyFrom(indentColor, false);
		copy.fontColor.CopyFrom(fontColor, false);
		copy.record = (CellRecord)DeepCopyHelper.CloneOrNull((ICloneable)record);
		copy.linkStyle = (SeriesStyle)DeepCopyHelper.CloneOrNull((ICloneable)linkStyle);
		copy.percentLabels = (PercentLabels)DeepCopyHelper.CloneOrNull((ICloneable)percentLabels);
		return copy;
	}
	object IValueConverter.Convert(object target)
	{
		// Conversion is a full DeepCopy bound to the given target.
		return this.DeepCopy(target);
	}

	void IDisposableResource.Resume()
	{
		this.Validate();
	}

	public override bool Equals(object obj)
	{
		CellFormat2 other = obj as CellFormat2;
		if (other == null)
		{
			return false;
		}
		// The record is compared first; each color is then compared with the == operator.
		if (!record.Equals(other.record))
		{
			return false;
		}
		if (!(borderColor == other.borderColor))
		{
			return false;
		}
		if (!(fillColor == other.fillColor))
		{
			return false;
		}
		if (!(indentColor == other.indentColor))
		{
			return false;
		}
		if (!(fontColor == other.fontColor))
		{
			return false;
		}
		if (!(alignColor == other.alignColor))
		{
			return false;
		}
		if (!(patternColor == other.patternColor))
		{
			return false;
		}
		if (!(textColor == other.textColor))
		{
			return false;
		}
		if (linkStyle != null)
		{
			return false;
		}
		if (other.linkStyle != null)
		{
			return false;
		}
		if (percentLabels != null)
		{
			return false;
		}
		if (other.percentLabels != null)
		{
			return false;
		}
		if (legend != null)
		{
			return false;
		}
		return other.legend == null;
	}

	public string FormatText(ExcelReferenceParser parser, bool useFormula)
	{
		// useFormula selects the token array also exposed as FormulaTokens; otherwise the one
		// exposed as ValueTokens.
		FormulaToken[] tokens = (useFormula ? record.d() : record.ai());
		if (tokens == null)
		{
			return null;
		}
		// Unlike Formula and RawText, which always pass true, the last argument here comes from
		// the document.
		return parser.a(tokens, 0, 0, document.cj().IsHidden());
	}
	public override int GetHashCode()
	{
		// Hashing only the record stays consistent with Equals, which returns false unless the
		// records are equal.
		return record.GetHashCode();
	}
	private void InitColors()
	{
		// Starting indices are Alignment2.c for border, (Alignment2)65 for fill and Alignment2.b
		// for the other five; each handler registered here copies its color's resolved index into
		// the record.
		borderColor = new ColorValue(Alignment2.c);
		borderColor.changedCallback = new ColorValue.ChangedCallback(OnBorderChanged);
		fillColor = new ColorValue((Alignment2)65);
		fillColor.changedCallback = new ColorValue.ChangedCallback(OnFillChanged);
		indentColor = new ColorValue(Alignment2.b);
		indentColor.changedCallback = new ColorValue.ChangedCallback(OnIndentChanged);
		fontColor = new ColorValue(Alignment2.b);
		fontColor.changedCallback = new ColorValue.ChangedCallback(OnFontChanged);
		alignColor = new ColorValue(Alignment2.b);
		alignColor.changedCallback = new ColorValue.ChangedCallback(OnAlignChanged);
		patternColor = new ColorValue(Alignment2.b);
		patternColor.changedCallback = new ColorValue.ChangedCallback(OnPatternChanged);
		textColor = new ColorValue(Alignment2.b);
		textColor.changedCallback = new ColorValue.ChangedCallback(OnTextChanged);
	}
	public void SetFlags(bool[] flags)
	{
		// Both token arrays get the same flags array.
		ExcelReferenceParser.a(record.d(), flags);
		ExcelReferenceParser.a(record.ai(), flags);
	}
	public void LoadFrom(RecordBase2[] records, ref int index)
	{
		// The record kind is passed to the entry before the cast below, which throws
		// InvalidCastException if the entry is not a CellRecord.
		records[index].b(RecordKind2.s);
		// The array entry itself is adopted, not cloned, so the array and this object share one
		// record.
		record = (CellRecord)records[index];
		OnRecordLoaded();
		// Advances past the consumed entry so the caller can continue reading at index.
		index++;
	}
	private void OnRecordLoaded()
	{
		ReadColors();
	}
	public void WriteTo(ItemCollection2 items)
	{
		// Colors are written first so the record added below carries the current indices.
		WriteColors();
		items.AddItem(record);
		AfterWrite();
	}
	public void SetDataFrom(ExcelReferenceParser parser, string text, bool asFormula)
	{
		// Unlike Text and DisplayText, this neither strips a leading '=' nor skips unchanged text;
		// asFormula picks which token array receives the parsed result.
		FormulaToken[] tokens = parser.d(text);
		if (asFormula)
		{
			record.a(tokens);
		}
		else
		{
			record.b(tokens);
		}
	}
	private void ResolveDocument()
	{
		object service = GetAs(typeof(Document2));
		if (service == null)
		{
			// Construction and DeepCopy fail here when the owner supplies no Document2.
			throw new ArgumentNullException(Module.Decode("", 1));
		}
		document = (Document2)service;
	}
	private void OnFillChanged()
	{
		// Stores the fill index, then passes true to record.q and record.d.
		record.c((ushort)fillColor.ResolveIndex(document));
		record.q(true);
		record.d(true);
	}
	private void OnFontChanged()
	{
		record.e((uint)fontColor.ResolveIndex(document));
		// Storing a font index also calls Striked(true), so Striked() reads true afterwards.
		Striked(true);
	}
	private void OnBorderChanged()
	{
		record.b((ushort)borderColor.ResolveIndex(document));
		record.a(true);
		record.d(true);
	}
	private void ReadColors()
	{
		// Loads all seven colors from the record, each field from its own record getter.
		borderColor.AssignIndex((Alignment2)record.ad());
		fillColor.AssignIndex((Alignment2)record.al());
		indentColor.AssignIndex((Alignment2)record.ac());
		fontColor.AssignIndex((Alignment2)record.n());
		alignColor.AssignIndex((Alignment2)record.q());
		patternColor.AssignIndex((Alignment2)record.ao());
		textColor.AssignIndex((Alignment2)record.h());
	}
	private void WriteColors()
	{
		// The uint overloads receive values first cast to ushort, so an index above 65535 keeps
		// only its low 16 bits, e.g. 65601 becomes 65.
		record.b((ushort)borderColor.ResolveIndex(document));
		record.c((ushort)fillColor.ResolveIndex(document));
		record.d((uint)(ushort)indentColor.ResolveIndex(document));
		record.e((uint)(ushort)fontColor.ResolveIndex(document));
		record.f((uint)(ushort)alignColor.ResolveIndex(document));
		record.c((uint)(ushort)patternColor.ResolveIndex(document));
	}
	private void OnTextChanged()
	{
		record.b((uint)(ushort)textColor.ResolveIndex(document));
		record.m(true);
	}
	private void OnAlignChanged()
	{
		record.f((uint)alignColor.ResolveIndex(document));
		// Storing an align index also makes Underline() read true.
		Underline(true);
	}
	public void ApplyIndices(int[] indices)
	{
		FormulaToken[] tokens = record.d();
		// Each array is written back only when the helper returns true; the ValueTokens array uses
		// the other record setter.
		if (ExcelReferenceParser.a(tokens, indices))
		{
			record.a(tokens);
		}
		tokens = record.ai();
		if (ExcelReferenceParser.a(tokens, indices))
		{
			record.b(tokens);
		}
	}
	private void OnPatternChanged()
	{
		record.c((uint)patternColor.ResolveIndex(document));
		// Storing a pattern index also makes Strike() read true.
		Strike(true);
	}
	private void OnIndentChanged()
	{
		record.d((uint)indentColor.ResolveIndex(document));
		// Storing an indent index also makes Selected() read true.
		Selected(true);
	}
	private void AfterWrite()
	{
	}
	public Alignment2 FillIndex()
	{
		return fillColor.ResolveIndex(document);
	}
	public void FillIndex(Alignment2 value)
	{
		fillColor.SetIndex(value);
	}
	/// <summary>
	/// Interface members forward by their code, not their names: this one sets the fill index.
	/// </summary>
	void ICellProperties.IndentIndex(Alignment2 value)
	{
		this.FillIndex(value);
	}
	public ColorValue FillFormat()
	{
		return fillColor;
	}
	public Color FillColor()
	{
		return fillColor.ToColor(document);
	}
	public void FillColor(Color value)
	{
		fillColor.SetColor(value, document);
	}
	void ICellProperties.AlignColor(Color value)
	{
		this.FillColor(value);
	}
	public Alignment2 FontIndex()
	{
		return fontColor.ResolveIndex(document);
	}
	Alignment2 ICellProperties.FontIndex()
	{
		return this.FontIndex();
	}
	public void FontIndex(Alignment2 value)
	{
		// Font, align, pattern and indent indices pass through CellFormat4.Align before storage;
		// fill, border and text indices do not.
		value = CellFormat4.Align(value);
		fontColor.SetIndex(value);
	}
	void ICellProperties.PatternIndex(Alignment2 value)
	{
		this.FontIndex(value);
	}
	public ColorValue FontFormat()
	{
		return fontColor;
	}
	public Color FontColor()
	{
		return fontColor.ToColor(document);
	}
	Color ICellProperties.FontColor()
	{
		return this.FontColor();
	}
	public void FontColor(Color value)
	{
		fontColor.SetColor(value, document);
	}
	void ICellProperties.FillColor(Color value)
	{
		this.FontColor(value);
	}
	public BorderStyle Outline()
	{
		return record.aq();
	}
	BorderStyle ICellProperties.BorderLine()
	{
		return this.Outline();
	}
	public void Outline(BorderStyle value)
	{
		// Also makes Striked() read true, then passes true to record.b.
		record.a(value);
		Striked(true);
		record.b(true);
	}
	public Alignment2 BorderIndex()
	{
		return borderColor.ResolveIndex(document);
	}
	public void BorderIndex(Alignment2 value)
	{
		borderColor.SetIndex(value);
	}
	void ICellProperties.AlignIndex(Alignment2 value)
	{
		this.BorderIndex(value);
	}
	public ColorValue BorderFormat()
	{
		return borderColor;
	}
	ColorValue ISheetRange.BorderFormat()
	{
		return BorderFormat();
	}
	public Color BorderColor()
	{
		return borderColor.ToColor(document);
	}
	Color ICellProperties.BorderColor()
	{
		return BorderColor();
	}
	public void BorderColor(Color value)
	{
		borderColor.SetColor(value, document);
	}
	void ICellProperties.IndentColor(Color value)
	{
		this.BorderColor(value);
	}
	public CommentInfo Comment()
	{
		return legend;
	}
	CommentInfo ICellProperties.Comment()
	{
		return this.Comment();
	}
	public ICellStyle2 LinkStyle()
	{
		return linkStyle;
	}
	ICellStyle2 ICellProperties.Style()
	{
		return this.LinkStyle();
	}
	public CellStyleKey DataKind()
	{
		return record.a();
	}
	public void DataKind(CellStyleKey value)
	{
		// Writes the value and its two companion calls only when it differs from the stored one.
		if (value != record.a())
		{
			record.a(value);
			record.l(true);
			record.d(true);
		}
	}
	public string Text()
	{
		return FormatText(document.GetParser(), true);
	}
	public void Text(string value)
	{
		// Strips one leading '=', so "=A1+1" becomes "A1+1"; an empty string throws
		// IndexOutOfRangeException and null throws NullReferenceException.
		if (value[0] == '=')
		{
			value = value.Substring(1);
		}
		// Parses and stores only when the text differs from the current formatted text, so
		// reassigning the same value leaves the tokens untouched.
		if (this.Text() != value)
		{
			record.a(document.GetParser().d(value));
		}
	}
	void ICellProperties.DisplayText(string value)
	{
		this.Text(value);
	}
	public string Formula()
	{
		FormulaToken[] tokens = record.d();
		if (tokens == null)
		{
			return null;
		}

		// Returns null when the FormulaTokens array is absent.
		return document.GetParser().a(tokens, 0, 0, true);
	}
	string ICellProperties.CellData()
	{
		return this.Formula();
	}
	public Alignment2 TextIndex()
	{
		return textColor.ResolveIndex(document);
	}
	public void TextIndex(Alignment2 value)
	{
		textColor.SetIndex(value);
	}
	void ICellProperties.FillIndex(Alignment2 value)
	{
		this.TextIndex(value);
	}
	public ColorValue TextFormat()
	{
		return textColor;
	}
	ColorValue ISheetRange.TextFormat()
	{
		return TextFormat();
	}
	public Color TextColor()
	{
		return textColor.ToColor(document);
	}
	public void TextColor(Color value)
	{
		// Unlike the other six color setters, this one does not pass the document.
		textColor.SetArgb(value);
	}
	void ICellProperties.PatternColor(Color value)
	{
		this.TextColor(value);
	}
	public LineStyle2 Mode()
	{
		return record.g();
	}
	public void Mode(LineStyle2 value)
	{
		// Setting the current mode returns early, so the three mode objects survive.
		if (record.g() == value)
		{
			return;
		}
		record.a(value);
		// Clearing all three first keeps an object from an earlier mode from surviving a switch.
		linkStyle = null;
		percentLabels = null;
		legend = null;
		// Switching from Symbol to Number, for example, drops the SeriesStyle and creates a
		// PercentLabels; Empty2 and Identifier set an alignment instead, and any other value
		// leaves all three null.
		switch (value)
		{
		case LineStyle2.Empty2:
			Alignment(AlignmentKind.Brown);
			break;
		case LineStyle2.Identifier:
			Alignment(AlignmentKind.Amber);
			break;
		case LineStyle2.Symbol:
			linkStyle = new SeriesStyle();
			break;
		case LineStyle2.Number:
			percentLabels = new PercentLabels();
			break;
		case LineStyle2.Text2:
			legend = new ColorScaleLegend();
			break;
		}
	}
	public IListEntries Validation()
	{
		return percentLabels;
	}
	internal SeriesStyle Hyperlink()
	{
		return linkStyle;
	}
	public bool IsLocked()
	{
		return record.m();
	}
	public void Indented(bool value)
	{
		record.q(value);
		// The companion call is made only for true, so Indented(false) leaves record.d as it was;
		// Striked, Underline, Wrapped, Strike and Selected follow the same pattern.
		if (value)
		{
			record.d(value);
		}
	}
	void ICellProperties.IsLocked(bool value)
	{
		this.Indented(value);
	}
	public bool IsLarge()
	{
		// Any stored value of 700 or more reads true; the setter stores exactly 700 or 400, so a
		// stored 600 reads false.
		return record.aa() >= 700;
	}
	public void IsLarge(bool value)
	{
		if (value)
		{
			record.a((ushort)700);
		}
		else
		{
			record.a((ushort)400);
		}
		record.m(true);
		record.c(true);
	}
	void ICellProperties.IsLarge(bool value)
	{
		this.IsLarge(value);
	}
	public bool Flagged()
	{
		return record.i();
	}
	public void Flagged(bool value)
	{
		record.b(value);
	}
	void ICellProperties.Vertical(bool value)
	{
		this.Flagged(value);
	}
	public bool Striked()
	{
		return record.an();
	}
	public void Striked(bool value)
	{
		record.n(value);
		if (value)
		{
			record.b(value);
		}
	}
	void ICellProperties.Striked(bool value)
	{
		this.Striked(value);
	}
	public bool Merged()
	{
		// Any value other than uint.MaxValue reads as merged, including the 0 that Merged(true)
		// stores.
		return record.h() != uint.MaxValue;
	}
	public void Merged(bool value)
	{
		if (value)
		{
			record.b(0u);
		}
		else
		{
			record.b(uint.MaxValue);
		}
	}
	void ICellProperties.Merged(bool value)
	{
		this.Merged(value);
	}
	public bool Protected()
	{
		return record.ak();
	}
	public void Protected(bool value)
	{
		record.m(value);
	}
	void ICellProperties.Protected(bool value)
	{
		this.Protected(value);
	}
	public bool Bold()
	{
		return record.w();
	}
	public void Bold(bool value)
	{
		record.j(value);
		record.m(true);
		record.c(true);
	}
	void ICellProperties.Bold(bool value)
	{
		this.Bold(value);
	}
	public bool Underline()
	{
		return record.at();
	}
	public void Underline(bool value)
	{
		record.o(value);
		if (value)
		{
			record.b(value);
		}
	}
	public bool Wrapped()
	{
		return record.l();
	}
	public void Wrapped(bool value)
	{
		record.a(value);
		if (value)
		{
			record.d(value);
		}
	}
	public bool Hidden()
	{
		return record.o();
	}
	public void Hidden(bool value)
	{
		record.d(value);
	}
	public bool Vertical()
	{
		return record.ab();
	}
	public void Vertical(bool value)
	{
		record.l(value);
	}
	void ISheetRange.SetVertical(bool value)
	{
		this.Vertical(value);
	}
	public bool Strike()
	{
		return record.aj();
	}
	public void Strike(bool value)
	{
		record.h(value);
		if (value)
		{
			record.b(value);
		}
	}
	public bool Shadowed()
	{
		return record.r();
	}
	public void Shadowed(bool value)
	{
		record.k(value);
		record.m(true);
		record.f(true);
	}
	public bool CenterAligned()
	{
		return record.u() == FillMode.c;
	}
	public void CenterAligned(bool value)
	{
		if (value)
		{
			record.a(FillMode.c);
		}
		else if (CenterAligned())
		{
			record.a(FillMode.a);
		}
		record.g(true);
		record.m(true);
	}
	public bool RightAligned()
	{
		return record.u() == FillMode.b;
	}
	public void RightAligned(bool value)
	{
		if (value)
		{
			record.a(FillMode.b);
		}
		else if (RightAligned())
		{
			record.a(FillMode.a);
		}
		record.g(true);
		record.m(true);
	}
	public bool Selected()
	{
		return record.f();
	}
	public void Selected(bool value)
	{
		record.i(value);
		if (value)
		{
			record.b(value);
		}
	}
	public Alignment2 AlignIndex()
	{
		return alignColor.ResolveIndex(document);
	}
	public void AlignIndex(Alignment2 value)
	{
		value = CellFormat4.Align(value);
		alignColor.SetIndex(value);
	}
	void ICellProperties.TextIndex(Alignment2 value)
	{
		this.AlignIndex(value);
	}
	public ColorValue AlignFormat()
	{
		return alignColor;
	}
	ColorValue ISheetRange.AlignFormat()
	{
		return AlignFormat();
	}
	public Color AlignColor()
	{
		return alignColor.ToColor(document);
	}
	public void AlignColor(Color value)
	{
		alignColor.SetColor(value, document);
	}
	void ICellProperties.FontColor(Color value)
	{
		this.AlignColor(value);
	}
	public BorderStyle Tint()
	{
		return record.af();
	}
	public void Tint(BorderStyle value)
	{
		record.c(value);
		// Also makes Underline() read true, then passes true to record.b.
		Underline(true);
		record.b(true);
	}
	void ICellProperties.Orientation(BorderStyle value)
	{
		this.Tint(value);
	}
	public AlignmentKind Alignment()
	{
		return record.y();
	}
	public void Alignment(AlignmentKind value)
	{
		record.a(value);
	}
	public CellRecord CellData()
	{
		// Returns the live record, so changes made through it skip the companion calls the setters
		// make.
		return record;
	}
	public Alignment2 PatternIndex()
	{
		return patternColor.ResolveIndex(document);
	}
	public void PatternIndex(Alignment2 value)
	{
		value = CellFormat4.Align(value);
		patternColor.SetIndex(value);
	}
	void ICellProperties.OutlineIndex(Alignment2 value)
	{
		this.PatternIndex(value);
	}
	public ColorValue PatternFormat()
	{
		return patternColor;
	}
	public Color PatternColor()
	{
		return patternColor.ToColor(document);
	}
	public void PatternColor(Color value)
	{
		patternColor.SetColor(value, document);
	}
	void ICellProperties.OutlineColor(Color value)
	{
		this.PatternColor(value);
	}
	public BorderStyle GetRefCount()
	{
		return record.@as();
	}
	public void Pattern(BorderStyle value)
	{
		record.d(value);
		// Also makes Strike() read true, then passes true to record.b.
		Strike(true);
		record.b(true);
	}
	void ICellProperties.Tint(BorderStyle value)
	{
		this.Pattern(value);
	}
	public string DisplayText()
	{
		return FormatText(document.GetParser(), false);
	}
	public void DisplayText(string value)
	{
		// Same stripping and empty-string behavior as Text, applied to the ValueTokens array.
		if (value[0] == '=')
		{
			value = value.Substring(1);
		}
		if (this.DisplayText() != value)
		{
			// Parses and stores only when the text differs from the current formatted text.
			record.b(document.GetParser().d(value));
		}
	}
	void ICellProperties.FormulaText(string value)
	{
		this.DisplayText(value);
	}
	public string RawText()
	{
		FormulaToken[] tokens = record.ai();
		if (tokens == null)
		{
			return null;
		}

		// Returns null when the ValueTokens array is absent.
		return document.GetParser().a(tokens, 0, 0, true);
	}
	FormulaToken[] ISheetRange.FormulaTokens()
	{
		return record.d();
	}
	FormulaToken[] ISheetRange.ValueTokens()
	{
		return record.ai();
	}
	public Alignment2 IndentIndex()
	{
		return indentColor.ResolveIndex(document);
	}
	public void IndentIndex(Alignment2 value)
	{
		value = CellFormat4.Align(value);
		indentColor.SetIndex(value);
	}
	void ICellProperties.ShadeIndex(Alignment2 value)
	{
		this.IndentIndex(value);
	}
	public ColorValue IndentFormat()
	{
		return indentColor;
	}
	public Color IndentColor()
	{
		return indentColor.ToColor(document);
	}
	public void IndentColor(Color value)
	{
		indentColor.SetColor(value, document);
	}
	void ICellProperties.ShadeColor(Color value)
	{
		this.IndentColor(value);
	}
	public BorderStyle Orientation()
	{
		return record.s();
	}
	public void Orientation(BorderStyle value)
	{
		record.b(value);
		// Also makes Selected() read true, then passes true to record.b.
		Selected(true);
		record.b(true);
	}
	void ICellProperties.Pattern(BorderStyle value)
	{
		this.Orientation(value);
	}
	public Direction2 Layout()
	{
		return record.b();
	}
	public void Layout(Direction2 value)
	{
		// Stores the direction, then passes true to record.m and record.e.
		record.a(value);
		record.m(true);
		record.e(true);
	}
	public Document2 Environment()
	{
		// The document resolved for the current target, replaced when DeepCopy binds a new target.
		return document;
	}
}
