/*
 * Wraps a FontItem from a document's font table. It reads the font's properties through to the
 * wrapper and changes them inside AddRef/Resume brackets. Reset, when the reference count is zero,
 * unshares the font so an edit does not touch other users of the shared entry. Refresh, when the
 * count is zero, registers the font back, commits the font table and raises Changed. The count is
 * checked before base.Reset but after base.Refresh, and that order decides which of the nested
 * calls sees zero. readOnly blocks edits, a cleared cacheEnabled skips all table work, and
 * suspended keeps the current font object without unsharing or registering it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;

internal class ItemWrapper3 : ReferenceCounted, CellStyle2
{
	/// <summary>
	/// When set, Reset and Refresh leave the font object as it is, but Refresh still commits fonts
	/// and raises Changed.
	/// </summary>
	private bool suspended;

	private bool cacheEnabled;

	/// <summary>
	/// Once set, it cannot be cleared (see SetReadOnly), and any edit bracket opened at count zero
	/// throws.
	/// </summary>
	private bool readOnly;

	private FontItem font;

	private EventHandler changed;

	[SpecialName]
	public void AddChanged(EventHandler handler)
	{
		// A lock-free add: if another thread swapped the delegate between the read and the
		// CompareExchange, the loop retries with the newer value.
		EventHandler eventHandler = changed;
		while (true)
		{
			EventHandler eventHandler2 = eventHandler;
			EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
			eventHandler = Interlocked.CompareExchange(ref changed, value, eventHandler2);
			if (eventHandler == eventHandler2)
			{
				break;
			}
		}
	}

	[SpecialName]
	public void RemoveChanged(EventHandler handler)
	{
		EventHandler eventHandler = changed;
		while (true)
		{
			EventHandler eventHandler2 = eventHandler;
			EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
			eventHandler = Interlocked.CompareExchange(ref changed, value, eventHandler2);
			if (eventHandler == eventHandler2)
			{
				break;
			}
		}
	}

	public ItemWrapper3()
	{
		cacheEnabled = true;
	}

	public ItemWrapper3(FontItem font)
		: this()
	{
		// A null font throws ArgumentNullException.
		if (font == null)
		{
			throw new ArgumentNullException(Module.Decode("ÚÇÊÉÙÔÖÁÇÔÖÌÉ×", 12));
		}
		this.font = font;
	}

	public ItemWrapper3(FontItem font, bool readOnly, bool cacheEnabled)
		: this(font)
	{
		this.readOnly = readOnly;
		this.cacheEnabled = cacheEnabled;
	}

	/// <summary>Begins a change (<see cref="ReferenceCounted.AddRef"/>).</summary>
	internal void m()
	{
		this.AddRef();
	}

	public override void Reset()
	{
		if (GetRefCount() == 0)
		{
			if (readOnly)
			{
				throw new ReadOnlyHyperlinkException();
			}
			// With caching off, the font table is never touched and base.Reset is skipped too.
			if (!cacheEnabled)
			{
				return;
			}
			if (!suspended)
			{
				// Replaces the shared entry with the result of GetFactory().Unshare, so later
				// setters change that font rather than the shared one.
				font = (FontItem)GetFactory().Unshare(font, false);
			}
		}
		base.Reset();
	}

	public ItemWrapper3 Copy(Document2 document, object owner, IDictionary indexMap)
	{
		ItemWrapper3 wrapper = new ItemWrapper3();
		// The source font's table index is mapped through indexMap when one is given. A missing
		// key unboxes null and throws.
		int num = font.CacheIndex();
		if (indexMap != null)
		{
			num = (int)indexMap[num];
		}
		// Only readOnly is copied. The new wrapper keeps the defaults cacheEnabled true and
		// suspended false.
		wrapper.readOnly = readOnly;
		wrapper.font = (FontItem)document.GetFontTable().GetAt(num);
		return wrapper;
	}

	public override void Refresh()
	{
		base.Refresh();
		if (GetRefCount() == 0 && cacheEnabled)
		{
			Document2 document = GetFactory();
			if (!suspended)
			{
				// Register can return a different instance, such as an existing equal entry, so
				// the field is reassigned.
				font = (FontItem)document.Register(font);
			}
			document.CommitFonts();
			if (changed != null)
			{
				changed(this, EventArgs.Empty);
			}
		}
	}

	public Font GetFont()
	{
		return font.GetFont();
	}

	[SpecialName]
	public OwnerContext Context()
	{
		return font.Owner();
	}

	[SpecialName]
	public bool Enabled()
	{
		return font.Enabled();
	}

	[SpecialName]
	public void Enabled(bool value)
	{
		// Setters act only on a real change. Setting the same value opens no bracket, touches no
		// table and raises no event.
		if (value != Enabled())
		{
			AddRef();
			font.Enabled(value);
			Resume();
		}
	}

	[SpecialName]
	public Alignment2 Kind()
	{
		return font.Kind();
	}

	[SpecialName]
	public void Kind(Alignment2 value)
	{
		if (value != Kind())
		{
			AddRef();
			font.Key(value);
			Resume();
		}
	}

	[SpecialName]
	public ColorValue Metrics()
	{
		return font.Cache();
	}

	[SpecialName]
	public FontItem Self()
	{
		return font;
	}

	[SpecialName]
	public int Ordinal()
	{
		return font.CacheIndex();
	}

	[SpecialName]
	public string Title()
	{
		return font.Title();
	}

	[SpecialName]
	public void Title(string value)
	{
		if (value != Title())
		{
			AddRef();
			font.FamilyName(value);
			Resume();
		}
	}

	[SpecialName]
	public int Sequence()
	{
		return font.CacheIndex();
	}

	[SpecialName]
	public bool IsLocked()
	{
		// Always false for fonts.
		return false;
	}

	[SpecialName]
	public bool GetTargetProxy()
	{
		// Returns the suspended flag, not a proxy object.
		return suspended;
	}

	[SpecialName]
	public void SetSuspended(bool value)
	{
		suspended = value;
	}

	[SpecialName]
	public bool ReadOnly()
	{
		return readOnly;
	}

	[SpecialName]
	public void SetReadOnly(bool value)
	{
		// Turning read-only on is always allowed; turning it off on a read-only wrapper throws
		// ArgumentOutOfRangeException.
		if (!value && readOnly)
		{
			throw new ArgumentOutOfRangeException(Module.Decode("ÍÄÏÍÇÔÑÏÄÇÅÑÎ", 6));
		}
		readOnly = value;
	}

	[SpecialName]
	public bool Selected()
	{
		return font.Selected();
	}

	[SpecialName]
	public void Selected(bool value)
	{
		if (value != Selected())
		{
			AddRef();
			font.Selected(value);
			Resume();
		}
	}

	[SpecialName]
	public bool Expanded()
	{
		return font.Expanded();
	}

	[SpecialName]
	public void Expanded(bool value)
	{
		if (value != Expanded())
		{
			AddRef();
			font.Expanded(value);
			Resume();
		}
	}

	[SpecialName]
	public bool Pinned()
	{
		return font.Pinned();
	}

	[SpecialName]
	public void Pinned(bool value)
	{
		if (value != Pinned())
		{
			AddRef();
			font.Pinned(value);
			Resume();
		}
	}

	[SpecialName]
	public object Payload()
	{
		// The font must be a ProxyWrapper, or the cast throws InvalidCastException.
		return ((ProxyWrapper)font).GetTargetProxy();
	}

	[SpecialName]
	public Color Tint()
	{
		return font.Tint();
	}

	[SpecialName]
	public void SetBackColor(Color value)
	{
		if (value != Tint())
		{
			AddRef();
			font.Color(value);
			Resume();
		}
	}

	void IVisualElement.Tint(Color value)
	{
		// The interface setter goes through SetBackColor, so it gets the same change check and
		// bracket.
		SetBackColor(value);
	}

	[SpecialName]
	public double Weight()
	{
		return font.Weight();
	}

	[SpecialName]
	public void Weight(double value)
	{
		if (value != Weight())
		{
			AddRef();
			font.Size(value);
			Resume();
		}
	}

	[SpecialName]
	public bool Hidden()
	{
		return font.Hidden();
	}

	[SpecialName]
	public void Hidden(bool value)
	{
		if (value != Hidden())
		{
			AddRef();
			font.Hidden(value);
			Resume();
		}
	}

	[SpecialName]
	public bool Required()
	{
		return font.Required();
	}

	[SpecialName]
	public void Required(bool value)
	{
		if (value != Required())
		{
			AddRef();
			font.Required(value);
			Resume();
		}
	}

	[SpecialName]
	public bool Focused()
	{
		return font.Focused();
	}

	[SpecialName]
	public void Focused(bool value)
	{
		if (value != Focused())
		{
			AddRef();
			font.Focused(value);
			Resume();
		}
	}

	[SpecialName]
	public Direction2 Alignment()
	{
		return font.Alignment();
	}

	[SpecialName]
	public void SetBrush(Direction2 value)
	{
		if (value != Alignment())
		{
			AddRef();
			font.Underline(value);
			Resume();
		}
	}

	void IVisualElement.Alignment(Direction2 value)
	{
		SetBrush(value);
	}

	[SpecialName]
	public FillMode Anchor()
	{
		return font.Anchor();
	}

	[SpecialName]
	public void Anchor(FillMode value)
	{
		if (value != Anchor())
		{
			AddRef();
			font.Anchor(value);
			Resume();
		}
	}

	[SpecialName]
	public Document2 GetFactory()
	{
		// The document comes from the font, so Reset, Refresh and Copy all depend on a font being
		// attached.
		return font.GraphicsHost();
	}

	[SpecialName]
	public FontItem Wrapped()
	{
		return font;
	}

	[SpecialName]
	public void Attach(FontItem value)
	{
		if (value == null)
		{
			throw new ArgumentNullException(Module.Decode("ÅÄÍÛØ×ÇÜÅÂÃËÔ", 17));
		}
		// Swaps the font directly, with no bracket, table registration or Changed event.
		font = value;
	}

	[SpecialName]
	IContextProvider IContextProvider.GetOwnerProxy()
	{
		return Context();
	}

	[SpecialName]
	IContextProvider IContextProvider.GetTargetProxy()
	{
		return (IContextProvider)Payload();
	}
}
