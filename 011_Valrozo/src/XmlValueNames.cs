/// <summary>
/// The names the XML readers look values up by position: <see cref="al"/> the <see cref="SortOrder2"/> values in
/// their order, <see cref="ak"/> the <see cref="Tone"/> values in theirs. The names are the product's hidden strings.
/// </summary>
internal static class XmlValueNames
{
	internal static readonly string[] al = new string[]
	{
		Module.Decode("", 30), Module.Decode("", 30), Module.Decode("", 30), Module.Decode("", 30), Module.Decode("", 30),
		Module.Decode("", 30)
	};

	internal static readonly string[] ak = new string[]
	{
		Module.Decode("", 31), Module.Decode("", 31), Module.Decode("", 31), Module.Decode("", 31), Module.Decode("", 31),
		Module.Decode("", 31), Module.Decode("", 31), Module.Decode("", 31), Module.Decode("", 31), Module.Decode("", 31),
		Module.Decode("", 31), Module.Decode("", 31), Module.Decode("", 31), Module.Decode("", 31), Module.Decode("", 31),
		Module.Decode("", 31), Module.Decode("", 31)
	};
}
