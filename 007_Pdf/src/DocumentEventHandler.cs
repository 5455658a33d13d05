/// <summary>
/// Event handler shape taking a sender and an h1 argument.
/// </summary>
internal delegate void DocumentEventHandler(object sender, h1 e);
