/*
 * Exposes one of six parts of an ISheetFormat as a comment-settings object, with the `kind` field
 * choosing which part. Each accessor switches on that kind and routes the read or write to the
 * matching ISheetFormat member. Color and index writes are wrapped in BeginUpdate/EndUpdate on the
 * format, so the format sees each change as one bracketed update. Equality and hashing combine the
 * kind, visibility, owner and store, so two wrappers over the same part compare equal.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Runtime.InteropServices.ComTypes;

internal class CellFormat4 : ProxyWrapper, ICommentSettings
{
	/// <summary>
	/// Align adds this to an index of 0, so 0 becomes 64; any nonzero value passes through
	/// unchanged.
	/// </summary>
	private const int PaletteOffset = 64;

	internal const int Stride = 8;

	/// <summary>
	/// Selects the ISheetFormat members every accessor uses. Six values are handled; any other
	/// value makes GetStore, GetOwner and SetOwner throw.
	/// </summary>
	private Style kind;

	private ISheetFormat format;

	private CellFormat4(OwnerContext context, object target) : base(context, target)
	{
	}

	private CellFormat4(OwnerContext context, object target, Style kind) : this(context, target)
	{
		this.kind = kind;
	}

	public CellFormat4(OwnerContext context, object target, ISheetFormat format, Style kind) : this(context, target, kind)
	{
		this.format = format;
	}

	/// <summary>
	/// The copy comes from MemberwiseClone, so it keeps this kind and the wrapper state but reads
	/// from the new source. The original instance still points at its old format.
	/// </summary>
	public CellFormat4 WithSource(CellStyle3 source)
	{
		CellFormat4 copy = this.MemberwiseClone() as CellFormat4;
		copy.format = source;
		return copy;
	}

	/// <summary>
	/// Copies the store contents with the flag true, then the owner. Both objects' kinds must be
	/// among the six handled ones, or GetStore throws first.
	/// </summary>
	public void CopyFrom(ICommentSettings source)
	{
		this.GetStore().CopyFrom(source.GetStore(), true);
		this.SetOwner(source.GetOwner());
	}

	/// <summary>
	/// Compares kind, visibility, owner and store, in that order. The store is compared with ==.
	/// </summary>
	public override bool Equals(object obj)
	{
		CellFormat4 other = obj as CellFormat4;
		if (other == null)
		{
			return false;
		}
		if (other.kind != this.kind)
		{
			return false;
		}
		if (other.GetVisible() != this.GetVisible())
		{
			return false;
		}
		if (other.GetOwner() != this.GetOwner())
		{
			return false;
		}
		return other.GetStore() == this.GetStore();
	}

	public override int GetHashCode()
	{
		// XORs the same four values Equals compares, so equal instances produce equal hashes.
		return this.kind.GetHashCode() ^ this.GetVisible().GetHashCode() ^ this.GetOwner().GetHashCode() ^ this.GetStore().GetHashCode();
	}

	internal static Alignment2 Align(Alignment2 value)
	{
		// Example: 0 becomes 64 and 5 stays 5.
		int num = (int)value;
		if (num == 0)
		{
			num += PaletteOffset;
		}
		return (Alignment2)num;
	}

	internal Style Kind()
	{
		return this.kind;
	}

	internal void SetKind(Style value)
	{
		this.kind = value;
	}

	public Alignment2 GetMode()
	{
		// Resolves the store's index against the document of the wrapped format.
		return this.GetStore().ResolveIndex(this.format.GetDocument());
	}

	public void SetValue(Alignment2 value)
	{
		// The index is normalized through Align before the write, so a 0 is stored as 64.
		value = CellFormat4.Align(value);
		this.format.BeginUpdate();
		this.GetStore().SetIndex(value);
		this.format.EndUpdate();
	}

	public ColorValue GetStore()
	{
		// DiagonalDown and DiagonalUp both return GetFormat, so those two kinds share one store.
		switch (this.kind)
		{
		case Style.DiagonalDown:
			return this.format.GetFormat();
		case Style.DiagonalUp:
			return this.format.GetFormat();
		case Style.Left2:
			return this.format.GetDetails();
		case Style.Top2:
			return this.format.GetContent();
		case Style.Bottom2:
			return this.format.GetLayoutInfo();
		case Style.Right2:
			return this.format.GetBounds();
		default:
			throw new ArgumentOutOfRangeException(Module.Decode("爠樢㜤昦櫨⸪氬⌮堰開挲가帴懶欸䀺簾꼶笸昺", 6));
		}
	}

	public Color GetTint()
	{
		return this.GetStore().ToColor(this.GetDocument());
	}

	public void SetColor(Color value)
	{
		this.format.BeginUpdate();
		this.GetStore().SetColor(value, this.GetDocument());
		this.format.EndUpdate();
	}

	void ICommentSettings.SetTint(Color value)
	{
		// Forwards the explicit interface member to SetColor, so interface callers also get the
		// update bracketing.
		this.SetColor(value);
	}

	public BorderStyle GetOwner()
	{
		// Each kind reads its owner value from a different format member.
		switch (this.kind)
		{
		case Style.DiagonalDown:
			return this.format.GetFocus();
		case Style.DiagonalUp:
			return this.format.GetHover();
		case Style.Left2:
			return this.format.GetActiveItem();
		case Style.Top2:
			return this.format.GetAnchorItem();
		case Style.Bottom2:
			return this.format.GetSelection();
		case Style.Right2:
			return this.format.GetCurrent();
		default:
			throw new ArgumentOutOfRangeException(Module.Decode("爠樢㜤昦櫨⸪氬⌮堰開挲가帴懶欸䀺簾꼶笸昺", 19));
		}
	}

	public void SetOwner(BorderStyle value)
	{
		// Each kind writes through its own format setter. An unhandled kind throws before anything
		// is written.
		switch (this.kind)
		{
		case Style.DiagonalDown:
			this.format.SetSelection(value);
			return;
		case Style.DiagonalUp:
			this.format.SetHover(value);
			return;
		case Style.Left2:
			this.format.SetActiveItem(value);
			return;
		case Style.Top2:
			this.format.SetAnchorItem(value);
			return;
		case Style.Bottom2:
			this.format.SetSelectionBorder(value);
			return;
		case Style.Right2:
			this.format.SetCurrent(value);
			return;
		default:
			throw new ArgumentOutOfRangeException(Module.Decode("爠樢㜤昦櫨⸪氬⌮堰開挲가帴懶欸䀺簾꼶笸昺", 10));
		}
	}

	public bool GetVisible()
	{
		// Only the two diagonal kinds carry visibility. Other kinds always report false here, so
		// Equals never tells them apart on this value.
		switch (this.kind)
		{
		case Style.DiagonalDown:
			return this.format.IsVisible();
		case Style.DiagonalUp:
			return this.format.IsEnabled();
		default:
			return false;
		}
	}

	public void SetVisible(bool value)
	{
		// For kinds other than the two diagonal ones, the call does nothing.
		switch (this.kind)
		{
		case Style.DiagonalDown:
			this.format.SetVisible(value);
			return;
		case Style.DiagonalUp:
			this.format.SetEnabled(value);
			return;
		}
	}

	private Document2 GetDocument()
	{
		return this.format.GetDocument();
	}
}
