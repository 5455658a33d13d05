internal enum ImageFormat
{
	Jpeg,
	Png,
	Gif,
	Bmp,
	Tiff
}
