/// <summary>The chart properties <see cref="ChartPropertyRegistry"/> names; the members carry their position.</summary>
internal enum AttributeValue
{
	a, b, c, d, e, f, g, h, i, j, k, l, m, n,
}
