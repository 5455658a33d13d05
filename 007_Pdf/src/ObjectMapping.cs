/// <summary>
/// Maps an integer number to a dw target.
/// </summary>
internal struct ObjectMapping
{
	public int Number;
	public dw Target;
}
