/// <summary>
/// Each BorderStyle slot has a Get and Set pair. The ColorValue accessors are read-only.
/// </summary>
internal interface ISheetFormat : ICellFormat
{
	ColorValue GetLayoutInfo();
	BorderStyle GetSelection();
	/// <summary>
	/// SetFocus pairs with GetFocus. Note that the getters and setters are not declared next to
	/// their partners.
	/// </summary>
	void SetFocus(BorderStyle value);
	ColorValue GetFormat();
	BorderStyle GetFocus();
	void SetSelection(BorderStyle value);
	bool IsVisible();
	void SetVisible(bool value);
	BorderStyle GetHover();
	void SetHover(BorderStyle value);
	bool IsEnabled();
	void SetEnabled(bool value);
	ColorValue GetDetails();
	BorderStyle GetActiveItem();
	void SetActiveItem(BorderStyle value);
	ColorValue GetBounds();
	BorderStyle GetCurrent();
	void SetCurrent(BorderStyle value);
	ColorValue GetContent();
	BorderStyle GetAnchorItem();
	void SetAnchorItem(BorderStyle value);
	Document2 GetDocument();
	/// <summary>Sets the bottom line style; <see cref="SetSelection"/> sets the diagonal one.</summary>
	void SetSelectionBorder(BorderStyle value);
	void ApplySelection(BorderStyle value);
	void ApplyHover(BorderStyle value);
	/// <summary>Brackets a change made through a side (<see cref="CellFormat4"/>), so the format notifies once.</summary>
	void BeginUpdate();
	void EndUpdate();
}
