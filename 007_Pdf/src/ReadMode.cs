internal enum ReadMode
{
	Sequential,
	Random,
	Lazy
}
