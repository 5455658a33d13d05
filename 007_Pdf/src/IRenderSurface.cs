/// <summary>
/// Render takes content and a long position; two flags report availability and completion.
/// </summary>
internal interface IRenderSurface
{
	void Render(ab content, long position);
	bool IsAvailable { get; }
	bool IsComplete { get; }
}
