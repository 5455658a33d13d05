/// <summary>
/// Event handler shape taking a sender and an ItemEventArgs argument.
/// </summary>
internal delegate void ProgressEventHandler(object sender, ItemEventArgs e);
