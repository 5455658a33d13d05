/// <summary>
/// Returns an object looked up by the given name.
/// </summary>
internal interface IValueProvider
{
	object GetValue(string name);
}
