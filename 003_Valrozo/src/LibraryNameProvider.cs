/// <summary>
/// NamedProvider whose GetLibraryName returns the same fixed library-name string on every call.
/// </summary>
internal class LibraryNameProvider : NamedProvider
{
	// Methods
	public LibraryNameProvider()
	{
	}

	public override string GetLibraryName()
	{
		return "Valrozo.Barcodes";
	}
}
