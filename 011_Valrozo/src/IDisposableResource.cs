/// <summary>
/// This is the only member shared by the visual and worksheet interfaces through inheritance.
/// </summary>
internal interface IDisposableResource
{
	/// <summary>Begins a change that <see cref="Resume"/> ends.</summary>
	void AddRef();

	void Resume();
}
