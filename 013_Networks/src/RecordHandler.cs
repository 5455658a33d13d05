/// <summary>
/// Event-style delegate with a sender and RecordArgs; returns nothing.
/// </summary>
internal delegate void RecordHandler(object sender, RecordArgs e);
