/// <summary>
/// Event-style delegate with a sender and ItemEventArgs; returns nothing.
/// </summary>
internal delegate void ItemEventHandler(object sender, ItemEventArgs e);
