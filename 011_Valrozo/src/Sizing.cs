/// <summary>What happens to a style of another workbook whose name is taken when styles are merged.</summary>
internal enum Sizing
{
	/// <summary>The existing style stays.</summary>
	Start,
	/// <summary>The incoming style replaces it.</summary>
	Middle,
	/// <summary>The incoming style is added under a new name.</summary>
	End
}
