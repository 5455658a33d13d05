/// <summary>
/// Holds no state or behaviour; it declares only a parameterless constructor.
/// </summary>
internal class RtfHelpers
{
	public RtfHelpers()
	{

	}
}
