/// <summary>
/// Context handed to an ItemPredicate by the prime search. The search itself stays out of the
/// build, so nothing creates one.
/// </summary>
internal class FilterContext
{
}
