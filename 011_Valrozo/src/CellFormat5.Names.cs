/*
 * Gives the cell format a second set of member names by forwarding each alias to one core
 * accessor: getters return that accessor's result and setters pass their argument straight
 * through. Many aliases share a single target, so one core change reaches every name that forwards
 * to it. The aliases hold no state and add no checks. Overloads such as f, a, b, c, d and e are
 * told apart only by parameter type.
 */
using System.Drawing;

/// <summary>The members of the cell format (<see cref="CellFormat5"/>) under the other names its callers use.</summary>
internal partial class CellFormat5
{

	/// <summary>
	/// All four getters here return GetIndex, so they always agree with one another and with
	/// SetIndex.
	/// </summary>
	internal int Id() { return this.GetIndex(); }
	internal int GetItemIndex() { return this.GetIndex(); }
	internal int GetStyleId() { return this.GetIndex(); }
	internal int GetCount() { return this.GetIndex(); }
	internal void f(int value) { this.SetIndex(value); }
	/// <summary>
	/// The ushort argument is widened to int before it reaches SetIndex. Only the int overload f
	/// can pass a value above 65535 or below zero.
	/// </summary>
	internal void SetId(ushort value) { this.SetIndex(value); }

	internal BoolTarget.Kind GetDefinedState() { return this.GetKind(); }
	internal void a(BoolTarget.Kind kind) { this.SetKind(kind); }

	/// <summary>
	/// GetParentId, ParentStyleIndex and GetStyleNameIndex all read the same parent index that
	/// d(int) writes.
	/// </summary>
	internal int GetParentId() { return this.GetParentIndex(); }
	internal int ParentStyleIndex() { return this.GetParentIndex(); }
	internal int GetStyleNameIndex() { return this.GetParentIndex(); }
	internal void d(int value) { this.SetParentIndex(value); }

	/// <summary>
	/// Each of these returns whatever CellFormat5 the target method yields. Resolve takes no input,
	/// f merges current, and b copies into container.
	/// </summary>
	internal CellFormat5 Resolve() { return this.Derive(); }
	internal CellFormat5 f(CellFormat5 current) { return this.Merge(current); }
	internal CellFormat5 b(object container) { return this.CopyTo(container); }

	internal int GetStyleIndex() { return this.GetFontIndex(); }
	internal int GetStringValue() { return this.GetFontIndex(); }
	internal void a(int value) { this.SetFontIndex(value); }

	/// <summary>
	/// fw and NumberFormatIndex both return Level(). NumberFormat and GetNamedStyle return the same
	/// GetNumberFormat result, once typed as object and once as SymbolEntry.
	/// </summary>
	internal int fw() { return this.Level(); }
	internal int NumberFormatIndex() { return this.Level(); }
	internal object NumberFormat() { return this.GetNumberFormat(); }
	internal SymbolEntry GetNamedStyle() { return this.GetNumberFormat(); }
	/// <summary>
	/// Label is overloaded: given a string it stores it, and called without one it reads it back.
	/// </summary>
	internal void SetValueName(string value) { this.Label(value); }
	internal string GetLabel() { return this.Label(); }

	internal Stage e8() { return this.Dock(); }
	internal int f7() { return this.Order(); }
	internal int fm() { return this.Priority(); }
	internal bool IsHidden() { return this.Visible(); }
	internal void SetPrimaryFlag(bool value) { this.Collapsible(value); }
	internal void SetSecondaryFlag(bool value) { this.Visible(value); }

	/// <summary>
	/// Some setters share one target, so they cannot hold separate values: fb and SetHasValue both
	/// set Expanded, fh and SetDefined both set Locked, and fd and SetHasFlags both set Selectable.
	/// </summary>
	internal void fb(bool value) { this.Expanded(value); }
	internal void SetHasValue(bool value) { this.Expanded(value); }
	internal void ff(bool value) { this.Focused(value); }
	internal void fl(bool value) { this.Enabled(value); }
	internal bool fc() { return this.Locked(); }
	internal void fh(bool value) { this.Locked(value); }
	internal void SetDefined(bool value) { this.Locked(value); }
	internal void fj(bool value) { this.Checked(value); }
	internal void fd(bool value) { this.Selectable(value); }
	internal void SetHasFlags(bool value) { this.Selectable(value); }

	internal CellStyleKey GetPattern() { return this.Alignment(); }
	internal void e4(CellStyleKey value) { this.Alignment(value); }
	internal void es(Color value) { this.BorderColor(value); }
	internal void f2(Color value) { this.ShadowColor(value); }
	internal void a(IColorCollection value) { this.SetGradient(value); }
	internal void SetColors(IColorCollection value) { this.SetGradient(value); }

	/// <summary>
	/// Both cast the Handle result to ItemNode, so a Handle result of any other type throws
	/// InvalidCastException here.
	/// </summary>
	internal ItemNode eq() { return (ItemNode)this.Handle(); }
	internal ItemNode GetBorders() { return (ItemNode)this.Handle(); }
	internal ColorValue dt() { return this.GetDetails(); }
	internal ColorValue dv() { return this.GetBounds(); }
	internal ColorValue dx() { return this.GetContent(); }
	internal ColorValue dm() { return this.GetLayoutInfo(); }
	internal ColorValue @do() { return this.GetFormat(); }
	/// <summary>
	/// These six BorderStyle overloads differ only in name and each reaches a different setter, so
	/// swapping two names at a call site still compiles but runs a different setter.
	/// </summary>
	internal void b(BorderStyle value) { this.SetActiveItem(value); }
	internal void a(BorderStyle value) { this.SetCurrent(value); }
	internal void e(BorderStyle value) { this.SetAnchorItem(value); }
	internal void c(BorderStyle value) { this.SetSelection(value); }
	internal void d(BorderStyle value) { this.SetFocus(value); }
	internal void f(BorderStyle value) { this.SetHover(value); }
	internal void ad(bool value) { this.SetVisible(value); }
	internal void ae(bool value) { this.SetEnabled(value); }
}
