/// <summary>
/// Generic delegate returning true or false for two values of type T.
/// </summary>
internal delegate bool Comparer<T>(T x, T y);
