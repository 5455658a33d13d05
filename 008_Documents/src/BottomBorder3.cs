/// <summary>
/// The bottom sub-stroke of a stroke; it carries only what BaseOptions provides.
/// </summary>
internal class BottomBorder3 : BaseOptions
{
}
