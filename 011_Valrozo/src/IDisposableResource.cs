/// <summary>
/// This is the only member shared by the visual and worksheet interfaces through inheritance.
/// </summary>
internal interface IDisposableResource
{
	void Resume();
}
