/*
 * Implements IWorksheetProperties explicitly as pairs of overloads: a parameterless one that
 * returns a property and a one-argument one that assigns it, each forwarding to the class's
 * property of the same name. The interface keeps no state of its own, so every read and write
 * lands on the public properties. Priority, Weight and the crossed date pair are the exceptions.
 */
using System;

/// <summary>The interface's accessor methods over the block's properties.</summary>
internal partial class CompositeNode2
{
	Alignment4 IWorksheetProperties.Mode() { return this.Mode; }
	void IWorksheetProperties.Mode(Alignment4 value) { this.Mode = value; }
	FileKind IWorksheetProperties.Style() { return this.Style; }
	void IWorksheetProperties.Style(FileKind value) { this.Style = value; }
	CellRange IWorksheetProperties.Target() { return this.Target; }
	void IWorksheetProperties.Target(CellRange value) { this.Target = value; }
	/// <summary>
	/// String members pass null straight through, since no check is made at this level.
	/// </summary>
	string IWorksheetProperties.Title() { return this.Title; }
	void IWorksheetProperties.Title(string value) { this.Title = value; }
	string IWorksheetProperties.Subtitle() { return this.Subtitle; }
	void IWorksheetProperties.Subtitle(string value) { this.Subtitle = value; }
	AlertStyleKind IWorksheetProperties.Alignment() { return this.Alignment; }
	void IWorksheetProperties.Alignment(AlertStyleKind value) { this.Alignment = value; }

	// Timestamp and Deadline cross over as the public properties do: each setter writes the other.
	DateTime IWorksheetProperties.Timestamp() { return this.Timestamp; }
	void IWorksheetProperties.Timestamp(DateTime value) { this.Deadline = value; }
	DateTime IWorksheetProperties.Deadline() { return this.Deadline; }
	void IWorksheetProperties.Deadline(DateTime value) { this.Timestamp = value; }

	string IWorksheetProperties.Caption() { return this.Caption; }
	void IWorksheetProperties.Caption(string value) { this.Caption = value; }
	bool IWorksheetProperties.IsVisible() { return this.IsVisible; }
	void IWorksheetProperties.IsVisible(bool value) { this.IsVisible = value; }
	bool IWorksheetProperties.IsEnabled() { return this.IsEnabled; }
	void IWorksheetProperties.IsEnabled(bool value) { this.IsEnabled = value; }
	bool IWorksheetProperties.IsReadOnly() { return this.IsReadOnly; }
	void IWorksheetProperties.IsReadOnly(bool value) { this.IsReadOnly = value; }
	bool IWorksheetProperties.IsSelected() { return this.IsSelected; }
	void IWorksheetProperties.IsSelected(bool value) { this.IsSelected = value; }
	bool IWorksheetProperties.IsExpanded() { return this.IsExpanded; }
	void IWorksheetProperties.IsExpanded(bool value) { this.IsExpanded = value; }
	/// <summary>
	/// This member hands the array over as it is in both directions and makes no copy of its own.
	/// </summary>
	string[] IWorksheetProperties.Tags() { return this.Tags; }
	void IWorksheetProperties.Tags(string[] value) { this.Tags = value; }
	/// <summary>
	/// Priority has only a getter here, so callers of the interface cannot change it.
	/// </summary>
	int IWorksheetProperties.Priority() { return this.Priority; }
	int IWorksheetProperties.Weight() { return this.Weight; }
	/// <summary>
	/// Weight is written through SetWeight rather than by assigning the property, so whatever
	/// SetWeight does beyond storing the value also runs for interface callers.
	/// </summary>
	void IWorksheetProperties.Weight(int value) { this.SetWeight(value); }
	string IWorksheetProperties.Label() { return this.Label; }
	void IWorksheetProperties.Label(string value) { this.Label = value; }
	string IWorksheetProperties.Description() { return this.Description; }
	void IWorksheetProperties.Description(string value) { this.Description = value; }
	string IWorksheetProperties.Note() { return this.Note; }
	void IWorksheetProperties.Note(string value) { this.Note = value; }
	bool IWorksheetProperties.IsLocked() { return this.IsLocked; }
	void IWorksheetProperties.IsLocked(bool value) { this.IsLocked = value; }
	bool IWorksheetProperties.IsHidden() { return this.IsHidden; }
	void IWorksheetProperties.IsHidden(bool value) { this.IsHidden = value; }
}
