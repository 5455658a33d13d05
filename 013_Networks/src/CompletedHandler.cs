/// <summary>
/// Event-style delegate with a sender and CompletedArgs; returns nothing.
/// </summary>
internal delegate void CompletedHandler(object sender, CompletedArgs e);
