/*
 * Bullet styles from None 0 to Image 6; String is 5.
 */
namespace Valrozo.Documents.Pdf
{
	public enum PdfBulletHeadingStyle
	{
		None = 0,
		Disk = 1,
		Square = 2,
		Asterisk = 3,
		Circle = 4,
		String = 5,
		Image = 6
	}
}
