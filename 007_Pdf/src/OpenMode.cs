internal enum OpenMode
{
	Read,
	Write
}
