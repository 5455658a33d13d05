/// <summary>
/// Event-style callback that takes a sender object and NotifyEventArgs.
/// </summary>
internal delegate void NotifyHandler(object sender, NotifyEventArgs e);
