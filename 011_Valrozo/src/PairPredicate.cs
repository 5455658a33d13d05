/// <summary>Tells whether two items match.</summary>
internal delegate bool PairPredicate<T>(T first, T second);
