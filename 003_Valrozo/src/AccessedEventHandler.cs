/// <summary>
/// Called before each operation of a <see cref="NotifyingStream"/> reaches its inner stream.
/// </summary>
internal delegate void AccessedEventHandler(object sender, StreamAccessedEventArgs e);
