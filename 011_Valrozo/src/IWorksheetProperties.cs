/*
 * Declares worksheet-level properties over IContextProvider and IDisposableResource: lock,
 * visibility, enabled, read-only, selection, expansion and hidden flags, an Alignment4 mode, a
 * FileKind style, a target range, title texts, dates, tags, and numeric priority and weight.
 * Members marked SpecialName form accessor pairs by name, and several pairs are declared far
 * apart.
 */
using System;
using System.Runtime.CompilerServices;

internal interface IWorksheetProperties : IContextProvider, IDisposableResource
{
	/// <summary>
	/// The IsLocked getter that matches this setter is declared near the end.
	/// </summary>
	[SpecialName]
	void IsLocked(bool value);

	[SpecialName]
	Alignment4 Mode();

	[SpecialName]
	void Mode(Alignment4 value);

	[SpecialName]
	bool IsVisible();

	[SpecialName]
	FileKind Style();

	[SpecialName]
	void Style(FileKind value);

	[SpecialName]
	CellRange Target();

	[SpecialName]
	void Target(CellRange value);

	[SpecialName]
	string Title();

	[SpecialName]
	void Title(string value);

	[SpecialName]
	string Subtitle();

	[SpecialName]
	void Subtitle(string value);

	[SpecialName]
	AlertStyleKind Alignment();

	[SpecialName]
	void Alignment(AlertStyleKind value);

	/// <summary>
	/// Timestamp's getter and Deadline's setter sit here; Deadline's getter and Timestamp's setter
	/// come further down.
	/// </summary>
	[SpecialName]
	DateTime Timestamp();

	[SpecialName]
	void Deadline(DateTime value);

	[SpecialName]
	string Caption();

	[SpecialName]
	void Caption(string value);

	[SpecialName]
	void IsVisible(bool value);

	[SpecialName]
	bool IsEnabled();

	[SpecialName]
	void IsEnabled(bool value);

	[SpecialName]
	bool IsReadOnly();

	[SpecialName]
	void IsReadOnly(bool value);

	[SpecialName]
	bool IsSelected();

	[SpecialName]
	void IsSelected(bool value);

	[SpecialName]
	bool IsExpanded();

	[SpecialName]
	void IsExpanded(bool value);

	[SpecialName]
	string[] Tags();

	[SpecialName]
	void Tags(string[] value);

	/// <summary>
	/// Priority has only a getter and SetLevel only a setter; Weight's setter and getter are split
	/// around Label and Description.
	/// </summary>
	[SpecialName]
	int Priority();

	[SpecialName]
	void Weight(int value);

	[SpecialName]
	string Label();

	[SpecialName]
	void Label(string value);

	[SpecialName]
	string Description();

	[SpecialName]
	void Description(string value);

	[SpecialName]
	int Weight();

	[SpecialName]
	void SetLevel(int value);

	[SpecialName]
	DateTime Deadline();

	[SpecialName]
	void Timestamp(DateTime value);

	[SpecialName]
	string Note();

	[SpecialName]
	void Note(string value);

	[SpecialName]
	bool IsLocked();

	[SpecialName]
	bool IsHidden();

	[SpecialName]
	void IsHidden(bool value);
}
