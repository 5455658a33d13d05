/// <summary>Options of the owner context that change how sheets are written.</summary>
[System.Flags]
internal enum TextAlignment
{
	None = 0,
	/// <summary>The cell notes are left out.</summary>
	c = 4
}
