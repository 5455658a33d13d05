/// <summary>
/// Handler for a sender and TextEventArgs that returns nothing.
/// </summary>
internal delegate void SelectionChangedHandler(object sender, TextEventArgs e);
