/// <summary>
/// A text of a chart (a title, an axis title, a data label) as the public title and the XML writers see it: its font (the
/// <see cref="IVisualElement"/> it is), its text, its background mode, its frame and its text colour.
/// </summary>
internal interface IStyleSheet : IVisualElement
{
	/// <summary>The text.</summary>
	string Name();

	/// <summary>Sets the text.</summary>
	void Name(string value);

	/// <summary>The background mode: transparent (1) or opaque (2).</summary>
	BackgroundModeCode Style();

	/// <summary>Sets the background mode.</summary>
	void Style(BackgroundModeCode value);

	/// <summary>The frame around the text, made when the text has none.</summary>
	ChartFrameCore Border();

	/// <summary>The frame around the text, as the XML reader reaches it.</summary>
	ChartFrameCore b3();

	/// <summary>The colour of the text.</summary>
	ColorValue cm();
}
