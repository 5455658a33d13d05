/// <summary>
/// Delegate signature for handlers taking the sender object and a ChangeEventArgs instance.
/// </summary>
internal delegate void ChangeEventHandler(object sender, ChangeEventArgs e);
