internal enum Quality
{
	Top,
	Center,
	Bottom
}
