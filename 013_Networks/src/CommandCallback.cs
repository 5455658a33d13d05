/// <summary>
/// Called when a channel finishes connecting; result is the channel itself or the Exception that
/// stopped it.
/// </summary>
internal delegate void CommandCallback(object owner, object result);
