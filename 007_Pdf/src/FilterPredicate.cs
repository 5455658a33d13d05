/// <summary>
/// Delegate deciding true or false for an h3 item given an ap context.
/// </summary>
internal delegate bool FilterPredicate(h3 item, ap context);
