/// <summary>
/// Abstract base whose subclasses each supply a name through GetName.
/// </summary>
internal abstract class NamedObject
{
	public abstract string GetName();

	public NamedObject()
	{
	}
}
