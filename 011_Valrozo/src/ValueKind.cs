/// <summary>
/// Whether a range member works on the range's rows (<see cref="Integer"/>) or, for any other value, on its columns:
/// grouping, ungrouping and showing outline levels.
/// </summary>
internal enum ValueKind
{
	Integer = 1
}
