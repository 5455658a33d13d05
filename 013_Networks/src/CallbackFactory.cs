/// <summary>
/// Delegate that takes an Endpoint and returns a Channel.
/// </summary>
internal delegate Channel CallbackFactory(Endpoint endpoint);
