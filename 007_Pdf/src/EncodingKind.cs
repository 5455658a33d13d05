internal enum EncodingKind
{
	Ansi,
	Unicode
}
