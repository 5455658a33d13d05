internal enum Theme
{
	Light,
	Dark,
	System
}
