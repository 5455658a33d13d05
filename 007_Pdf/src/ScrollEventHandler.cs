/// <summary>
/// Event handler shape taking a sender and a kk argument.
/// </summary>
internal delegate void ScrollEventHandler(object sender, kk e);
