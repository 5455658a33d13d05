/// <summary>
/// Abstract base requiring subclasses to implement HasMore and Release.
/// </summary>
internal abstract class ParserBase
{
	public abstract bool HasMore();

	public abstract void Release();
}
