/*
 * Singleton that fills the inherited entries table once, mapping five strings decoded with one
 * shared key to the ElementKind values a through e.
 */
#nullable enable

internal class EnumRegistry : ValueRegistry
{
	internal static EnumRegistry Instance = new EnumRegistry();

	private EnumRegistry()
	{
		int key = 18;
		base.entries.Add(Module.Decode("", key), ElementKind.a);
		base.entries.Add(Module.Decode("", key), ElementKind.b);
		base.entries.Add(Module.Decode("", key), ElementKind.c);
		base.entries.Add(Module.Decode("", key), ElementKind.d);
		base.entries.Add(Module.Decode("", key), ElementKind.e);
	}
}
