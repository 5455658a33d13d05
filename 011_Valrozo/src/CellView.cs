/// <summary>
/// Combines ICellFormat with IDisposableResource, so implementations carry disposal
/// responsibilities.
/// </summary>
internal interface CellView : ICellFormat, IDisposableResource
{
	bool AllSelected();
	IBorderStyle Navigator();
	bool HasMatch();
	string Title();

	/// <summary>The font (the same as <see cref="ICellFormat.Layout"/>), under the names the ranges call.</summary>
	IVisualElement GetVisual();
	IVisualElement GetFont();
	IVisualElement e5();

	/// <summary>The fill (the same as <see cref="Navigator"/>).</summary>
	IBorderStyle HasFlagsCD();

	/// <summary>The quote prefix (the same as OnDisposing/AllVisible).</summary>
	bool e6();
	void e7(bool value);

	/// <summary>Begins a change; <see cref="IDisposableResource.Resume"/> ends it.</summary>
	void Activate();
}
