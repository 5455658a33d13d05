/// <summary>Options of reading a range into a table.</summary>
[System.Flags]
internal enum CellFlags
{
	None = 0,
	/// <summary>The first row holds the column names.</summary>
	a = 1,
	/// <summary>Values are read as they are shown, formatted.</summary>
	Spilled = 2,
	/// <summary>Each column takes the type of its values.</summary>
	d = 4,
	/// <summary>The type is taken from the number format.</summary>
	c = 8
}
