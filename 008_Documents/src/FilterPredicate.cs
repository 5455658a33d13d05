/// <summary>
/// Callback that receives a FilterTarget and a SixStepKind and returns a bool.
/// </summary>
internal delegate bool FilterPredicate(FilterTarget target, SixStepKind kind);
