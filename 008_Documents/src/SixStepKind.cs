/// <summary>The kind FilterPredicate is asked about; the first commit names no members.</summary>
internal enum SixStepKind
{
}
