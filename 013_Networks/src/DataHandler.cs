/// <summary>
/// Event-style delegate carrying a sender and MessageEventArgs; returns nothing.
/// </summary>
internal delegate void DataHandler(object sender, MessageEventArgs e);
