/*
 * Keeps a list of cell styles and three tables beside it: names to styles, a lookup keyed and
 * valued by the style objects, and an optional index table. The base class calls the On...Complete
 * overrides after each insert, remove, replace or clear, and these keep the tables in step and
 * hook or unhook each style's changed and refreshed handlers. The Add overloads and Create build
 * styles through the owner and the owning document, and the Add overloads apply name rules before
 * appending. Merge copies another document's styles, remapping format numbers and resolving name
 * clashes by mode. Static AreEqual overloads compare styles field by field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

[global::System.Reflection.DefaultMember("Item")]
internal partial class ComponentCollection : ObservableList, IElementList2
{
	global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
	{
		return this.GetEnumerator();
	}

	/// <summary>
	/// Appends through Add(CellView), so the same duplicate-name checks apply.
	/// </summary>
	internal void AddAt(int index, CellView style)
	{
		this.Add(style);
	}

	/// <summary>
	/// The document is the nearest Document2 ancestor, later passed to the owner's factory calls.
	/// Both handlers are created once so the delegate subscribed in OnInsertComplete is the same
	/// one removed in OnRemoveComplete. The index table is not created here.
	/// </summary>
	public ComponentCollection(OwnerContext owner, object tag) : base(owner, tag)
	{
		this.styleLookup = new Hashtable();
		this.stylesByName = new Hashtable();
		object obj = base.FindAncestor(typeof(Document2));
		this.document = (Document2)obj;
		this.refreshedHandler = new EventHandler(this.OnStyleRefreshed);
		this.changedHandler = new EventHandler(this.OnStyleChanged);
	}

	public void Add(CellView style)
	{
		string title = style.Title();
		if (this.ContainsName(title))
		{
			CellStyle3 added = (CellStyle3)(object)style;
			CellStyle3 existing = (CellStyle3)this.stylesByName[title];
			if (added.AllSelected())
			{
				if (existing.AllSelected())
				{
					throw new ArgumentException(string.Format(Module.Decode("炰ⰲ间讶攸怺䰼即刾礀渂胄", 5), style.Title()));
				}
				// This must come before the list add, because OnInsertComplete only writes a name
				// entry when none exists.
				this.stylesByName[title] = added;
			}
			else if (!existing.AllSelected() && !this.document.@as())
			{
				throw new ArgumentException(string.Format(Module.Decode("炰ⰲ间讶攸怺䰼即刾礀渂胄", 5), style.Title()));
			}
		}
		base.List.Add(style);
	}

	/// <summary>
	/// The owner builds the style from the document and flags, and the result then goes through the
	/// Add(CellView) name rules.
	/// </summary>
	public void Add(FlagSet flags)
	{
		if (flags == null)
		{
			throw new ArgumentNullException(Module.Decode("匰䘲弴求怶ⴸ", 18));
		}
		CellStyle3 style = this.GetOwnerBase().a(this.document, flags);
		this.Add((CellView)style);
	}

	public CellView Add(string name)
	{
		return this.Add(name, (object)null);
	}

	/// <summary>
	/// Without replace, a clashing style is silently dropped. With replace, only the first list
	/// item with that title is overwritten, which runs OnSetComplete.
	/// </summary>
	public void AddOrReplace(CellView style, bool replace)
	{
		if (!this.ContainsName(style.Title()))
		{
			base.List.Add(style);
			return;
		}
		if (!replace)
		{
			return;
		}
		int count = base.List.Count;
		for (int i = 0; i < count; i++)
		{
			if (((CellView)base.List[i]).Title() == style.Title())
			{
				base.List[i] = style;
				return;
			}
		}
	}

	/// <summary>
	/// The template picks the base: null gives a fresh style, a string names an existing style
	/// (GetItem throws if absent), and a CellStyle3 is used directly. Any other template type
	/// creates nothing and returns null. Unlike Add(CellView), any existing name throws.
	/// </summary>
	public CellView Add(string name, object template)
	{
		if (name == null)
		{
			throw new ArgumentNullException(Module.Decode("紲䌶经娸挺僼", 16));
		}
		if (this.stylesByName.Contains(name))
		{
			throw new ArgumentException(Module.Decode("箲娴崶", 16));
		}
		CellView style = null;
		if (template == null)
		{
			style = this.GetOwnerBase().a(this.document, name);
		}
		else if (template is string)
		{
			style = this.GetOwnerBase().a(this.document, name, (CellStyle3)(object)this.GetItem((string)template));
		}
		else if (template is CellStyle3)
		{
			style = this.GetOwnerBase().a(this.document, name, (CellStyle3)template);
		}
		if (style != null)
		{
			base.List.Add(style);
		}
		return style;
	}

	/// <summary>
	/// With the table gone, FindByIndex falls back to its linear scan.
	/// </summary>
	internal void ResetIndexCache()
	{
		this.stylesByIndex = null;
	}

	/// <summary>
	/// Each style is converted against the new collection and added through Add(CellView), so the
	/// copy enforces the same name rules.
	/// </summary>
	public override object Convert(object tag)
	{
		if (tag == null)
		{
			throw new ArgumentNullException(Module.Decode("桺彼摾柀匂伄椆散", 13));
		}
		ComponentCollection copy = new ComponentCollection(this.GetOwner(), tag);
		ArrayList innerList = this.InnerList;
		int count = innerList.Count;
		for (int i = 0; i < count; i++)
		{
			CellStyle3 style = (CellStyle3)innerList[i];
			style = (CellStyle3)((ReferenceCounted)style).Convert(copy);
			copy.Add((CellView)style);
		}
		return copy;
	}

	internal static bool AreEqual(ICommentSettings first, ICommentSettings second)
	{
		if (first.GetStore() != second.GetStore())
		{
			return false;
		}
		if (first.GetOwner() != second.GetOwner())
		{
			return false;
		}
		return first.GetVisible() == second.GetVisible();
	}

	/// <summary>
	/// Each of six Style positions is passed to both objects, and the results are compared with
	/// another AreEqual overload. The first mismatch returns false.
	/// </summary>
	internal static bool AreEqual(BorderSetCore first, BorderSetCore second)
	{
		if (!AreEqual(first.a(Style.Bottom2), second.a(Style.Bottom2)))
		{
			return false;
		}
		if (!AreEqual(first.a(Style.Left2), second.a(Style.Left2)))
		{
			return false;
		}
		if (!AreEqual(first.a(Style.Right2), second.a(Style.Right2)))
		{
			return false;
		}
		if (!AreEqual(first.a(Style.Top2), second.a(Style.Top2)))
		{
			return false;
		}
		if (!AreEqual(first.a(Style.DiagonalDown), second.a(Style.DiagonalDown)))
		{
			return false;
		}
		return AreEqual(first.a(Style.DiagonalUp), second.a(Style.DiagonalUp));
	}

	/// <summary>
	/// Nineteen properties are compared in order, returning false at the first difference. Title is
	/// not among them, so styles with different names can compare equal.
	/// </summary>
	internal static bool AreEqual(CellView first, CellView second)
	{
		if (!(first.BorderColor() == second.BorderColor()))
		{
			return false;
		}
		if (!(first.ShadowColor() == second.ShadowColor()))
		{
			return false;
		}
		if (first.Alignment() != second.Alignment())
		{
			return false;
		}
		if (!(first.Label() == second.Label()))
		{
			return false;
		}
		if (first.Visible() != second.Visible())
		{
			return false;
		}
		if (first.Dock() != second.Dock())
		{
			return false;
		}
		if (first.Mode() != second.Mode())
		{
			return false;
		}
		if (first.Hidden() != second.Hidden())
		{
			return false;
		}
		if (!first.Layout().Equals(second.Layout()))
		{
			return false;
		}
		if (first.Enabled() != second.Enabled())
		{
			return false;
		}
		if (first.Locked() != second.Locked())
		{
			return false;
		}
		if (first.Focused() != second.Focused())
		{
			return false;
		}
		if (first.Expanded() != second.Expanded())
		{
			return false;
		}
		if (first.Checked() != second.Checked())
		{
			return false;
		}
		if (first.Selectable() != second.Selectable())
		{
			return false;
		}
		if (first.Priority() != second.Priority())
		{
			return false;
		}
		if (!AreEqual(first.Handle(), second.Handle()))
		{
			return false;
		}
		if (first.Collapsible() != second.Collapsible())
		{
			return false;
		}
		return first.Pinned() == second.Pinned();
	}

	/// <summary>
	/// This is the checked public form of ContainsName: null and empty names are rejected before
	/// the table is queried.
	/// </summary>
	public bool ContainsStyle(string name)
	{
		if (name == null)
		{
			throw new ArgumentNullException(Module.Decode("炴䠶秸谺缼崾伀猂", 2));
		}
		if (name.Length == 0)
		{
			throw new ArgumentException(Module.Decode("炴䠶秸谺缼崾伀猂", 2));
		}
		return this.ContainsName(name);
	}

	internal bool ContainsName(string name)
	{
		return this.stylesByName.Contains(name);
	}

	/// <summary>
	/// The dirty flag is set only for the duration of the hashtable lookup. The result is whichever
	/// stored style the table matches, or null.
	/// </summary>
	public CellView FindEquivalent(CellView style)
	{
		if (style == null)
		{
			throw new ArgumentNullException(Module.Decode("敐夒嬔崖娠崒", 10));
		}
		CellStyle3 cellStyle = null;
		cellStyle = ((object)style as CellStyle3);
		cellStyle.SetDirty(true);
		style = (this.styleLookup[cellStyle] as CellView);
		cellStyle.SetDirty(false);
		return style;
	}

	/// <summary>
	/// This adds straight to the list and skips Add(CellView)'s name rules. If the name is already
	/// taken, OnInsertComplete leaves the existing name entry in place.
	/// </summary>
	public CellStyle3 Create(string name)
	{
		if (name == null)
		{
			throw new ArgumentNullException(Module.Decode("堼套堾媀収嬂射嶆", 11));
		}
		if (name.Length == 0)
		{
			throw new ArgumentException(Module.Decode("堼套堾媀収嬂射嶆", 11));
		}
		CellStyle3 style = this.GetOwnerBase().a(this.document, name, true);
		base.List.Add(style);
		return style;
	}

	internal CellView GetNamed(string name)
	{
		return this.GetItem(name);
	}

	/// <summary>
	/// NextUniqueName receives the name table's values as the collection to avoid.
	/// </summary>
	public string GetUniqueName(string name)
	{
		string baseName = name;
		ICollection[] array = new ICollection[1];
		array[0] = this.stylesByName.Values;
		return ObservableList.NextUniqueName(baseName, array);
	}

	/// <summary>
	/// The caller's reserved keys are avoided too, for example the names returned by a previous
	/// Merge.
	/// </summary>
	public string GetUniqueName(string name, Hashtable reserved)
	{
		string baseName = name;
		ICollection[] array = new ICollection[2];
		array[0] = this.stylesByName.Values;
		array[1] = reserved.Keys;
		return ObservableList.NextUniqueName(baseName, array);
	}

	/// <summary>
	/// A cache hit returns at once. Otherwise the list is scanned by Index(), and the result is not
	/// written back to the cache. Returns null when no style matches.
	/// </summary>
	public CellStyle3 FindByIndex(int index)
	{
		if (this.stylesByIndex != null && this.stylesByIndex.Contains(index))
		{
			return this.stylesByIndex[index] as CellStyle3;
		}
		int count = this.Count;
		for (int i = 0; i < count; i++)
		{
			CellStyle3 style = (object)this.GetItem(i) as CellStyle3;
			if (style.Index() == index)
			{
				return style;
			}
		}
		return null;
	}

	public ComponentCollection Merge(object source)
	{
		return this.Merge(source, false);
	}

	public Hashtable Merge(Document2 source, Sizing mode)
	{
		Dictionary<int, int> dictionary;
		Dictionary<int, int> dictionary2;
		return this.Merge(source, mode, out dictionary, out dictionary2);
	}

	/// <summary>
	/// Overwrite maps to Sizing.Middle, so clashing styles are added under their own names;
	/// otherwise Sizing.Start skips them. The rename table from the full Merge is discarded and
	/// this collection is returned.
	/// </summary>
	public ComponentCollection Merge(object source, bool overwrite)
	{
		if (source == null)
		{
			throw new ArgumentNullException(Module.Decode("場形复挎挂愴嵲", 3));
		}
		if (!(source is Document2))
		{
			throw new ArgumentException(Module.Decode("崏怒越帔况性帆帘", 3), Module.Decode("崏怒越帔况性帆帘", 3));
		}
		Document2 document = (Document2)source;
		Sizing mode;
		if (overwrite)
		{
			mode = Sizing.Middle;
		}
		else
		{
			mode = Sizing.Start;
		}
		this.Merge(document, mode);
		return this;
	}

	/// <summary>
	/// Merging a document into itself returns null, with both maps null. Formats are remapped
	/// first, so formatMap can translate each source style's format number into this document's. A
	/// name clash is resolved by mode: Start skips the style, Middle keeps the name (Add's
	/// duplicate rules may still throw), and End renames and records the new name in the returned
	/// table. An unknown mode throws only when a clash occurs.
	/// </summary>
	public Hashtable Merge(Document2 source, Sizing mode, out Dictionary<int, int> indexMap, out Dictionary<int, int> formatMap)
	{
		if (source == null)
		{
			throw new ArgumentException(Module.Decode("嘏奖嚑坓废嚕尘南唙", 19), Module.Decode("嘏奖嚑坓废嚕尘南唙", 19));
		}
		Document2 document = source;
		formatMap = null;
		indexMap = null;
		if ((object)document == (object)this.document)
		{
			return null;
		}
		ComponentCollection styles = document.GetStyles();
		Hashtable hashtable = new Hashtable();
		formatMap = this.document.GetCellFormats().RemapDetailed((IList)document.GetCellFormats(), out indexMap);
		int count = styles.Count;
		for (int i = 0; i < count; i++)
		{
			CellStyle3 style = (object)styles.GetItem(i) as CellStyle3;
			string text = style.Name();
			if (this.stylesByName.Contains(text))
			{
				switch (mode)
				{
				case Sizing.Start:
					text = null;
					break;
				case Sizing.Middle:
					break;
				case Sizing.End:
					// The unique name is checked against this collection itself, with the decoded
					// suffix appended to the clashing name.
					text = ObservableList.NextUniqueName((ICollection)this, text + Module.Decode("学怹甼忾往愂屄抆戈", 19));
					hashtable.Add(text, text);
					break;
				default:
					throw new ArgumentOutOfRangeException(Module.Decode("学怹甼忾往愂屄抆戈", 19));
				}
			}
			if (text != null)
			{
				// The source proxy is cloned, and the clone gets the remapped format number and
				// the final name before Add(FlagSet) builds a style from it.
				FlagSet flags = (FlagSet)style.GetTargetProxy().Clone();
				int num = flags.b();
				flags.a((ushort)formatMap[num]);
				flags.a(text);
				this.Add(flags);
			}
		}
		return hashtable;
	}

	protected override void OnClearComplete()
	{
		this.stylesByName.Clear();
		this.styleLookup.Clear();
		if (this.stylesByIndex != null)
		{
			this.stylesByIndex.Clear();
		}
		base.OnClearComplete();
	}

	/// <summary>
	/// The first style stored under a name keeps the name entry. Hashtable.Add throws if the same
	/// style key is already in the lookup.
	/// </summary>
	protected override void OnInsertComplete(int index, object value)
	{
		CellStyle3 style = (CellStyle3)value;
		string name = style.Name();
		if (!this.stylesByName.Contains(name))
		{
			this.stylesByName[style.Name()] = style;
		}
		if (this.stylesByIndex != null)
		{
			this.stylesByIndex[style.Index()] = style;
		}
		this.styleLookup.Add(style, style);
		style.AddRefreshed(this.refreshedHandler);
		style.AddChanged2(this.changedHandler);
		base.OnInsertComplete(index, value);
	}

	/// <summary>
	/// Removes whatever entry the style's name maps to, plus its index and lookup entries, and
	/// unsubscribes both handlers.
	/// </summary>
	protected override void OnRemoveComplete(int index, object value)
	{
		CellStyle3 style = (CellStyle3)value;
		this.stylesByName.Remove(style.Name());
		if (this.stylesByIndex != null)
		{
			this.stylesByIndex.Remove(style.Index());
		}
		this.styleLookup.Remove(style);
		style.RemoveRefreshed(this.refreshedHandler);
		style.RemoveChanged2(this.changedHandler);
		base.OnRemoveComplete(index, value);
	}

	/// <summary>
	/// The old name is removed before the check, so a replacement with the same name passes. A new
	/// name already held by another style throws.
	/// </summary>
	protected override void OnSetComplete(int index, object oldValue, object newValue)
	{
		CellStyle3 oldStyle = (CellStyle3)oldValue;
		CellStyle3 newStyle = (CellStyle3)newValue;
		if (this.stylesByIndex != null)
		{
			this.stylesByIndex.Remove(oldStyle.Index());
			this.stylesByIndex[newStyle.Index()] = newStyle;
		}
		this.stylesByName.Remove(oldStyle.Name());
		this.styleLookup.Remove(oldStyle);
		this.styleLookup.Add(newStyle, newStyle);
		if (this.stylesByName.Contains(newStyle.Name()))
		{
			throw new ArgumentException(Module.Decode("巊德懌崎持娆崜巔", 0));
		}
		this.stylesByName[newStyle.Name()] = newStyle;
		base.OnSetComplete(index, oldValue, newValue);
	}

	/// <summary>
	/// Changed and refreshed events toggle a style's lookup membership. A refresh removes it and
	/// unsubscribes the refresh handler; a change adds it back and resubscribes. A change while the
	/// style is still in the lookup makes Hashtable.Add throw.
	/// </summary>
	private void OnStyleChanged(object sender, EventArgs e)
	{
		if (sender == null)
		{
			throw new ArgumentNullException(Module.Decode("枮断執敺敾敚", 11));
		}
		if (e == null)
		{
			throw new ArgumentNullException(Module.Decode("枮断執敺敾敚", 11));
		}
		CellStyle3 key = (CellStyle3)sender;
		this.styleLookup.Add(key, key);
		key.AddRefreshed(this.refreshedHandler);
	}

	private void OnStyleRefreshed(object sender, EventArgs e)
	{
		if (sender == null)
		{
			throw new ArgumentNullException(Module.Decode("枮断執敐整敶", 16));
		}
		if (e == null)
		{
			throw new ArgumentNullException(Module.Decode("枮断執敐整敶", 16));
		}
		CellStyle3 key = (CellStyle3)sender;
		this.styleLookup.Remove(key);
		key.RemoveRefreshed(this.refreshedHandler);
	}

	/// <summary>
	/// Null, empty or unknown names and AllSelected styles are ignored. The s() value is read
	/// before removal and passed to the style's document afterwards.
	/// </summary>
	public void Remove(string name)
	{
		if (name == null || name.Length == 0)
		{
			return;
		}
		CellStyle3 style = this.stylesByName[name] as CellStyle3;
		if (style == null || style.AllSelected())
		{
			return;
		}
		int num = style.s();
		this.styleLookup.Remove(style);
		this.List.Remove(style);
		this.stylesByName.Remove(name);
		style.GetDocument().i(num);
	}

	/// <summary>
	/// The return value is discarded, so only what the call does to each style has any effect.
	/// </summary>
	public void UpdateAll()
	{
		ArrayList innerList = this.InnerList;
		int count = innerList.Count;
		for (int i = 0; i < count; i++)
		{
			((CellStyle3)innerList[i]).GetOwnerProxy();
		}
	}

	/// <summary>
	/// Names resolve through the name table, so with duplicate titles this returns the style that
	/// table holds.
	/// </summary>
	[global::System.Runtime.CompilerServices.SpecialName]
	public CellView GetItem(string name)
	{
		if (!this.stylesByName.Contains(name))
		{
			throw new ArgumentException(Module.Decode("渤栶常", 4) + name, Module.Decode("渤栶常", 4));
		}
		return (CellView)this.stylesByName[name];
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	public CellView GetItem(int index)
	{
		return (CellView)this.InnerList[index];
	}

	/// <summary>
	/// Returns the live table itself, so changes made by a caller affect FindEquivalent and the
	/// event toggling.
	/// </summary>
	[global::System.Runtime.CompilerServices.SpecialName]
	public Hashtable GetStyleLookup()
	{
		return this.styleLookup;
	}

	private EventHandler changedHandler;

	private EventHandler refreshedHandler;

	private Hashtable stylesByName;

	/// <summary>
	/// Kept in step by the list overrides only while non-null.
	/// </summary>
	private Hashtable stylesByIndex;

	private Document2 document;

	private Hashtable styleLookup;
}
