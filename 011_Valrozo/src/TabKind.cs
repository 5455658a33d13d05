/// <summary>
/// Six values 0 to 5 by position; Tab0 is the default.
/// </summary>
internal enum TabKind
{
	Tab0,
	Tab1,
	Tab2,
	Tab3,
	Tab4,
	Tab5
}
