/// <summary>
/// Generic delegate taking two values of one type, returning a bool.
/// </summary>
internal delegate bool ComparisonHandler<T>(T x, T y);
