/*
 * Twelve transition effects numbered consecutively, Split 0 through Fade 11.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfTransitionEffect
	{
		Split = 0,
		Blinds = 1,
		Box = 2,
		Wipe = 3,
		Dissolve = 4,
		Glitter = 5,
		Replace = 6,
		Fly = 7,
		Push = 8,
		Cover = 9,
		Uncover = 10,
		Fade = 11
	}
}
