internal enum Toggle4
{
	Off,
	On
}
