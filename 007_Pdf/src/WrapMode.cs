/// <summary>
/// NoWrap is 0, the default; Wrap is 1.
/// </summary>
internal enum WrapMode
{
	NoWrap,
	Wrap
}
