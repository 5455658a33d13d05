internal enum ToggleMode
{
	Normal,
	Toggle
}
