/// <summary>
/// Implicit values 0 to 3; Idle is the default.
/// </summary>
internal enum AuthStatus
{
	Idle,
	Loading,
	Ready,
	Closed
}
