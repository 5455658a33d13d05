/// <summary>
/// Generic delegate for handlers that receive a single value of type T.
/// </summary>
internal delegate void TypedHandler<T>(T value);
