/// <summary>
/// A sparse set of named integer codes; only the listed values have names.
/// </summary>
internal enum ErrorCode2
{
	Code127 = 127,
	Code260 = 260,
	Code261 = 261,
	Code319 = 319,
	Code385 = 385,
	Code447 = 447,
	Code511 = 511,
	Code831 = 831,
	Code896 = 896,
	Code897 = 897,
	Code959 = 959
}
