/// <summary>
/// Three modes: Fill 0, the default, Stroke 1, Clip 2.
/// </summary>
internal enum RenderMode
{
	Fill,
	Stroke,
	Clip
}
