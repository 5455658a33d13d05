/// <summary>
/// The spacing between the entries of a chart legend (wSpace of LEGEND, <see cref="MetricsRecord"/>); the
/// record holds 1, medium.
/// </summary>
internal enum Visibility
{
	Close,
	Medium,
	Open
}
