/// <summary>
/// Event handler shape taking a sender and a PlainItem argument.
/// </summary>
internal delegate void ErrorEventHandler(object sender, PlainItem e);
