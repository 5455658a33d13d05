/// <summary>
/// Full at 0 is the default; Incremental is 1, Linearized 2.
/// </summary>
internal enum SaveMode
{
	Full,
	Incremental,
	Linearized
}
