/// <summary>
/// The pictures of the preset fills by name (<see cref="PatternFill.GetCachedBytes"/>). The sources hold none of these
/// pictures, so the registry starts empty and a name gives null.
/// </summary>
internal partial class Registry
{
	internal static Registry a()
	{
		if (Registry.Instance == null)
		{
			Registry.Instance = new Registry();
		}
		return Registry.Instance;
	}

	internal object a(string key)
	{
		return this.entries[key];
	}

	private void b()
	{
	}
}
