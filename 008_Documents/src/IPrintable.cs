/// <summary>
/// Interface with a single parameterless Apply method that returns nothing.
/// </summary>
internal interface IPrintable
{
	void Apply();
}
