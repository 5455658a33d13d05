/// <summary>
/// A single parameterless void method, GetColumns, with no result to return.
/// </summary>
internal interface IActivatable
{
	void GetColumns();
}
