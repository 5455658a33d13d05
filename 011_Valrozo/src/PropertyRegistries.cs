/// <summary>
/// Three registries each build one fixed lookup table in a private constructor and expose it
/// through a static Instance field. StylePropertyRegistry fills its table from ResourceValue,
/// ChartPropertyRegistry from AttributeValue and LegendPositionRegistry from LineStyle. Each adds
/// its entries through the entries collection inherited from ValueRegistry. The constructors run
/// once, when Instance is first initialized, and nothing changes the tables afterwards, so every
/// caller shares the same filled table.
/// </summary>
internal class StylePropertyRegistry : ValueRegistry
{
	/// <summary>
	/// Because the constructor is private, this field holds the only instance, and lookups go
	/// through it.
	/// </summary>
	internal static StylePropertyRegistry Instance = new StylePropertyRegistry();

	private StylePropertyRegistry()
	{
		// Entries are added in the order listed here, which does not follow the letter order of
		// the value names.
		entries.Add("", ResourceValue.h);
		entries.Add("", ResourceValue.d);
		entries.Add("", ResourceValue.j);
		entries.Add("", ResourceValue.f);
		entries.Add("", ResourceValue.k);
		entries.Add("", ResourceValue.i);
		entries.Add("", ResourceValue.g);
		entries.Add("", ResourceValue.s);
		entries.Add("", ResourceValue.r);
		entries.Add("", ResourceValue.n);
		entries.Add("", ResourceValue.e);
		entries.Add("", ResourceValue.p);
		entries.Add("", ResourceValue.l);
		entries.Add("", ResourceValue.q);
		entries.Add("", ResourceValue.o);
		entries.Add("", ResourceValue.m);
		entries.Add("", ResourceValue.c);
		entries.Add("", ResourceValue.a);
		entries.Add("", ResourceValue.b);
	}
}
internal class ChartPropertyRegistry : ValueRegistry
{
	/// <summary>
	/// Same singleton pattern as the style registry, holding AttributeValue entries instead.
	/// </summary>
	internal static ChartPropertyRegistry Instance = new ChartPropertyRegistry();

	private ChartPropertyRegistry()
	{
		entries.Add("", AttributeValue.j);
		entries.Add("", AttributeValue.l);
		entries.Add("", AttributeValue.d);
		entries.Add("", AttributeValue.e);
		entries.Add("", AttributeValue.g);
		entries.Add("", AttributeValue.h);
		entries.Add("", AttributeValue.c);
		entries.Add("", AttributeValue.k);
		entries.Add("", AttributeValue.m);
		entries.Add("", AttributeValue.i);
		entries.Add("", AttributeValue.a);
		entries.Add("", AttributeValue.n);
		entries.Add("", AttributeValue.f);
		entries.Add("", AttributeValue.b);
	}
}
internal class LegendPositionRegistry : ValueRegistry
{
	/// <summary>
	/// Despite the class name, this table holds LineStyle values.
	/// </summary>
	internal static LegendPositionRegistry Instance = new LegendPositionRegistry();

	private LegendPositionRegistry()
	{
		entries.Add("", LineStyle.a);
		entries.Add("", LineStyle.b);
		entries.Add("", LineStyle.c);
		entries.Add("", LineStyle.d);
		entries.Add("", LineStyle.e);
		entries.Add("", LineStyle.f);
	}
}
