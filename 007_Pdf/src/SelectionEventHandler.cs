/// <summary>
/// Event handler shape taking a sender and an ElementEventArgs argument.
/// </summary>
internal delegate void SelectionEventHandler(object sender, ElementEventArgs e);
