internal enum CompressionMode
{
	None,
	Flate,
	Lzw,
	RunLength
}
