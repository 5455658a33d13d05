/// <summary>
/// A visual element that also exposes a FontItem through Self and an integer Sequence.
/// </summary>
internal interface CellStyle2 : IVisualElement
{
	FontItem Self();
	int Sequence();
}
