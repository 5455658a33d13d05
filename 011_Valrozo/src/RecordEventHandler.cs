/// <summary>
/// Tells the listeners of a grid (the formula evaluator) that a cell's text was edited.
/// </summary>
internal delegate void RecordEventHandler(object sender, CellEdit edit);
