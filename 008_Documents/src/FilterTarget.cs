/// <summary>What FilterPredicate tests; the first commit carries no members for it.</summary>
internal class FilterTarget
{
}
