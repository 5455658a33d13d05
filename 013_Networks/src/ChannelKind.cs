/// <summary>
/// Values 0 to 4 declared out of order; Unset is zero, the default.
/// </summary>
internal enum ChannelKind
{
	Primary = 1,
	Unset = 0,
	Extended = 4,
	Secondary = 2,
	Tertiary = 3
}
