/// <summary>
/// Values -1 to 3; Default is zero, Backward the only negative.
/// </summary>
internal enum Order
{
	Forward = 1,
	Default = 0,
	Reverse = 2,
	Custom = 3,
	Backward = -1
}
