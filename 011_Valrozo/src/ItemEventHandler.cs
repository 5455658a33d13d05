/// <summary>
/// Event callback that takes the sender and an xq argument and returns nothing.
/// </summary>
internal delegate void ItemEventHandler(object sender, xq e);
