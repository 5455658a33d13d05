/*
 * An Image getter and setter, plus the picture as read-only raw bytes.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

internal interface IImageHolder
{
	[SpecialName]
	Image GetSignature();

	[SpecialName]
	void ConvertToMetafile(Image value);

	[SpecialName]
	byte[] GetPicture();
}
