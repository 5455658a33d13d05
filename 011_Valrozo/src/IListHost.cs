/*
 * Forwards every ICellProperties member to the rule at a fixed position of a RecordList2. It looks
 * the rule up again through Target on each call and never keeps the rule object. The begin and end
 * calls for a change (m and n, and the interface's AddRef and Resume) go to the list, not to the
 * rule. Any holder of this proxy therefore brackets its edits at the list level. Comment() is the
 * one member that does not pass the target's value straight back.
 */
using System.Drawing;

/// <summary>
/// A conditional format rule of a range's list (<see cref="RecordList2"/>) by its position: every member reads or
/// sets the rule at that position of the list's current block, so the proxy stays valid when the block is rebuilt.
/// A colour scale's legend is handed out wrapped (<see cref="SyncedItemList"/>), so that its changes go through the list.
/// </summary>
internal class IListHost : ICellProperties
{
	/// <summary>
	/// The owning list; every lookup and every change bracket goes through it.
	/// </summary>
	private readonly RecordList2 list;
	/// <summary>
	/// Fixed for the proxy's life. If entries are inserted or removed before this position, the
	/// proxy then reaches whichever rule sits here.
	/// </summary>
	private readonly int index;

	internal IListHost(RecordList2 list, int index)
	{
		this.list = list;
		this.index = index;
	}

	/// <summary>
	/// Each forwarding member reads this once. Two calls in a row can therefore reach different
	/// rule objects if the list's block was rebuilt between them.
	/// </summary>
	private ICellProperties Target
	{
		get { return this.list.GetEntryAt(this.index); }
	}

	/// <summary>The rule.</summary>
	internal CellFormat2 aa() { return this.list.GetEntryAt(this.index); }

	/// <summary>Begins a change of the rule.</summary>
	internal void m() { this.list.AddRef(); }

	/// <summary>Ends a change of the rule.</summary>
	internal void n() { this.list.Resume(); }

	/// <summary>
	/// Owner and target proxies come from whatever rule is current, so they can change after a
	/// rebuild.
	/// </summary>
	IContextProvider IContextProvider.GetOwnerProxy() { return this.Target.GetOwnerProxy(); }
	IContextProvider IContextProvider.GetTargetProxy() { return this.Target.GetTargetProxy(); }
	/// <summary>
	/// Code that holds only the interface still brackets its changes on the list, because these
	/// route through m() and n().
	/// </summary>
	void IDisposableResource.AddRef() { this.m(); }
	void IDisposableResource.Resume() { this.n(); }

	/// <summary>
	/// Members follow the interface's order, not getter-setter pairs. FillIndex() is here, while
	/// FillIndex(value) is further down, so check the interface before assuming which members
	/// belong together.
	/// </summary>
	Alignment2 ICellProperties.FillIndex() { return this.Target.FillIndex(); }
	void ICellProperties.IndentIndex(Alignment2 value) { this.Target.IndentIndex(value); }
	Color ICellProperties.FillColor() { return this.Target.FillColor(); }
	void ICellProperties.AlignColor(Color value) { this.Target.AlignColor(value); }
	void ICellProperties.PatternIndex(Alignment2 value) { this.Target.PatternIndex(value); }
	void ICellProperties.FillColor(Color value) { this.Target.FillColor(value); }
	BorderStyle ICellProperties.BorderLine() { return this.Target.BorderLine(); }
	void ICellProperties.BorderLine(BorderStyle value) { this.Target.BorderLine(value); }
	void ICellProperties.AlignIndex(Alignment2 value) { this.Target.AlignIndex(value); }
	/// <summary>
	/// One of two IndentColor setters: this one takes a Color, and a bool overload comes later. The
	/// argument type picks which one runs on the target.
	/// </summary>
	void ICellProperties.IndentColor(Color value) { this.Target.IndentColor(value); }
	/// <summary>
	/// The current rule is asked only to choose between null and a wrapper. The wrapper gets this
	/// proxy, not the rule, so it keeps reaching the list by position.
	/// </summary>
	CommentInfo ICellProperties.Comment() { return this.Target.Comment() == null ? null : new SyncedItemList(this); }
	ICellStyle2 ICellProperties.Style() { return this.Target.Style(); }
	void ICellProperties.DataKind(CellStyleKey value) { this.Target.DataKind(value); }
	string ICellProperties.Text() { return this.Target.Text(); }
	void ICellProperties.DisplayText(string value) { this.Target.DisplayText(value); }
	string ICellProperties.CellData() { return this.Target.CellData(); }
	Alignment2 ICellProperties.TextIndex() { return this.Target.TextIndex(); }
	void ICellProperties.FillIndex(Alignment2 value) { this.Target.FillIndex(value); }
	Color ICellProperties.TextColor() { return this.Target.TextColor(); }
	void ICellProperties.PatternColor(Color value) { this.Target.PatternColor(value); }
	LineStyle2 ICellProperties.Mode() { return this.Target.Mode(); }
	void ICellProperties.Mode(LineStyle2 value) { this.Target.Mode(value); }
	IListEntries ICellProperties.Validation() { return this.Target.Validation(); }
	bool ICellProperties.IsLocked() { return this.Target.IsLocked(); }
	bool ICellProperties.IsLarge() { return this.Target.IsLarge(); }
	void ICellProperties.IsLocked(bool value) { this.Target.IsLocked(value); }
	void ICellProperties.Vertical(bool value) { this.Target.Vertical(value); }
	bool ICellProperties.Striked() { return this.Target.Striked(); }
	void ICellProperties.Striked(bool value) { this.Target.Striked(value); }
	bool ICellProperties.Merged() { return this.Target.Merged(); }
	bool ICellProperties.Protected() { return this.Target.Protected(); }
	void ICellProperties.Protected(bool value) { this.Target.Protected(value); }
	bool ICellProperties.Underline() { return this.Target.Underline(); }
	void ICellProperties.Wrapped(bool value) { this.Target.Wrapped(value); }
	bool ICellProperties.Strike() { return this.Target.Strike(); }
	bool ICellProperties.CenterAligned() { return this.Target.CenterAligned(); }
	void ICellProperties.CenterAligned(bool value) { this.Target.CenterAligned(value); }
	void ICellProperties.RightAligned(bool value) { this.Target.RightAligned(value); }
	bool ICellProperties.Selected() { return this.Target.Selected(); }
	void ICellProperties.Selected(bool value) { this.Target.Selected(value); }
	Alignment2 ICellProperties.AlignIndex() { return this.Target.AlignIndex(); }
	void ICellProperties.TextIndex(Alignment2 value) { this.Target.TextIndex(value); }
	Color ICellProperties.AlignColor() { return this.Target.AlignColor(); }
	void ICellProperties.FontColor(Color value) { this.Target.FontColor(value); }
	BorderStyle ICellProperties.Tint() { return this.Target.Tint(); }
	void ICellProperties.Orientation(BorderStyle value) { this.Target.Orientation(value); }
	void ICellProperties.Alignment(AlignmentKind value) { this.Target.Alignment(value); }
	Alignment2 ICellProperties.PatternIndex() { return this.Target.PatternIndex(); }
	void ICellProperties.OutlineIndex(Alignment2 value) { this.Target.OutlineIndex(value); }
	void ICellProperties.OutlineColor(Color value) { this.Target.OutlineColor(value); }
	/// <summary>
	/// An ICellProperties member that returns a BorderStyle, forwarded like the rest. It has no
	/// link to the AddRef/Resume counting on the list.
	/// </summary>
	BorderStyle ICellProperties.GetRefCount() { return this.Target.GetRefCount(); }
	void ICellProperties.Tint(BorderStyle value) { this.Target.Tint(value); }
	string ICellProperties.DisplayText() { return this.Target.DisplayText(); }
	void ICellProperties.FormulaText(string value) { this.Target.FormulaText(value); }
	string ICellProperties.RawText() { return this.Target.RawText(); }
	Alignment2 ICellProperties.IndentIndex() { return this.Target.IndentIndex(); }
	void ICellProperties.ShadeIndex(Alignment2 value) { this.Target.ShadeIndex(value); }
	Color ICellProperties.IndentColor() { return this.Target.IndentColor(); }
	void ICellProperties.ShadeColor(Color value) { this.Target.ShadeColor(value); }
	BorderStyle ICellProperties.Orientation() { return this.Target.Orientation(); }
	void ICellProperties.Pattern(BorderStyle value) { this.Target.Pattern(value); }
	Direction2 ICellProperties.Layout() { return this.Target.Layout(); }
	void ICellProperties.Layout(Direction2 value) { this.Target.Layout(value); }
	Alignment2 ICellProperties.FontIndex() { return this.Target.FontIndex(); }
	Color ICellProperties.FontColor() { return this.Target.FontColor(); }
	Color ICellProperties.BorderColor() { return this.Target.BorderColor(); }
	void ICellProperties.IsLarge(bool value) { this.Target.IsLarge(value); }
	void ICellProperties.Merged(bool value) { this.Target.Merged(value); }
	void ICellProperties.Bold(bool value) { this.Target.Bold(value); }
	void ICellProperties.Fill(CellStyleKey value) { this.Target.Fill(value); }
	void ICellProperties.Patterned(bool value) { this.Target.Patterned(value); }
	/// <summary>
	/// The bool overload of IndentColor; the Color overload is forwarded separately above.
	/// </summary>
	void ICellProperties.IndentColor(bool value) { this.Target.IndentColor(value); }
	void ICellProperties.Emphasized(bool value) { this.Target.Emphasized(value); }
	void ICellProperties.Hidden(bool value) { this.Target.Hidden(value); }
	void ICellProperties.Outline(BorderStyle value) { this.Target.Outline(value); }
}
