/// <summary>
/// Holds one integer value as the struct's only field.
/// </summary>
internal struct Cookie
{
	public int Value;
}
