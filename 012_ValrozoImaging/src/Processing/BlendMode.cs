/*
 * Lists twelve blend modes; Normal comes first, so it is the enum's default zero value.
 */
namespace Valrozo.Imaging.Processing
{
	public enum BlendMode
	{
		Normal,
		Additive,
		Subractive,
		Multiply,
		Overlay,
		ColorDodge,
		ColorBurn,
		Lighten,
		Darken,
		Reflect,
		Glow,
		SoftLight,
	}
}
