/// <summary>
/// Event handler shape taking a sender and a FlaggedItem argument.
/// </summary>
internal delegate void ClickEventHandler(object sender, FlaggedItem e);
