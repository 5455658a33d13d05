/// <summary>
/// Eight values, Alpha as 0 through Hue as 7, numbered by position.
/// </summary>
internal enum FileKind
{
	Alpha,
	Blue,
	Blend,
	Gray,
	Green,
	Lightness,
	Red,
	Hue
}
