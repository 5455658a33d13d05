/// <summary>
/// A field left uninitialised reads as Default, 0; KeepTogether is 1.
/// </summary>
internal enum OpenMode
{
	Default,
	KeepTogether
}
