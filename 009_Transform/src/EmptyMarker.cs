/// <summary>
/// Has no members of its own, so it adds only a distinct type.
/// </summary>
internal class EmptyMarker
{
}
