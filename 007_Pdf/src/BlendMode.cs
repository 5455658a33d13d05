internal enum BlendMode
{
	Normal,
	Multiply,
	Screen,
	Overlay,
	Darken
}
