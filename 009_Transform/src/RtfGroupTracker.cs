/// <summary>
/// Writes HTML tags, attributes and text.
/// </summary>
internal class RtfGroupTracker
{
}
