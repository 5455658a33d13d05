/// <summary>
/// Abstract base requiring each subclass to supply a library name through GetLibraryName.
/// </summary>
internal abstract class NamedProvider
{
	// Methods
	public NamedProvider()
	{
	}

	public abstract string GetLibraryName();
}
