/// <summary>
/// An axis of a chart as the chart and the XML writer see it: its kind (category, value or series), whether its major
/// (<see cref="IsVisible"/>) and minor (<see cref="IsLocked"/>) gridlines are shown, and its title text.
/// </summary>
internal interface IDocumentState
{
	/// <summary>The kind of the axis: category (a), value (b) or series (c).</summary>
	BindingMode Fill();

	/// <summary>Whether the major gridlines are shown.</summary>
	bool IsVisible { get; set; }

	/// <summary>Whether the minor gridlines are shown.</summary>
	bool IsLocked { get; set; }

	/// <summary>The title text; null when the axis has no title.</summary>
	string ad();

	/// <summary>Sets the title text; null or empty removes the title.</summary>
	void Title(string value);
}
