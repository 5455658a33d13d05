/// <summary>
/// Event-style delegate with a sender and ReadyArgs; returns nothing.
/// </summary>
internal delegate void ResultReadyHandler(object sender, ReadyArgs e);
