using System;
using System.Collections;
using System.Drawing;
using Valrozo.Documents.Xls.Internal.Records;

/// <summary>
/// The area format of a chart element [MS-XLS 2.4.3 AreaFormat]: whether it is automatic, its pattern, foreground and background
/// colours, and whether negative values invert it. It wraps the AREAFORMAT record, whose colour indices follow the two colours.
/// </summary>
internal class EventSink : ProxyWrapper, IValueConverter
{
	private StyleRecord record;
	private ColorValue foreground;
	private ColorValue background;
	private Document2 document;

	public EventSink(OwnerContext owner, object parent) : base(owner, parent)
	{
		this.record = (StyleRecord)RecordFactory2.Create(4106);
		this.record.SetStyleKind(CellStyleKey.Solid);
		this.record.SetBackIndex((Alignment2)78);
		this.record.SetFontIndex((Alignment2)77);
		this.Bind();
	}

	public EventSink(OwnerContext owner, object parent, StyleRecord record) : base(owner, parent)
	{
		if (record == null)
			throw new ArgumentNullException("record");
		this.record = record;
		this.Bind();
	}

	public EventSink(OwnerContext owner, object parent, IList records, ref int index) : base(owner, parent)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		RecordBase2 item = (RecordBase2)records[index];
		item.b(RecordKind2.Code4106);
		this.record = (StyleRecord)item;
		index++;
		this.Bind();
	}

	private void Bind()
	{
		this.document = (Document2)GetAs(typeof(Document2));
		this.foreground = new ColorValue(this.record.GetBackIndex());
		this.foreground.changedCallback = new ColorValue.ChangedCallback(this.SyncIndices);
		this.background = new ColorValue(this.record.GetFontIndex());
		this.background.changedCallback = new ColorValue.ChangedCallback(this.SyncIndices);
	}

	private void SyncIndices()
	{
		if (this.document == null)
			return;
		this.record.SetBackIndex(this.foreground.ResolveIndex(this.document));
		this.record.SetFontIndex(this.background.ResolveIndex(this.document));
		this.record.SetOffset(this.foreground.ToColor(this.document).ToArgb() & 0xFFFFFF);
		this.record.SetColor(this.background.ToColor(this.document));
	}

	public EventSink Duplicate(object parent)
	{
		if (parent == null)
			throw new ArgumentNullException("parent");
		EventSink copy = (EventSink)MemberwiseClone();
		copy.SetTarget(parent);
		copy.record = (StyleRecord)this.record.Clone();
		copy.Bind();
		return copy;
	}

	object IValueConverter.Convert(object value)
	{
		return this.Duplicate(value);
	}

	/// <summary>Writes the AREAFORMAT record.</summary>
	public void a(IList records)
	{
		if (records == null)
			throw new ArgumentNullException("records");
		this.SyncIndices();
		records.Add(this.record.Clone());
	}

	/// <summary>Whether the format is automatic.</summary>
	public bool u()
	{
		return this.record.IsVisible();
	}

	/// <summary>Sets whether the format is automatic.</summary>
	public void b(bool value)
	{
		this.record.SetVisible(value);
	}

	/// <summary>The fill pattern; 0 is no fill.</summary>
	public CellStyleKey ab()
	{
		return this.record.GetStyleKind();
	}

	/// <summary>Sets the fill pattern; the format stops being automatic.</summary>
	public void a(CellStyleKey value)
	{
		this.record.SetStyleKind(value);
		this.record.SetVisible(false);
	}

	public void SetKey(CellStyleKey value)
	{
		this.a(value);
	}

	/// <summary>Sets the foreground colour to a palette index; the format stops being automatic.</summary>
	public void a(Alignment2 index)
	{
		this.record.SetBackIndex(index);
		this.record.SetVisible(false);
		this.Bind();
	}

	/// <summary>The foreground colour.</summary>
	public ColorValue n()
	{
		return this.foreground;
	}

	/// <summary>The background colour.</summary>
	public ColorValue o()
	{
		return this.background;
	}

	/// <summary>Whether the fill of negative values is inverted.</summary>
	public bool InvertIfNegative()
	{
		return this.record.IsLocked();
	}

	public void InvertIfNegative(bool value)
	{
		this.record.SetLocked(value);
	}

	/// <summary>The foreground colour as the document resolves it.</summary>
	public Color GetForeColor()
	{
		return this.document == null ? this.record.GetColor() : this.foreground.ToColor(this.document);
	}

	public void SetForeColor(Color color)
	{
		if (this.document != null)
			this.foreground.SetColor(color, this.document);
		this.record.SetVisible(false);
	}
}
