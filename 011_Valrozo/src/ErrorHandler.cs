/// <summary>
/// Event callback that takes the sender and a ResolvedEventArgs and returns nothing.
/// </summary>
internal delegate void ErrorHandler(object sender, ResolvedEventArgs e);
