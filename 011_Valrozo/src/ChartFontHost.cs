using System;
using System.Drawing;

/// <summary>
/// A chart element with a font of its own (a chart text): the font members of <see cref="IVisualElement"/> read the font the element
/// points at, and the first change gives the element a copy of that font in the document's font table, so that other users of the
/// font keep it. Implementers say which font they point at and take the index of the copy.
/// </summary>
internal abstract class ChartFontHost : ProxyWrapper, CellStyle2
{
	protected ChartFontHost(OwnerContext owner, object parent) : base(owner, parent)
	{
	}

	/// <summary>The index of the font in the document's font table.</summary>
	internal abstract int FontIndex();

	/// <summary>Points the element at another font of the table.</summary>
	internal abstract void FontIndex(int index);

	/// <summary>Whether the element already has a font of its own.</summary>
	internal abstract bool OwnsFont();

	internal abstract void OwnsFont(bool value);

	internal Document2 FontDocument()
	{
		return (Document2)GetAs(typeof(Document2));
	}

	/// <summary>The font the element shows.</summary>
	internal CellStyle2 ReadFont()
	{
		Document2 document = this.FontDocument();
		if (document == null)
			return null;
		NodeCollection4 fonts = document.GetFonts();
		int index = this.FontIndex();
		if (index < 0 || index >= fonts.Count)
			index = 0;
		return fonts.GetFont(index) as CellStyle2;
	}

	/// <summary>The font the element changes: a copy of its own, made on the first change.</summary>
	internal CellStyle2 WriteFont()
	{
		CellStyle2 current = this.ReadFont();
		if (this.OwnsFont() || current == null)
			return current;
		Document2 document = this.FontDocument();
		FontItem copy = document.AddFont(current, true);
		this.FontIndex(copy.CacheIndex());
		this.OwnsFont(true);
		return copy;
	}

	public FontItem Self()
	{
		CellStyle2 font = this.ReadFont();
		return font == null ? null : font.Self();
	}

	public int Sequence()
	{
		return this.FontIndex();
	}

	void IDisposableResource.AddRef()
	{
	}

	void IDisposableResource.Resume()
	{
	}

	public Font GetFont()
	{
		CellStyle2 font = this.ReadFont();
		return font == null ? null : font.GetFont();
	}

	public bool Enabled()
	{
		CellStyle2 font = this.ReadFont();
		return font == null ? false : font.Enabled();
	}

	public void Enabled(bool value)
	{
		CellStyle2 font = this.WriteFont();
		if (font != null)
			font.Enabled(value);
	}

	public Alignment2 Kind()
	{
		CellStyle2 font = this.ReadFont();
		return font == null ? default(Alignment2) : font.Kind();
	}

	public void Kind(Alignment2 value)
	{
		CellStyle2 font = this.WriteFont();
		if (font != null)
			font.Kind(value);
	}

	public string Title()
	{
		CellStyle2 font = this.ReadFont();
		return font == null ? null : font.Title();
	}

	public void Title(string value)
	{
		CellStyle2 font = this.WriteFont();
		if (font != null)
			font.Title(value);
	}

	public bool IsLocked()
	{
		CellStyle2 font = this.ReadFont();
		return font == null ? false : font.IsLocked();
	}

	public bool Selected()
	{
		CellStyle2 font = this.ReadFont();
		return font == null ? false : font.Selected();
	}

	public void Selected(bool value)
	{
		CellStyle2 font = this.WriteFont();
		if (font != null)
			font.Selected(value);
	}

	public bool Expanded()
	{
		CellStyle2 font = this.ReadFont();
		return font == null ? false : font.Expanded();
	}

	public void Expanded(bool value)
	{
		CellStyle2 font = this.WriteFont();
		if (font != null)
			font.Expanded(value);
	}

	public bool Pinned()
	{
		CellStyle2 font = this.ReadFont();
		return font == null ? false : font.Pinned();
	}

	public void Pinned(bool value)
	{
		CellStyle2 font = this.WriteFont();
		if (font != null)
			font.Pinned(value);
	}

	public System.Drawing.Color Tint()
	{
		CellStyle2 font = this.ReadFont();
		return font == null ? System.Drawing.Color.Empty : font.Tint();
	}

	public void Tint(System.Drawing.Color value)
	{
		CellStyle2 font = this.WriteFont();
		if (font != null)
			font.Tint(value);
	}

	public double Weight()
	{
		CellStyle2 font = this.ReadFont();
		return font == null ? 0 : font.Weight();
	}

	public void Weight(double value)
	{
		CellStyle2 font = this.WriteFont();
		if (font != null)
			font.Weight(value);
	}

	public bool Hidden()
	{
		CellStyle2 font = this.ReadFont();
		return font == null ? false : font.Hidden();
	}

	public void Hidden(bool value)
	{
		CellStyle2 font = this.WriteFont();
		if (font != null)
			font.Hidden(value);
	}

	public bool Required()
	{
		CellStyle2 font = this.ReadFont();
		return font == null ? false : font.Required();
	}

	public void Required(bool value)
	{
		CellStyle2 font = this.WriteFont();
		if (font != null)
			font.Required(value);
	}

	public bool Focused()
	{
		CellStyle2 font = this.ReadFont();
		return font == null ? false : font.Focused();
	}

	public void Focused(bool value)
	{
		CellStyle2 font = this.WriteFont();
		if (font != null)
			font.Focused(value);
	}

	public Direction2 Alignment()
	{
		CellStyle2 font = this.ReadFont();
		return font == null ? default(Direction2) : font.Alignment();
	}

	public void Alignment(Direction2 value)
	{
		CellStyle2 font = this.WriteFont();
		if (font != null)
			font.Alignment(value);
	}

	public FillMode Anchor()
	{
		CellStyle2 font = this.ReadFont();
		return font == null ? default(FillMode) : font.Anchor();
	}

	public void Anchor(FillMode value)
	{
		CellStyle2 font = this.WriteFont();
		if (font != null)
			font.Anchor(value);
	}

}
