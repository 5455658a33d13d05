/// <summary>
/// Delegate signature for handlers taking the sender object and a SelectionEventArgs instance.
/// </summary>
internal delegate void SelectionEventHandler(object sender, SelectionEventArgs e);
