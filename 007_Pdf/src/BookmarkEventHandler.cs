/// <summary>
/// Event handler shape: a sender object plus an argument of type eq.
/// </summary>
internal delegate void BookmarkEventHandler(object sender, eq e);
