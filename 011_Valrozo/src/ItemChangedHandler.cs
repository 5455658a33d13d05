/// <summary>
/// Event callback that takes the sender and an IndexEventArgs and returns nothing.
/// </summary>
internal delegate void ItemChangedHandler(object sender, IndexEventArgs e);
